/*
 * Models a rotating part as a hollow cylinder or a rectangular block and derives its moment of
 * inertia from its sizes, material density and eccentricity. Each size setter clamps its input to
 * zero or more and then reassigns Volume; the Volume setter derives mass from density and then
 * recomputes inertia, so a change flows from sizes to volume to mass to inertia. Two modes break
 * that chain: with direct mass, the mass is kept and density is re-derived as mass over volume;
 * with direct inertia, the stored inertia is no longer recomputed. The constructor and Clone write
 * fields directly, without notifications or cascades.
 */
using Calmerix.Helpers;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Windows;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

namespace Calmerix.AxisElements
{    
    [Serializable]
    [ExpandableObject]
    [Editor(typeof(InertiaEditor), typeof(InertiaEditor))]
    public class Inertia : NotificationObject
    {
        private InertiaForms _form;
        private double _externalDiameter;
        private double _internalDiameter;
        /// <summary>
        /// Both perimeters are kept at π times the matching diameter by the diameter and perimeter
        /// setters and by the constructor.
        /// </summary>
        private double _externalPerimeter;
        private double _internalPerimeter;
        private double _thickness;
        private double _eccentricity;
        private double _volume;
        private Materials _material;
        private double _density;
        private double _mass;
        private double _totalInertia;
        /// <summary>
        /// While true, no setter recomputes _totalInertia, so an entered inertia stays until this
        /// flag is cleared.
        /// </summary>
        private bool _isDirectInertia = false;
        /// <summary>
        /// While true, mass is an entered value: Volume and Density stop deriving it, and only then
        /// does the Mass setter accept writes.
        /// </summary>
        private bool _isDirectMass;
        private bool _isDirectInternalPerimeter;
        private bool _isDirectExternalPerimeter;
        /// <summary>
        /// While set, assigning TotalInertia leaves the mode flags as they are.
        /// </summary>
        bool _isCalculator;
        
        [Browsable(false)]
        public bool IsInsideCalculator { get => _isCalculator; set => _isCalculator = value; }

        [Browsable(false)]
        public double TotalInertia
        {
            get
            {
                return _totalInertia;
            }
            set
            {
                // Only a changed value acts; zero or a negative input is stored as 0.
                if (_totalInertia != value)
                {
                    if (value <= 0)
                    {
                        _totalInertia = 0;
                    }
                    else
                    {
                        _totalInertia = value;
                    }

                    // The order matters: IsDirectInertia goes first, so the Volume reassignment in
                    // its setter no longer recomputes inertia. Clearing IsDirectMass first could
                    // reload density and overwrite the value just stored.
                    if (!IsInsideCalculator)
                    {
                        IsDirectInertia = true;
                        IsDirectMass = false;
                    }
                    
                    RaisePropertyChanged(() => TotalInertia);
                }
            }
        }

        [Browsable(false)]
        public InertiaForms Form
        {
            get
            {
                return _form;
            }
            set
            {
                if (_form != value)
                {
                    _form = value;
                    // UpdateVolume reads Form, which already holds the new value, and the Volume
                    // setter carries the change on to mass and inertia.
                    Volume = UpdateVolume();
                    RaisePropertyChanged(() => Form);
                }
            }
        }

        [Browsable(false)]
        public double Density
        {
            get
            {
                return _density;
            }
            set
            {
                // Unlike the size setters there is no equality check, so every assignment reruns
                // the mass and inertia updates and raises their notifications.
                if (value <= 0)
                {
                    _density = 0d;
                }
                else
                {
                    _density = value;
                }

                RaisePropertyChanged(() => Density);

                // The mass field is written directly because the Mass setter drops writes outside
                // direct-mass mode.
                if (!_isDirectMass)
                {
                    _mass = _volume * _density;
                    RaisePropertyChanged(() => Mass);
                }

                // Inertia is computed after the mass it depends on. TotalInertia is notified even
                // when direct inertia leaves it unchanged.
                if (!_isDirectInertia) _totalInertia = UpdateInertia();
                RaisePropertyChanged(() => TotalInertia);
            }
        }

        [Browsable(false)]
        public double Mass
        {
            get
            {
                return _mass;
            }
            set
            {
                // Outside direct-mass mode the write is dropped and nothing is notified.
                if (_isDirectMass)
                {
                    if (value <= 0)
                    {
                        _mass = 0d;
                    }
                    else
                    {
                        _mass = value;
                    }
                    RaisePropertyChanged(() => Mass);
                    // An entered mass no longer fits a table density, so the material becomes
                    // Custom, whose setter leaves density alone.
                    Material = Materials.Custom;
                    // Density follows as mass / volume, e.g. mass 10 over volume 0.002 gives 5000.
                    // With no volume the density is kept until the sizes give one again.
                    if (_volume > 0) Density = _mass / _volume;
                }
            }
        }

