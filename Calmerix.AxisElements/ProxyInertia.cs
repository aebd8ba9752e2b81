/*
 * Wraps an Inertia object so a property grid can edit three of its values through this proxy: each
 * getter reads the wrapped object and each setter writes into it, then raises change notification
 * on the proxy. The constructor subscribes to the wrapped object's PropertyChanged, so any change
 * there, including one made through this proxy, re-raises notifications for Mass, TotalInertia and
 * ExternalDiameter. If the wrapped object raises its own event on a write, a single set through
 * the proxy therefore notifies that name more than once. The wrapped object is fixed at
 * construction and never replaced.
 */
using System;


using System.ComponentModel;
using Calmerix.AxisElements;

using System.Windows;

using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;
using Calmerix.Helpers;
using System.Linq.Expressions;

namespace Calmerix.AxisElements
{
[Serializable]
[Xceed.Wpf.Toolkit.PropertyGrid.Attributes.ExpandableObject]
[Editor(typeof(InertiaEditor), typeof(InertiaEditor))]
public class ProxyInertia : NotificationObject
{
    Inertia _proxiedInertia;


    /// <summary>
    /// target must be non-null: the constructor dereferences it at once to subscribe, so a null
    /// argument throws NullReferenceException.
    /// </summary>
    public ProxyInertia(Inertia target)
    {
        _proxiedInertia = target;
        _proxiedInertia.PropertyChanged += OnInertiaChange;
    }

    [Browsable(false)]
    public double TotalInertia
    {
        get
        {
            return _proxiedInertia.TotalInertia;

        }
        set
        {
            _proxiedInertia.TotalInertia = value;
            RaisePropertyChanged(() => TotalInertia);

        }
    }
    [NotifyParentProperty(true),
    LocalizedDisplayNameAttribute("Exterior_Diameter", UnitsTypes.Length, typeof(Calmerix.AxisElements.Properties.AxisElements))]
    [Units(UnitsTypes.Length, UnitsActions.Get)]
    [Editor(typeof(LongitudeEditor), typeof(LongitudeEditor))]
    public double ExternalDiameter
    {
        get
        {
            return _proxiedInertia.ExternalDiameter;

        }
        set
        {
            _proxiedInertia.ExternalDiameter = value;
            RaisePropertyChanged(() => ExternalDiameter);

        }
    }

    [NotifyParentProperty(true),
    LocalizedDisplayNameAttribute("MassTable", UnitsTypes.Weight, typeof(Calmerix.AxisElements.Properties.AxisElements))]
    [Editor(typeof(MassEditor), typeof(MassEditor))]
    [Units(UnitsTypes.Weight, UnitsActions.Get)]
    public double Mass
    {
        get
        {
            return _proxiedInertia.Mass;

        }
        set
        {
            //if used that way each time the selevtion changes the mass changes
            if (_proxiedInertia.Mass != value)
            {
                // Only a differing value reaches the wrapped object; writing 5.0 over 5.0 returns
                // with no write and no notification. The TotalInertia and ExternalDiameter setters
                // have no such guard and always write and notify.
                _proxiedInertia.Mass = value;
                RaisePropertyChanged(() => Mass);
            }


        }

    }
    /// <summary>
    /// Hands out the wrapped instance itself, hidden from the grid, so callers can reach members
    /// the proxy does not forward.
    /// </summary>
    [Browsable(false)]
    public Inertia associatedInertia
    {
        get
        {
            return _proxiedInertia;

        }
    }
    /// <summary>
    /// Ignores which property changed and re-raises all three forwarded names, so the grid
    /// refreshes even when some other member of the wrapped object changed.
    /// </summary>
    public void OnInertiaChange(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged(() => Mass);
        RaisePropertyChanged(() => TotalInertia);
        RaisePropertyChanged(() => ExternalDiameter);
    }

}

}
