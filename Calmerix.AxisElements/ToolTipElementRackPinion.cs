/*
 * Empty serializable notification object with no state, whose only role is an Editor attribute
 * naming ToolTipEditorRackPinion for a property grid to use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorRackPinion), typeof(ToolTipEditorRackPinion))]
public class ToolTipElementRackPinion : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementRackPinion()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
