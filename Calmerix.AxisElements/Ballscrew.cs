/*
 * Models a ball-screw drive: turning the screw moves a table in a straight line. The class gives
 * its rotational-linear base class the combined inertia of screw and table, and the ratio between
 * screw rotation and table travel. The constructor fills in defaults and subscribes to the screw's
 * Inertia object, so edits inside that object reach InertiaChanged. Each property setter stores a
 * clamped value, raises its change notification and then calls UpdateElement, which is the same
 * call InertiaChanged makes when TotalInertia changes. LiteBallscrew forwards its name, screw
 * inertia, pitch, table mass and friction coefficient to a parent Ballscrew held in _parent, so
 * both objects share those values.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.Composition;
using System.Windows;
using Calmerix.Helpers;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// Exported through MEF under the CommonElementBase contract, not under its own type.
    /// </summary>
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class Ballscrew : RotationalLinearElement
    {
        //* Private members

        private Inertia _screwInertia;
        /// <summary>
        /// Fallback pitch, used at construction and whenever ScrewPitch is given zero or a negative
        /// value.
        /// </summary>
        protected const double _screwPitchDefault = 0.01;
        protected const double _tableMassDefault = 1.0;
        /// <summary>
        /// LiteBallscrew.createDecoratorForLitePropertyGrid also writes this default back into the
        /// parent.
        /// </summary>
        protected const double _frictionCoefficientDefault = 0.1;
        protected const double _frictionConstantDefault = 0.0;
        private double _tableMass;
        private double _screwPitch;
        /// <summary>
        /// Created in the constructor and created again by updateObjectToNewVersion.
        /// </summary>
        private ToolTipElementBallScrew _toolTipButton;

        //* Throw away variable
        private static long Number;

        public Ballscrew()
        {
            Title = "Ball_Screw";
            // Number is static, so one count is shared by every Ballscrew, LiteBallscrew objects
            // included because they construct through base(). Post-increment makes the first name
            // Ball_Screw0, then Ball_Screw1, and so on in construction order.
            _name = Title + Number++;

            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Ballscrew.png");
            _screwPitch = _screwPitchDefault;
            // The default screw is a cylinder with internal diameter 0, plus the external diameter
            // and Thickness set below.
            _screwInertia = new Inertia(InertiaForms.Cylinder, 0);
            _screwInertia.ExternalDiameter = 0.02;
            _screwInertia.InternalDiameter = 0.00;
            _screwInertia.Thickness = 0.60;
            // This subscription is moved by the ScrewInertia setter whenever the Inertia object is
            // replaced.
            _screwInertia.PropertyChanged += new PropertyChangedEventHandler(InertiaChanged);
            _tableMass = _tableMassDefault;
            ad = _tableMass;
            _frictionCoefficient = _frictionCoefficientDefault;
            _frictionConstant = _frictionConstantDefault;
            // The Kp formula is set only when its resource text is non-empty. setFormulaeOfJ below
            // runs in every case and uses the screw's inertia form.
            if(Properties.AxisElements.HBallScrewKp != "")
                setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.HBallScrewKp);

            setFormulaeOfJ(_screwInertia.Form);
            _toolTipButton = new ToolTipElementBallScrew();


            // The stability ratio bounds here are 30 to 100, while CylinderLoad, Excentric and
            // RotationalBlock use 100 to 150.
            _minStabilityratio = 30;
            _maxStabilityratio = 100;
        }

        //* Set-Get methods

        public virtual ToolTipElementBallScrew ToolTipElement
        { get { return _toolTipButton; } }

        /// <summary>
        /// LiteBallscrew overrides this so that the name is read from and written to the parent.
        /// </summary>
        public override string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        /// <summary>
        /// The setter has no equality check, so assigning the same object still resets the J
        /// formula, notifies and recomputes. The -= then += leaves exactly one subscription on that
        /// object.
        /// </summary>
        [Units(UnitsTypes.Mass, UnitsActions.NoAction)]
        public virtual Inertia ScrewInertia
        {
            get { return _screwInertia; }
            set
            {
                // The handler moves to the replacement Inertia object, so changes inside it update
                // the element.
                _screwInertia.PropertyChanged -= InertiaChanged;
                _screwInertia = value;
                _screwInertia.PropertyChanged += InertiaChanged;
                setFormulaeOfJ(_screwInertia.Form);
                RaisePropertyChanged(() => ScrewInertia);
                UpdateElement(DirectionType.Unknown);
            }
        }

        /// <summary>
        /// The equality check compares the raw input. With pitch already at 0.01, setting 0 passes
        /// the check, stores 0.01 again and still raises the notification.
        /// </summary>
        [Units(UnitsTypes.Distance, UnitsActions.NoAction)]
        public virtual double ScrewPitch
        {
            get { return _screwPitch; }
            set
            {
                if (_screwPitch != value)
                {
                    // Pitch is the divisor in TransformPosition's inverse branch, so a
                    // non-positive value is replaced by the default instead of being stored.
                    if (value <= 0.0) { _screwPitch = _screwPitchDefault; }
                    else { _screwPitch = value; }
                    RaisePropertyChanged(() => ScrewPitch);
                    UpdateElement(DirectionType.Unknown);
                }
            }
        }

        [Units(UnitsTypes.Weight, UnitsActions.NoAction)]
        public virtual double TableMass
        {
            get { return _tableMass; }
            set
            {
                if (_tableMass != value)
                {
                    // Negative masses clamp to 0, which makes the table's share in
                    // CalculateMyInertia zero.
                    if (value < 0) { _tableMass = 0; }
                    else { _tableMass = value; }
                    ad = _tableMass;
                    RaisePropertyChanged(() => TableMass);
                    UpdateElement(DirectionType.Unknown);
                }
            }
        }

        /// <summary>
        /// The efficiency is held on a 0 to 100 scale. LiteBallscrew does not override this
        /// property, so a lite object keeps its own value.
        /// </summary>
        public virtual double TransmissionEfficiencyMotor
        {
            get { return _transmissionEfficiencyMotor; }
            set
            {
                if (_transmissionEfficiencyMotor != value)
                {
                    // Example: 120 is stored as 100, and -5 is stored as 0.
                    if (value < 0) { _transmissionEfficiencyMotor = 0; }
                    else if (value > 100) { _transmissionEfficiencyMotor = 100; }
                    else { _transmissionEfficiencyMotor = value; }
                    RaisePropertyChanged(() => TransmissionEfficiencyMotor);
                    UpdateElement(DirectionType.Unknown);
                }
            }
        }

        public virtual double TransmissionEfficiencyBrake
        {
            get { return _transmissionEfficiencyBrake; }
            set
            {
                if (_transmissionEfficiencyBrake != value)
                {
                    if (value < 0) { _transmissionEfficiencyBrake = 0; }
                    else if (value > 100) { _transmissionEfficiencyBrake = 100; }
                    else { _transmissionEfficiencyBrake = value; }
                    RaisePropertyChanged(() => TransmissionEfficiencyBrake);
                    UpdateElement(DirectionType.Unknown);
                }
            }
        }

        public virtual double FrictionCoefficient
        {
            get { return _frictionCoefficient; }
            set
            {
                if (_frictionCoefficient != value)
                {
                    // Clamped to 0..1; for example, 1.5 is stored as 1.
                    if (value < 0) { _frictionCoefficient = 0; }
                    else if (value > 1) { _frictionCoefficient = 1; }
                    else { _frictionCoefficient = value; }
                    RaisePropertyChanged(() => FrictionCoefficient);
                    UpdateElement(DirectionType.Unknown);
                }
            }
        }

        public virtual double Inclination
        {
            get { return _inclination; }
            set
            {
                if (_inclination != value)
                {
                    // Clamped to -90..90; for example, 120 is stored as 90.
                    if (value < -90) { _inclination = -90; }
                    else if (value > 90) { _inclination = 90; }
                    else { _inclination = value; }
                    RaisePropertyChanged(() => Inclination);
                    UpdateElement(DirectionType.Unknown);
                }
            }
        }
        [Units(UnitsTypes.Torque, UnitsActions.NoAction)]
        public virtual double FrictionConstant
        {
            get { return _frictionConstant; }
            set
            {
                if (_frictionConstant != value)
                {
                    // Only the lower bound is clamped, at 0. There is no upper limit.
                    if (value < 0) { _frictionConstant = 0.0; }
                    else { _frictionConstant = value; }
                    RaisePropertyChanged(() => FrictionConstant);
                    UpdateElement(DirectionType.Unknown);
                }
            }
        }

        //* External method implementation

        protected override double CalculateMyInertia()
        {
            // Returns the screw's own inertia plus the table mass reflected onto the screw axis.
            // With the defaults (mass 1.0, pitch 0.01) the table adds 1.0 × 0.0001 / 39.478 ≈
            // 2.53e-6.
            return ScrewInertia.TotalInertia + TransformInertia(_tableMass);
        }

        protected override double TransformInertia(double inertia)
        {
            // Equals the value × (pitch/2π)², which is the square of the Left_to_Right ratio from
            // TransformPosition.
            return inertia * _screwPitch * _screwPitch / (4 * Math.PI * Math.PI);
        }

        protected override double TransformPosition(DirectionType directionOfTheUpdate)
        {
            // Left_to_Right gives pitch/2π; for the default pitch that is 0.01/6.2832 ≈ 0.00159.
            // Every other direction, Unknown included, gives the reciprocal 2π/pitch ≈ 628.3.
            if(directionOfTheUpdate==DirectionType.Left_to_Right)
                return _screwPitch/(2*Math.PI);
            else return (2*Math.PI)/_screwPitch;
        }

        public void InertiaChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only TotalInertia notifications trigger a recompute. Other Inertia property names
            // are ignored here.
            if (e.PropertyName == "TotalInertia")
            {
                UpdateElement(DirectionType.Unknown);
            }
        }

        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            base.updateObjectToNewVersion(newObject);
            // Runs after the base update and replaces the tooltip object with a fresh one.
            _toolTipButton = new ToolTipElementBallScrew();
        }
    }

    /// <summary>
    /// Not exported. Its overridden members forward to _parent cast to Ballscrew. If _parent is not
    /// a Ballscrew, the as-cast yields null and the access throws NullReferenceException.
    /// </summary>
    [Serializable]
    public class LiteBallscrew : Ballscrew
    {

        public LiteBallscrew()
            : base()
        { }

        //* Set-Get methods

        public override ToolTipElementBallScrew ToolTipElement
        {
            // Returns the parent's tooltip object; the lite object's own tooltip is not used.
            get { return (_parent as Ballscrew).ToolTipElement; }
        }


        public override string Name
        {
            get { return _parent.Name; }
            set
            {
                // Forwards to the parent, then always raises this object's own Name notification,
                // even when the value is unchanged.
                _parent.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        /// <summary>
        /// Setting goes to the parent, whose setter moves the subscription and recomputes the
        /// parent. No notification is raised on this lite object.
        /// </summary>
        [Units(UnitsTypes.Mass, UnitsActions.NoAction)]
        public override Inertia ScrewInertia
        {
            get { return (_parent as Ballscrew).ScrewInertia; }
            set
            {
                (_parent as Ballscrew).ScrewInertia = value;
            }
        }

        [Units(UnitsTypes.Distance, UnitsActions.NoAction)]
        public override double ScrewPitch
        {
            get { return (_parent as Ballscrew).ScrewPitch; }
            set
            {
                (_parent as Ballscrew).ScrewPitch = value;
            }
        }

        [Units(UnitsTypes.Weight, UnitsActions.NoAction)]
        public override double TableMass
        {
            get { return (_parent as Ballscrew).TableMass; }
            set
            {
                (_parent as Ballscrew).TableMass = value;

            }
        }

        /// <summary>
        /// ReadOnlyAttribute shows the value as read-only in property grids. Reads and writes still
        /// go to the parent.
        /// </summary>
        [ReadOnly(true)]
        public override double FrictionCoefficient
        {
            get { return (_parent as Ballscrew).FrictionCoefficient; }
            set
            {
                (_parent as Ballscrew).FrictionCoefficient = value;
            }
        }

        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            // The base call runs first, and the statements after it work through _parent. They
            // reset the parent's friction coefficient to 0.1 and both efficiencies to 95, which
            // lies inside the 0 to 100 clamp.
            base.createDecoratorForLitePropertyGrid(parent);
            (_parent as Ballscrew).FrictionCoefficient = _frictionCoefficientDefault;
            (_parent as Ballscrew).TransmissionEfficiencyBrake = 95.0;
            (_parent as Ballscrew).TransmissionEfficiencyMotor = 95.0;
            // Inclination is not overridden, so this assigns the lite object's own field. That
            // goes through Ballscrew's setter, which clamps the value and calls UpdateElement on
            // the lite object.
            Inclination = (_parent as Ballscrew).Inclination;
        }
    }
}
