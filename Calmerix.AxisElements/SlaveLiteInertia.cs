/*
 * Holds a detached snapshot of an Inertia's total inertia and external diameter for property-grid
 * editing. The constructor copies both double values once and keeps no reference or subscription,
 * so later changes to either object never reach the other. Only ExternalDiameter raises change
 * notification.
 */
#region Using Directives


using System;

using System.ComponentModel;


using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;
using Calmerix.Helpers;
using System.Linq.Expressions;



#endregion

namespace Calmerix.AxisElements
{
[Serializable]
[Xceed.Wpf.Toolkit.PropertyGrid.Attributes.ExpandableObject]
[Editor(typeof(SlaveInertiaEditor), typeof(SlaveInertiaEditor))]
public class SlaveLiteInertia : NotificationObject
{
    #region Attributes
    double _externalDiameter;
    #endregion
    #region Constructor

    /// <summary>
    /// Default constructor
    /// </summary>
    public SlaveLiteInertia(Inertia driveRollerInertia)
    {
        // driveRollerInertia must be non-null. Setting ExternalDiameter through its property here
        // already raises PropertyChanged, before any listener can have subscribed.
        this.TotalInertia = driveRollerInertia.TotalInertia;
        this.ExternalDiameter = driveRollerInertia.ExternalDiameter;
    }
    #endregion //Constructor

    #region Properties
    [Browsable(false)]
    public double TotalInertia
    {
        // Plain auto-property with no notification, so bound views are not told when it changes.
        get;
        set;
    }
    [Editor(typeof(SlaveLongitudeEditor), typeof(SlaveLongitudeEditor))]
    [Units(UnitsTypes.Length, UnitsActions.Get)]
    [NotifyParentProperty(true),
  LocalizedDisplayNameAttribute("Exterior_Diameter", UnitsTypes.Length, typeof(Calmerix.AxisElements.Properties.AxisElements))]
    public double ExternalDiameter
    {
        get
        {
            return _externalDiameter;
        }
        set
        {
            _externalDiameter = value;
            RaisePropertyChanged(() => ExternalDiameter);
        }
    }
    #endregion //Properties
}
}
