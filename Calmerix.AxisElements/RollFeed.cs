/*
 * Models a roll feed: a drive roller and a slave roller move a feed material whose mass is the
 * linearly moved mass. The constructor builds both rollers as 0.1-diameter solid cylinders and
 * subscribes InertiaChanged to each, so TotalInertia changes reach UpdateElement. Property setters
 * clamp, notify and call UpdateElement. CalculateMyInertia refers the slave roller and the
 * material to the drive roller; TransformInertia and TransformPosition use the drive roller's
 * radius. Unlike the belt and nut elements, the constructor does not set the stability ratio
 * bounds.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.DataAnnotations;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class RollFeed : RotationalLinearElement
    {
        #region Fields

        /// <summary>
        /// Counter shared by all RollFeed instances, used only to number default names such as
        /// "Roll_Feed0".
        /// </summary>
        static long Number;

        /// <summary>
        /// The feed material mass default also seeds the base _mass.
        /// </summary>
        const double _feedMaterialMassDefault = 1;
        const double _frictionCoefficientDefault = 0.1;
        protected Inertia _driveRollerInertia;
        protected Inertia _slaveRollerInertia;
        double _feedMaterialMass;
        ToolTipElementRollFeed _toolTipButton;
        #endregion

        #region Constructors

        public RollFeed()
            : base()
        {
            Title = "Roll_Feed";
            // Post-increment numbering: "Roll_Feed0", "Roll_Feed1", and so on.
            _name = Title + Number++;

            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/RollFeed.png", UriKind.RelativeOrAbsolute);
            // Equal default diameters give a 1:1 radius ratio in CalculateMyInertia.
            _driveRollerInertia = new Inertia(InertiaForms.Cylinder, 0) { ExternalDiameter = 0.1, InternalDiameter = 0.000 };
            _slaveRollerInertia = new Inertia(InertiaForms.Cylinder, 0) { ExternalDiameter = 0.1, InternalDiameter = 0.000 };
            // These subscriptions let edits inside a roller object reach UpdateElement; the
            // setters move them when a roller is replaced.
            _driveRollerInertia.PropertyChanged += InertiaChanged;
            _slaveRollerInertia.PropertyChanged += InertiaChanged;
            _feedMaterialMass = _feedMaterialMassDefault;
            _mass = _feedMaterialMass;
            _frictionCoefficient = _frictionCoefficientDefault;
            // The Kp formula is applied only when the RollFeedKp resource is non-empty.
            if (Properties.AxisElements.RollFeedKp != "") setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.RollFeedKp);
            setFormulaeOfJ(_driveRollerInertia.Form);
            setFormulaeOfJSecundary(_slaveRollerInertia.Form);
            _toolTipButton = new ToolTipElementRollFeed();
        }
        public ToolTipElementRollFeed ToolTipElement { get { return _toolTipButton; } }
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
        public Inertia DriveRollerInertia
        {
            get { return _driveRollerInertia; }
            set
            {
                // The value must not be null, because it is subscribed to below. The old roller is
                // unsubscribed first so it stops triggering updates.
                _driveRollerInertia.PropertyChanged -= InertiaChanged;
                _driveRollerInertia = value;
                _driveRollerInertia.PropertyChanged += InertiaChanged;
                setFormulaeOfJ(_driveRollerInertia.Form);
                this.RaisePropertyChanged(() => DriveRollerInertia);
                UpdateElement();
            }
        }

        [Units(UnitsTypes.InertiaMoment, UnitsActions.SetAutomatic)]
        public Inertia SlaveRollerInertia
        {
            get { return _slaveRollerInertia; }
            set
            {
                // Same replace pattern as DriveRollerInertia, feeding the secondary J formula
                // instead.
                _slaveRollerInertia.PropertyChanged -= InertiaChanged;
                _slaveRollerInertia = value;
                _slaveRollerInertia.PropertyChanged += InertiaChanged;
                setFormulaeOfJSecundary(_slaveRollerInertia.Form);
                this.RaisePropertyChanged(() => SlaveRollerInertia);
                UpdateElement();
            }
        }

        [Units(UnitsTypes.Mass, UnitsActions.SetManual)]
        public double FeedMaterialMass
        {
            get { return _feedMaterialMass; }
            set
            {
                // An equal value returns early; a negative value is stored as 0.
                if (_feedMaterialMass != value)
                {
                    if (value < 0)
                    {
                        _feedMaterialMass = 0;
                    }
                    else
                    {
                        _feedMaterialMass = value;
                    }
                    // The base _mass mirrors the feed material mass.
                    _mass = _feedMaterialMass;
                    this.RaisePropertyChanged(() => FeedMaterialMass);
                    UpdateElement();
                }
            }
        }

        public double TransmissionEfficiencyMotor
        {
            get { return _transmissionEfficiencyMotor; }
            set
            {
                if (_transmissionEfficiencyMotor != value)
                {
                    // The value is clamped to 0..100.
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
                if (_transmissionEfficiencyBrake != value)
                {
                    // The value is clamped to 0..100, as for the motor efficiency.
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
                if (_frictionCoefficient != value)
                {
                    // The value is clamped to 0..1.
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
                if (_inclination != value)
                {
                    // The value is clamped to -90..90.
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
        protected override double CalculateMyInertia()
        {
            // The diameter ratio equals the radius ratio. With a 0.1 drive and a 0.05 slave it is
            // 2, so the slave's TotalInertia counts four times. A zero slave diameter makes the
            // ratio infinite or NaN, since double division does not throw.
            double relationBetweenRadius = _driveRollerInertia.ExternalDiameter / _slaveRollerInertia.ExternalDiameter;
            // The slave's inertia is reflected to the drive roller by the square of the ratio.
            double SlaveRollerInertiaToTheDriveRoller = _slaveRollerInertia.TotalInertia * relationBetweenRadius * relationBetweenRadius;
            // InertiaValue = DriveRollerInertia + SlaveRollerInertiaToTheDriveRoller + TranformInertia (reverse from position) for feedMaterialMass
            return _driveRollerInertia.TotalInertia + SlaveRollerInertiaToTheDriveRoller + TransformInertia(_feedMaterialMass);
        }

        protected override double TransformInertia(double inertia)
        {
            // Converts mass to inertia at the drive roller as m·(D/2)². The default 1 kg material
            // on D=0.1 gives 0.0025.
            return inertia * (_driveRollerInertia.ExternalDiameter * _driveRollerInertia.ExternalDiameter) / 4;
        }


        /// <summary>
        /// Left_to_Right returns the drive radius (0.05); the other direction returns 2/D (20).
        /// Only the drive roller's diameter matters here.
        /// </summary>
        protected override double TransformPosition(DirectionType directionOfTheProfile)
        {
            if (directionOfTheProfile == DirectionType.Left_to_Right)
                return _driveRollerInertia.ExternalDiameter / 2;
            else
                return 2 / _driveRollerInertia.ExternalDiameter;
        }
        #endregion
        #region Events
        public void InertiaChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only TotalInertia notifications from either roller trigger an update.
            if (e.PropertyName == "TotalInertia")
            {
                UpdateElement();
            }
        }
        #endregion
        #region Backwards Compatibility

        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            // After the shared base upgrade, the tooltip object is rebuilt.
            base.updateObjectToNewVersion(newObject); // Updates elements of lib common to all elements
            _toolTipButton = new ToolTipElementRollFeed();
        }
        #endregion
    }
}
