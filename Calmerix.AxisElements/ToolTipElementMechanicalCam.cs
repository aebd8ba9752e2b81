/*
 * Empty serializable notification object with no state, whose only role is an Editor attribute
 * naming ToolTipEditorMechanicalCam for a property grid to use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorMechanicalCam), typeof(ToolTipEditorMechanicalCam))]
public class ToolTipElementMechanicalCam : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementMechanicalCam()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
