/*
 * Empty serializable notification object with no state; its Editor attribute names
 * ToolTipEditorGear as the editor a property grid should use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorGear), typeof(ToolTipEditorGear))]
public class ToolTipElementGear : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementGear()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
