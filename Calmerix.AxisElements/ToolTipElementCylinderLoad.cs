/*
 * Empty serializable notification object with no state, whose only role is an Editor attribute
 * naming ToolTipEditorCylinderLoad for a property grid to use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorCylinderLoad), typeof(ToolTipEditorCylinderLoad))]
public class ToolTipElementCylinderLoad : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementCylinderLoad()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
