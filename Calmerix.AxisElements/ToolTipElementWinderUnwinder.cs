/*
 * Empty serializable notification object with no state, whose only role is an Editor attribute
 * naming ToolTipEditorWinderUnwinder for a property grid to use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorWinderUnwinder), typeof(ToolTipEditorWinderUnwinder))]
public class ToolTipElementWinderUnwinder : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementWinderUnwinder()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
