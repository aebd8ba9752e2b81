/*
 * Empty serializable notification object with no state, whose only role is an Editor attribute
 * naming ToolTipEditorReductionGear for a property grid to use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorReductionGear), typeof(ToolTipEditorReductionGear))]
public class ToolTipElementReductionGear : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementReductionGear()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
