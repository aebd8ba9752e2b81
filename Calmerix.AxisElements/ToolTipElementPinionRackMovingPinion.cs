/*
 * Empty serializable notification object with no state, whose only role is an Editor attribute
 * naming ToolTipEditorPinionRackMovingPinion as the editor a property grid should use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorPinionRackMovingPinion), typeof(ToolTipEditorPinionRackMovingPinion))]
public class ToolTipElementPinionRackMovingPinion : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementPinionRackMovingPinion()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
