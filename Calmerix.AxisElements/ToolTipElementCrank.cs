/*
 * Empty serializable notification object with no state; its Editor attribute names
 * ToolTipEditorCrank as the editor a property grid should use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorCrank), typeof(ToolTipEditorCrank))]
public class ToolTipElementCrank : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementCrank()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
