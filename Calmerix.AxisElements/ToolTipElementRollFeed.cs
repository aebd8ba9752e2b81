/*
 * Empty serializable notification object with no state; its Editor attribute names
 * ToolTipEditorRollFeed as the editor a property grid should use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorRollFeed), typeof(ToolTipEditorRollFeed))]
public class ToolTipElementRollFeed : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementRollFeed()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
