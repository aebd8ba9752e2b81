/*
 * Empty serializable notification object with no state, whose only role is an Editor attribute
 * naming ToolTipEditorAxisCarrier for a property grid to use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorAxisCarrier), typeof(ToolTipEditorAxisCarrier))]
public class ToolTipElementAxisCarrier : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementAxisCarrier()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