        [Browsable(false)]
        public double Volume
        {
            get
            {
                return _volume;
            }
            set
            {
                // This clamp also catches the negative result UpdateVolume gives for a cylinder
                // whose internal diameter exceeds its external one.
                if (value <= 0)
                {
                    _volume = 0d;
                }
                else
                {
                    _volume = value;
                }
                RaisePropertyChanged(() => Volume);

                // Without direct mass, mass follows volume. With it, density is re-derived so the
                // entered mass stays unchanged; a zero volume keeps the density it had.
                if (!_isDirectMass)
                {
                    _mass = _volume * _density;
                    RaisePropertyChanged(() => Mass);
                }
                else if (_volume > 0)
                {
                    Density = _mass / _volume;
                }

                // Runs last, so inertia uses the mass updated above.
                if (!_isDirectInertia) _totalInertia = UpdateInertia();
                RaisePropertyChanged(() => TotalInertia);
            }
        }

        [Units(UnitsTypes.Length, UnitsActions.None)]
        [NotifyParentProperty(true)]
        [LocalizedDisplayNameAttribute("Exterior_Diameter", UnitsTypes.Length, typeof(Properties.AxisElements))]
        [Editor(typeof(LongitudeEditor), typeof(LongitudeEditor))]
        public virtual double ExternalDiameter
        {
            get
            {
                return _externalDiameter;
            }
            set
            {
                if (_externalDiameter != value)
                {
                    if (value <= 0)
                    {
                        _externalDiameter = 0d;
                    }
                    else
                    {
                        _externalDiameter = value;
                    }

                    // For example, a diameter of 0.2 gives a perimeter of about 0.6283. Writing
                    // the field instead of the property avoids calling back into the perimeter
                    // setter.
                    _externalPerimeter = _externalDiameter * Math.PI;

                    RaisePropertyChanged(() => ExternalDiameter);
                    RaisePropertyChanged(() => ExternalPerimeter);

                    Volume = UpdateVolume();
                }
            }
        }

        [Browsable(false)]
        public double ExternalPerimeter
        {
            get
            {
                return _externalPerimeter;
            }
            set
            {
                if (_externalPerimeter != value)
                {
                    if (value <= 0)
                    {
                        _externalPerimeter = 0d;
                    }
                    else
                    {
                        _externalPerimeter = value;
                    }

                    // The inverse of the diameter setter: 0.6283 / π gives back about 0.2.
                    _externalDiameter = _externalPerimeter / Math.PI;

                    RaisePropertyChanged(() => ExternalDiameter);
                    RaisePropertyChanged(() => ExternalPerimeter);

                    Volume = UpdateVolume();
                }
            }
        }

        /// <summary>
        /// For a cylinder this is the bore and the volume is a ring. For a block it serves as the
        /// second side length in the volume.
        /// </summary>
        [Browsable(false)]
        public double InternalDiameter
        {
            get
            {
                return _internalDiameter;
            }
            set
            {
                if (_internalDiameter != value)
                {
                    if (value <= 0)
                    {
                        _internalDiameter = 0d;
                    }
                    else
                    {
                        _internalDiameter = value;
                    }
                    _internalPerimeter = _internalDiameter * Math.PI;
                    RaisePropertyChanged(() => InternalDiameter);
                    RaisePropertyChanged(() => InternalPerimeter);
                    Volume = UpdateVolume();
                }
            }
        }

        [Browsable(false)]
        public double InternalPerimeter
        {
            get
            {
                return _internalPerimeter;
            }
            set
            {
                if (_internalPerimeter != value)
                {
                    if (value <= 0)
                    {
                        _internalPerimeter = 0d;
                    }
                    else
                    {
                        _internalPerimeter = value;
                    }
                    _internalDiameter = _internalPerimeter / Math.PI;
                    RaisePropertyChanged(() => InternalDiameter);
                    RaisePropertyChanged(() => InternalPerimeter);
                    Volume = UpdateVolume();
                }
            }
        }

        [Browsable(false)]
        public double Thickness
        {
            get
            {
                return _thickness;
            }
            set
            {
                if (_thickness != value)
                {
                    if (value <= 0)
                    {
                        _thickness = 0d;
                    }
                    else
                    {
                        _thickness = value;
                    }
                    RaisePropertyChanged(() => Thickness);
                    // Thickness enters both volume formulas and the block's inertia.
                    Volume = UpdateVolume();
                }
            }
        }

