/*
 * Models a screw axis with a rotating nut. The screw's mass is treated as the linearly moved mass,
 * converted to rotational inertia through the screw pitch, and the nut's outer cylinder adds its
 * own rotational inertia. The constructor builds both Inertia objects and subscribes
 * InertiaChanged to them, so a TotalInertia change reaches UpdateElement. Setters clamp their
 * input, raise PropertyChanged and call UpdateElement. The overrides supply the pitch-based
 * conversions the base RotationalLinearElement uses.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.DataAnnotations;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class NutRotating : RotationalLinearElement
    {
        #region Fields

        /// <summary>
        /// Counter shared by all NutRotating instances, used only to number default names such as
        /// "Nut_Rotating0".
        /// </summary>
        static long Number;

        /// <summary>
        /// The default pitch is also the fallback the ScrewPitch setter uses for non-positive
        /// input.
        /// </summary>
        const double _screwPitchDefault = 0.01;
        const double _frictionCoefficientDefault = 0.1;
        Inertia _screwInertia;
        Inertia _nutOuterInertia;
        double _screwPitch;
        ToolTipElementNutRotating _toolTipButton;

        #endregion

        #region Constructors

        public NutRotating()
            : base()
        {
            Title = "Nut_Rotating";
            _name = Title + Number++;

            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/NutRotating.png", UriKind.RelativeOrAbsolute);

            // The screw starts as a solid 0.02-diameter cylinder 0.6 long. The nut starts as a
            // hollow cylinder of 0.04 outer and 0.02 inner diameter, 0.06 long.
            _screwInertia = new Inertia(InertiaForms.Cylinder, 0) { ExternalDiameter = 0.02, InternalDiameter = 0.000, Thickness = 0.6 };
            _nutOuterInertia = new Inertia(InertiaForms.Cylinder, 0) { ExternalDiameter = 0.04, InternalDiameter = 0.02, Thickness = 0.06 };
            _screwInertia.PropertyChanged += InertiaChanged;
            _nutOuterInertia.PropertyChanged += InertiaChanged;
            // _mass is taken from the screw once here and again only when ScrewInertia is
            // replaced. InertiaChanged does not refresh it when the existing screw object changes.
            _mass = _screwInertia.Mass;
            _screwPitch = _screwPitchDefault;
            _frictionCoefficient = _frictionCoefficientDefault;
            // The Kp formula is applied only when the HNutRotatingKp resource is non-empty.
            if (Properties.AxisElements.HNutRotatingKp != "") setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.HNutRotatingKp);
            setFormulaeOfJ(_screwInertia.Form);
            setFormulaeOfJSecundary(_nutOuterInertia.Form);
            _toolTipButton = new ToolTipElementNutRotating();

            // These are the stability ratio bounds for this element; BeltConveyor uses 20 and 50.
            _minStabilityratio = 25;
            _maxStabilityratio = 80;
        }
        public ToolTipElementNutRotating ToolTipElement { get { return _toolTipButton; } }
        #endregion

        #region Public Properties

        public override string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    this.RaisePropertyChanged(() => Name);
                }
            }
        }

        [Units(UnitsTypes.InertiaMoment, UnitsActions.SetAutomatic)]
        public Inertia ScrewInertia
        {
            get { return _screwInertia; }
            set {
                // Replacing the object moves the InertiaChanged subscription to the new instance,
                // so edits to the new object raise UpdateElement from here.
                _screwInertia.PropertyChanged -= InertiaChanged;
                _screwInertia = value;
                _screwInertia.PropertyChanged += InertiaChanged;
                // The moved mass follows the replacement screw.
                _mass = _screwInertia.Mass;
                setFormulaeOfJ(_screwInertia.Form);
                this.RaisePropertyChanged(() => ScrewInertia);
                UpdateElement();
            }
        }

        [Units(UnitsTypes.InertiaMoment, UnitsActions.SetAutomatic)]
        public Inertia NutOuterInertia
        {
            get { return _nutOuterInertia; }
            set
            {
                // Same replace pattern as ScrewInertia, but _mass is untouched, since the nut
                // contributes only rotational inertia.
                _nutOuterInertia.PropertyChanged -= InertiaChanged;
                _nutOuterInertia = value;
                _nutOuterInertia.PropertyChanged += InertiaChanged;
                setFormulaeOfJSecundary(_nutOuterInertia.Form);
                this.RaisePropertyChanged(() => NutOuterInertia);
                UpdateElement();
            }
        }

        [Units(UnitsTypes.Length, UnitsActions.SetManual)]
        public double ScrewPitch
        {
            get { return _screwPitch; }
            set
            {
                // A value of zero or less is replaced by the 0.01 default, so -0.005 becomes 0.01.
                // This keeps the 1/pitch in TransformPosition finite.
                if (_screwPitch != value)
                {
                    if (value <= 0)
                    {
                        _screwPitch = _screwPitchDefault;
                    }
                    else
                    {
                        _screwPitch = value;
                    }
                    this.RaisePropertyChanged(() => ScrewPitch);
                    UpdateElement();
                }
            }
        }
        public double TransmissionEfficiencyMotor
        {
            get { return _transmissionEfficiencyMotor; }
            set
            {
                // The value is clamped to 0..100; 150 is stored as 100.
                if (_transmissionEfficiencyMotor != value)
                {
                    if (value < 0)
                    {
                        _transmissionEfficiencyMotor = 0;
                    }
                    else if (value > 100)
                    {
                        _transmissionEfficiencyMotor = 100;
                    }
                    else
                    {
                        _transmissionEfficiencyMotor = value;
                    }
                    this.RaisePropertyChanged(() => TransmissionEfficiencyMotor);
                    UpdateElement();
                }
            }
        }
        public double TransmissionEfficiencyBrake
        {
            get { return _transmissionEfficiencyBrake; }
            set
            {
                // The same 0..100 clamp applies as for the motor efficiency.
                if (_transmissionEfficiencyBrake != value)
                {
                    if (value < 0)
                    {
                        _transmissionEfficiencyBrake = 0;
                    }
                    else if (value > 100)
                    {
                        _transmissionEfficiencyBrake = 100;
                    }
                    else
                    {
                        _transmissionEfficiencyBrake = value;
                    }
                    this.RaisePropertyChanged(() => TransmissionEfficiencyBrake);
                    UpdateElement();
                }
            }
        }
        public double FrictionCoefficient
        {
            get { return _frictionCoefficient; }
            set
            {
                // The value is clamped to 0..1.
                if (_frictionCoefficient != value)
                {
                    if (value < 0)
                    {
                        _frictionCoefficient = 0;
                    }
                    else if (value > 1)
                    {
                        _frictionCoefficient = 1;
                    }
                    else
                    {
                        _frictionCoefficient = value;
                    }
                    this.RaisePropertyChanged(() => FrictionCoefficient);
                    UpdateElement();
                }
            }
        }
        public double Inclination
        {
            get { return _inclination; }
            set
            {
                // The value is clamped to -90..90.
                if (_inclination != value)
                {
                    if (value < -90)
                    {
                        _inclination = -90;
                    }
                    else if (value > 90)
                    {
                        _inclination = 90;
                    }
                    else
                    {
                        _inclination = value;
                    }
                    this.RaisePropertyChanged(() => Inclination);
                    UpdateElement();
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The screw enters through its Mass converted by the pitch, not through its own rotational
        /// TotalInertia; the nut adds its TotalInertia directly.
        /// </summary>
        protected override double CalculateMyInertia()
        {
            // InertiaValue = ScrewIntertia + NutOuterInertia
            return TransformInertia(ScrewInertia.Mass) + NutOuterInertia.TotalInertia;
        }

        protected override double TransformInertia(double inertia)
        {
            // Computes m·(p/2π)². With p = 0.01, a 1 kg mass gives 1·0.0001/39.478 ≈ 2.533e-6.
            return inertia * _screwPitch * _screwPitch / (2 * Math.PI) / (2 * Math.PI);
        }


        /// <summary>
        /// Left_to_Right returns the travel per radian, p/2π (≈0.0015915 for p = 0.01). The other
        /// direction evaluates left to right as (1/p)·2·π, the reciprocal (≈628.32).
        /// </summary>
        protected override double TransformPosition(DirectionType directionOfTheUpdate)
        {
            if (directionOfTheUpdate == DirectionType.Left_to_Right)
                return _screwPitch / 2 / Math.PI;
            else
                return 1 / _screwPitch * 2 * Math.PI;
        }
        #endregion

        #region Events
        public void InertiaChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only TotalInertia notifications from the screw or nut trigger an update.
            if (e.PropertyName == "TotalInertia")
            {
                UpdateElement();
            }
        }
        #endregion
        #region Backwards Compatibility

        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            // After the shared base upgrade, a fresh tooltip object is created.
            base.updateObjectToNewVersion(newObject); // Updates elements of lib common to all elements
            _toolTipButton = new ToolTipElementNutRotating();
        }
        #endregion
    }
}
