/*
 * Empty serializable notification object with no state, whose only role is an Editor attribute
 * naming ToolTipEditorRotationalBlock for a property grid to use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorRotationalBlock), typeof(ToolTipEditorRotationalBlock))]
public class ToolTipElementRotationalBlock : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementRotationalBlock()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
