/*
 * Empty serializable notification object with no state; its Editor attribute names
 * ToolTipEditorLever as the editor a property grid should use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorLever), typeof(ToolTipEditorLever))]
public class ToolTipElementLever : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementLever()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
