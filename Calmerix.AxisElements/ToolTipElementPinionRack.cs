/*
 * Empty serializable notification object with no state; its Editor attribute gives
 * ToolTipEditorPinionRack as the editor type and ToolTipEditorRackPinion as the base type.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorPinionRack), typeof(ToolTipEditorRackPinion))]
public class ToolTipElementPinionRack : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementPinionRack()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
