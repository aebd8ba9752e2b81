/*
 * Models a belt conveyor as a drive pulley and a slave pulley, each an Inertia object, plus a belt
 * mass that moves linearly. The constructor builds both pulleys as 0.1-diameter solid cylinders
 * and subscribes InertiaChanged to each, so a TotalInertia change on either pulley reaches
 * UpdateElement. Every property setter clamps its input, raises PropertyChanged and then calls
 * UpdateElement. The three overrides give the base RotationalLinearElement the belt-specific
 * conversions: the total inertia reflected to the drive pulley, mass-to-inertia through the drive
 * radius, and the rotation/linear position factors.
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
    public class BeltConveyor : RotationalLinearElement
    {
        #region Fields

        /// <summary>
        /// Counter shared by every BeltConveyor instance, including subclasses that run this
        /// constructor, and used only for default names.
        /// </summary>
        static long Number;

        /// <summary>
        /// Defaults applied by the constructor; the belt mass default also seeds the base _mass.
        /// </summary>
        const double _beltMassDefault = 0.5;
        const double _frictionCoefficientDefault = 0.1;
        const double _frictionConstantDefault = 0.0;
        protected Inertia _drivePulleyInertia;//drivePulleyInertiaIntertia object contains diameter of the roller in this application.
        protected Inertia _slavePulleyInertia;//slavedPulleyInertiaIntertia object contains diameter of the roller in this application.
        /// <summary>
        /// Kept equal to the base _mass by both the constructor and the BeltMass setter.
        /// </summary>
        double _beltMass;
        ToolTipElementBeltConveyor _toolTipButton;
        #endregion

        #region Constructors

        public BeltConveyor()
            : base()
        {
            Title = "Belt_Conveyor";
            // Post-increment, so the first conveyor is named "Belt_Conveyor0", the next
            // "Belt_Conveyor1", and so on.
            _name = Title + Number++;

            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/BeltConveyor.png", UriKind.RelativeOrAbsolute);
            // InternalDiameter 0 makes both pulleys solid cylinders with equal 0.1 diameters, so
            // the slave pulley starts with a 1:1 reflection ratio in CalculateMyInertia.
            _drivePulleyInertia = new Inertia(InertiaForms.Cylinder, 0) { ExternalDiameter = 0.1, InternalDiameter = 0.000 };
            _slavePulleyInertia = new Inertia(InertiaForms.Cylinder, 0) { ExternalDiameter = 0.1, InternalDiameter = 0.000 };
            // With these subscriptions, edits made inside a pulley object, not only replacing it,
            // reach UpdateElement through InertiaChanged.
            _drivePulleyInertia.PropertyChanged += InertiaChanged;
            _slavePulleyInertia.PropertyChanged += InertiaChanged;
            _beltMass = _beltMassDefault;
            _mass = _beltMass;
            _frictionCoefficient = _frictionCoefficientDefault;
            _frictionConstant = _frictionConstantDefault;
            // The Kp formula is set only when the BeltKp resource is non-empty; otherwise whatever
            // the base holds is left unchanged.
            if (Properties.AxisElements.BeltKp != "") setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.BeltKp);
            setFormulaeOfJ(_drivePulleyInertia.Form);
            setFormulaeOfJSecundary(_slavePulleyInertia.Form);
            _toolTipButton = new ToolTipElementBeltConveyor();

            // These are belt-specific stability ratio bounds for the base class; NutRotating uses
            // 25 and 80.
            _minStabilityratio = 20;
            _maxStabilityratio = 50;
        }
        public ToolTipElementBeltConveyor ToolTipElement { get { return _toolTipButton; } }
        #endregion

        #region Public Properties

        public override string Name
        {
            get { return _name; }
            set
            {
                // Notification fires only on an actual change.
                if (_name != value)
                {
                    _name = value;
                    this.RaisePropertyChanged(() => Name);
                }
            }
        }

        [Units(UnitsTypes.InertiaMoment, UnitsActions.SetAutomatic)]
        public Inertia DrivePulleyInertia
        {
            get { return _drivePulleyInertia; }
            set
            {
                // Replacing the object moves InertiaChanged to the new instance.
                _drivePulleyInertia.PropertyChanged -= InertiaChanged;
                // The value must not be null, because the next line subscribes to it. The old
                // pulley has already been unsubscribed, so it no longer triggers updates.
                _drivePulleyInertia = value;
                _drivePulleyInertia.PropertyChanged += InertiaChanged;
                // The J formula follows the shape (Form) of the new pulley object.
                setFormulaeOfJ(_drivePulleyInertia.Form);
                this.RaisePropertyChanged(() => DrivePulleyInertia);
                UpdateElement();
            }
        }

        [Units(UnitsTypes.InertiaMoment, UnitsActions.SetAutomatic)]
        public virtual Inertia SlavePulleyInertia
        {
            get { return _slavePulleyInertia; }
            set
            {
                _slavePulleyInertia.PropertyChanged -= InertiaChanged;
                _slavePulleyInertia = value;
                _slavePulleyInertia.PropertyChanged += InertiaChanged;
                setFormulaeOfJSecundary(_slavePulleyInertia.Form);
                this.RaisePropertyChanged(() => SlavePulleyInertia);
                UpdateElement();
            }
        }

        [Units(UnitsTypes.Mass, UnitsActions.SetManual)]
        public double BeltMass
        {
            get { return _beltMass; }
            set
            {
                // An equal value returns without notification. A negative value is stored as 0, so
                // -2 becomes 0.
                if (_beltMass != value)
                {
                    if (value < 0)
                    {
                        _beltMass = 0;
                    }
                    else
                    {
                        _beltMass = value;
                    }
                    // The base _mass mirrors the belt mass, so the base sees the belt as the
                    // linearly moved mass.
                    _mass = _beltMass;
                    this.RaisePropertyChanged(() => BeltMass);
                    UpdateElement();
                }
            }
        }

        public double TransmissionEfficiencyMotor
        {
            get { return _transmissionEfficiencyMotor; }
            set
            {
                // The value is clamped to 0..100; for example, 120 is stored as 100 and -5 as 0.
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
                // The value is clamped to 0..1; 1.5 is stored as 1.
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
                // The value is clamped to -90..90; 120 is stored as 90.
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

        [Units(UnitsTypes.ForceForMass, UnitsActions.SetManual)]
        public double FrictionConstant
        {
            get { return _frictionConstant; }
            set
            {
                // Only the lower bound is enforced; any non-negative value is kept.
                if (_frictionConstant != value)
                {
                    if (value < 0)
                    {
                        _frictionConstant = 0;
                    }
                    else
                    {
                        _frictionConstant = value;
                    }
                    this.RaisePropertyChanged(() => FrictionConstant);
                    UpdateElement();
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The drive, belt and slave terms are summed, all referred to the drive pulley. Belt term
        /// = m·D²/4 = m·r². The slave's TotalInertia is divided by its own r² and multiplied by the
        /// drive r², giving J_slave·(Dd/Ds)². With defaults m=0.5 and D=0.1, the belt term is
        /// 0.5·0.01/4 = 0.00125. With equal diameters the slave adds its TotalInertia unchanged; a
        /// slave of 0.2 diameter on a 0.1 drive adds a quarter of it.
        /// </summary>
        protected override double CalculateMyInertia()
        {
            double beltInertia = _beltMass * DrivePulleyInertia.ExternalDiameter * DrivePulleyInertia.ExternalDiameter / 4;
            double SlavePulleyInertiaByUnity = SlavePulleyInertia.TotalInertia * 4 / (SlavePulleyInertia.ExternalDiameter * SlavePulleyInertia.ExternalDiameter);
            double SlavePulleyInertiaInDrivePulley = SlavePulleyInertiaByUnity * (DrivePulleyInertia.ExternalDiameter * DrivePulleyInertia.ExternalDiameter) / 4;
            // InertiaValue = DrivePulleyInertia + BeltInertia + SlavePulleyInertia Converted into DrivePulley
            return SlavePulleyInertiaInDrivePulley + DrivePulleyInertia.TotalInertia + beltInertia;
        }

        /// <summary>
        /// Converts a linear mass to inertia at the drive pulley as m·(D/2)²; 2 kg on D=0.1 gives
        /// 0.005.
        /// </summary>
        protected override double TransformInertia(double inertia)
        {
            return inertia * (DrivePulleyInertia.ExternalDiameter * DrivePulleyInertia.ExternalDiameter) / 4;
        }


        /// <summary>
        /// Left_to_Right returns the drive radius (0.05 for D=0.1); the other direction returns its
        /// reciprocal 2/D (20). A zero diameter makes the reverse factor positive infinity, since
        /// double division does not throw.
        /// </summary>
        protected override double TransformPosition(DirectionType directionOfTheUpdate)
        {
            if (directionOfTheUpdate == DirectionType.Left_to_Right)
                return _drivePulleyInertia.ExternalDiameter / 2;
            else
                return 2 / _drivePulleyInertia.ExternalDiameter;
        }
        #endregion
        #region Events
        /// <summary>
        /// Only TotalInertia notifications trigger UpdateElement; other property names raised by a
        /// pulley are ignored here.
        /// </summary>
        public void InertiaChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TotalInertia")
            {
                UpdateElement();
            }
        }
        #endregion
        #region Backwards Compatibility

        /// <summary>
        /// After the shared base upgrade, the tooltip object is rebuilt rather than carried over.
        /// </summary>
        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            base.updateObjectToNewVersion(newObject); // Updates elements of lib common to all elements
            _toolTipButton = new ToolTipElementBeltConveyor();
        }
        #endregion        
    }
}