        [Browsable(false)]
        public double Eccentricity
        {
            get
            {
                return _eccentricity;
            }
            set
            {
                if (_eccentricity != value)
                {
                    if (value <= 0)
                    {
                        _eccentricity = 0d;
                    }
                    else
                    {
                        _eccentricity = value;
                    }
                    RaisePropertyChanged(() => Eccentricity);
                    // Eccentricity only adds the offset term to inertia, so volume and mass are
                    // left unchanged.
                    if (!_isDirectInertia) _totalInertia = UpdateInertia();
                    RaisePropertyChanged(() => TotalInertia);
                }
            }
        }

        [Browsable(false)]
        public Materials Material
        {
            get
            {
                return _material;
            }
            set
            {
                if (_material != value)
                {
                    _material = value;
                    RaisePropertyChanged(() => Material);
                    // Choosing a table material reloads its density through the Density setter,
                    // which then updates mass and inertia. Custom keeps the current density.
                    if (_material != Materials.Custom)
                        Density = GetMaterials.GetMaterialDensity(_material);
                }
            }
        }

        [Browsable(false)]
        public bool IsDirectInertia
        {
            get
            {
                return _isDirectInertia;
            }
            set
            {
                if (_isDirectInertia != value)
                {
                    _isDirectInertia = value;
                
                    // Once neither value is entered directly, density returns to the material's
                    // table value. The field is written here because the Volume reassignment below
                    // redoes mass and inertia anyway.
                    if (!_isDirectMass && !_isDirectInertia)
                    {
                        if (_material != Materials.Custom)
                        {
                            _density = GetMaterials.GetMaterialDensity(_material);
                            RaisePropertyChanged(() => Density);
                        }
                    }
                    
                    // Volume is reassigned on every change of this flag, so leaving direct inertia
                    // recomputes inertia from the current sizes and mass.
                    Volume = UpdateVolume();
                    RaisePropertyChanged(() => IsDirectInertia);
                }
            }
        }

        [Browsable(false)]
        public bool IsDirectMass
        {
            get
            {
                return _isDirectMass;
            }
            set
            {
                if (_isDirectMass != value)
                {
                    _isDirectMass = value;
                    // Turning direct mass off rebuilds density, mass and inertia only if inertia
                    // is not direct and a table material is set. Turning it on changes nothing
                    // else, so the current mass becomes the entered one.
                    if (!_isDirectMass && !_isDirectInertia)
                    {
                        if (_material != Materials.Custom)
                        {
                            _density = GetMaterials.GetMaterialDensity(_material);
                            RaisePropertyChanged(() => Density);
                            Volume = UpdateVolume();
                        }
                    }
                    RaisePropertyChanged(() => IsDirectMass);
                }
            }
        }

        [Browsable(false)]
        public bool IsDirectExternalPerimeter
        {
            get
            {
                return _isDirectExternalPerimeter;
            }
            set
            {
                if (_isDirectExternalPerimeter != value)
                {
                    _isDirectExternalPerimeter = value;

                    RaisePropertyChanged(() => IsDirectExternalPerimeter);
                }
            }
        }

        [Browsable(false)]
        public bool IsDirectInternalPerimeter
        {
            get
            {
                return _isDirectInternalPerimeter;
            }
            set
            {
                if (_isDirectInternalPerimeter != value)
                {
                    _isDirectInternalPerimeter = value;

                    RaisePropertyChanged(() => IsDirectInternalPerimeter);
                }
            }
        }
        
        /// <summary>
        /// Fields are set directly, so no notifications fire and no setter cascades run. The
        /// derived values are computed in dependency order: volume, then density, then mass, then
        /// inertia.
        /// </summary>
        public Inertia(InertiaForms form = InertiaForms.Cylinder, double eccentricity = 0)
        {
            _form = form;
            _externalDiameter = 0.2;
            _internalDiameter = 0d;
            // A block needs a second side, so it starts as a 0.2 square and a cylinder starts
            // solid. With thickness 0.05, the cylinder volume is π/4 × 0.04 × 0.05 ≈ 0.00157 and
            // the block volume is 0.2 × 0.2 × 0.05 = 0.002.
            if (_form == InertiaForms.Block)
                _internalDiameter = 0.2;
            _thickness = 0.05;
            // The perimeters are kept in step with the diameters, as their setters do.
            _externalPerimeter = _externalDiameter * Math.PI;
            _internalPerimeter = _internalDiameter * Math.PI;
            _eccentricity = eccentricity;
            _volume = UpdateVolume();
            _material = Materials.Iron;
            _density = GetMaterials.GetMaterialDensity(_material);
            _mass = _volume * _density;
            // UpdateInertia reads _mass, so it must follow the mass line.
            _totalInertia = UpdateInertia();
            _isDirectMass = false;
            _isDirectExternalPerimeter = false;
            _isDirectInternalPerimeter = false;
            IsInsideCalculator = false;
        }

