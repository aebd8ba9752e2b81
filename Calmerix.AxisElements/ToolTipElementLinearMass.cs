/*
 * Empty serializable notification object with no state, whose only role is an Editor attribute
 * naming ToolTipEditorLinearMass for a property grid to use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorLinearMass), typeof(ToolTipEditorLinearMass))]
public class ToolTipElementLinearMass : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementLinearMass()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
