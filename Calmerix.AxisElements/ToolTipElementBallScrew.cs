/*
 * Empty serializable notification object with no state; its Editor attribute names
 * ToolTipEditorBallScrew as the editor a property grid should use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorBallScrew), typeof(ToolTipEditorBallScrew))]
public class ToolTipElementBallScrew : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementBallScrew()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
