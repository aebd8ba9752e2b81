/*
 * Empty serializable notification object with no state, whose only role is an Editor attribute
 * naming ToolTipEditorNutRotating for a property grid to use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorNutRotating), typeof(ToolTipEditorNutRotating))]
public class ToolTipElementNutRotating : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementNutRotating()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
