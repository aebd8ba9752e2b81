/*
 * Empty serializable notification object with no state; its Editor attribute names
 * ToolTipEditorEccentric as the editor a property grid should use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorEccentric), typeof(ToolTipEditorEccentric))]
public class ToolTipElementEccentric : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementEccentric()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
