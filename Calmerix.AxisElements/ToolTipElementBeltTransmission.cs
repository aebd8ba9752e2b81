/*
 * Empty serializable notification object with no state, whose only role is an Editor attribute
 * naming ToolTipEditorBeltTransmission as the editor a property grid should use.
 */
using System;

using System.ComponentModel;

using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
[Serializable]
[Editor(typeof(ToolTipEditorBeltTransmission), typeof(ToolTipEditorBeltTransmission))]
public class ToolTipElementBeltTransmission : NotificationObject
{

    #region Constructor



    /// <summary>
    /// Default constructor
    /// </summary>
    public ToolTipElementBeltTransmission()
    {


    }
    #endregion //Constructor



    #region Properties


    #endregion
}
}
