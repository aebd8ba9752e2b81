/*
 * Empty serializable notification object with no state; its Editor attribute names
 * ToolTipEditorBalancer as the editor a property grid should use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorBalancer), typeof(ToolTipEditorBalancer))]
public class ToolTipElementBalancer : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementBalancer()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
