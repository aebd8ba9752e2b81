/*
 * Empty serializable notification object with no state, whose only role is an Editor attribute
 * naming ToolTipEditorSuspension for a property grid to use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorSuspension), typeof(ToolTipEditorSuspension))]
public class ToolTipElementSuspension : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementSuspension()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
