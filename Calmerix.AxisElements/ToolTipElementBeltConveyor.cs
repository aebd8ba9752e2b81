/*
 * Empty serializable notification object with no state, whose only role is an Editor attribute
 * naming ToolTipEditorBeltConveyor for a property grid to use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorBeltConveyor), typeof(ToolTipEditorBeltConveyor))]
public class ToolTipElementBeltConveyor : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementBeltConveyor()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