        /// <summary>
        /// Reads the current _mass and sizes, so callers update mass first. For a cylinder, m(D² +
        /// d²)/8 is the hollow-cylinder value about its own axis; for example, m 10, D 0.2 and d 0
        /// give 0.05.
        /// </summary>
        private double UpdateInertia()
        {
            double I = 0d;

            switch (Form)
            {
                case InertiaForms.Cylinder:
                    I = 0.5 * _mass * ((_externalDiameter * _externalDiameter) + (_internalDiameter * _internalDiameter)) / 4;
                    // Parallel-axis term: with m 10 and eccentricity 0.1 it adds 0.1, giving 0.15.
                    I = I + _mass * _eccentricity * _eccentricity;
                    break;
                case InertiaForms.Block:
                    // This is the box value about the axis along the side held in
                    // InternalDiameter, m(a² + t²)/12. For example, m 10, a 0.2 and t 0.05 give
                    // about 0.0354.
                    I = (1.0 / 12.0) * _mass * ((_externalDiameter * _externalDiameter) + (_thickness * _thickness));
                    I = I + _mass * _eccentricity * _eccentricity;
                    break;
                // Any other form yields 0.
                default:
                    I = 0d;
                    break;
            }
            return I;
        }

        private double UpdateVolume()
        {
            double V = 0d;
            switch (Form)
            {
                case InertiaForms.Cylinder:
                    // Ring area times thickness: D 0.2, d 0.1 and t 0.05 give about 0.00118.
                    V = (Math.PI / 4) * (_externalDiameter * _externalDiameter - _internalDiameter * _internalDiameter) * _thickness;
                    break;
                case InertiaForms.Block:
                    // Box volume from the two side lengths and the thickness.
                    V = _externalDiameter * _internalDiameter * _thickness;
                    break;
                default:
                    V = 0d;
                    break;
            }
            return V;
        }

        /// <summary>
        /// The constructor's defaults are overwritten field by field, so nothing is recomputed or
        /// notified. Entered mass or inertia values and the mode flags carry over as stored.
        /// </summary>
        public Inertia Clone()
        {
            var clone = new Inertia(_form, _eccentricity);
            clone._externalDiameter = _externalDiameter;
            clone._internalDiameter = _internalDiameter;
            clone._externalPerimeter = _externalPerimeter;
            clone._internalPerimeter = _internalPerimeter;
            clone._thickness = _thickness;
            clone._volume = _volume;
            clone._material = _material;
            clone._density = _density;
            clone._mass = _mass;
            clone._totalInertia = _totalInertia;
            clone._isDirectInertia = _isDirectInertia;
            clone._isDirectMass = _isDirectMass;
            clone._isDirectInternalPerimeter = _isDirectInternalPerimeter;
            clone._isDirectExternalPerimeter = _isDirectExternalPerimeter;
            clone._isCalculator = _isCalculator;
            return clone;
        }

        public void CopyTo(Inertia oldInertia)
        {
            // Set first because the TotalInertia setter consults it: while copying, the target takes
            // the source's modes below and the copied inertia does not switch them. The target
            // takes its own flag back at the end, so the calculator's flag does not stay on the
            // part.
            bool insideCalculator = oldInertia.IsInsideCalculator;
            oldInertia.IsInsideCalculator = true;
            // Material is set first because its setter may load a table density; Density is
            // assigned again below with the source's value.
            oldInertia.Material = this.Material;
            // The mode flags are written to fields, so their setters do not reload density or
            // reassign volume partway through the copy.
            oldInertia._isDirectInertia = this.IsDirectInertia;
            oldInertia._isDirectMass = this.IsDirectMass;
            oldInertia._isDirectExternalPerimeter = this.IsDirectExternalPerimeter;
            oldInertia._isDirectInternalPerimeter = this.IsDirectInternalPerimeter;
            // With the calculator flag set, this stores the value without switching modes. Later
            // setters recompute it only when direct inertia is off.
            oldInertia.TotalInertia = this.TotalInertia;
            oldInertia.Form = this.Form;
            oldInertia.Density = this.Density;
            // Takes effect only when direct mass was copied as true, because the Mass setter
            // ignores other writes.
            oldInertia.Mass = this.Mass;
            oldInertia.Volume = this.Volume;
            // Each size setter reassigns volume from the target's sizes, so once all sizes are
            // copied the volume follows the copied geometry.
            oldInertia.ExternalDiameter = this.ExternalDiameter;
            // Usually already equal after the diameter line, so the equality check skips it.
            oldInertia.ExternalPerimeter = this.ExternalPerimeter;
            oldInertia.InternalDiameter = this.InternalDiameter;
            oldInertia.InternalPerimeter = this.InternalPerimeter;
            oldInertia.Thickness = this.Thickness;
            oldInertia.Eccentricity = this.Eccentricity;
            oldInertia.IsInsideCalculator = insideCalculator;
        }
    }
}
