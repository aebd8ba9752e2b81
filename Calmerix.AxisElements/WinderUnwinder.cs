using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// A roll that winds a web onto an empty core, or unwinds it. The motor turns the core with
    /// the web roll on it; the web runs off the outside of the full roll, where its travel, its
    /// load and its speed are taken, which is the heaviest case.
    /// </summary>
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class WinderUnwinder : RotationalLinearElement
    {
        #region Fields

        /// <summary>
        /// Shared by all instances and never reset; each construction takes the next number for its
        /// default name, as in Winder_Unwinder0, then Winder_Unwinder1.
        /// </summary>
        static long Number;
        const double _frictionCoefficientDefault = 0.0;
        protected Inertia _emptyCore;
        protected Inertia _webRoll;
        WinderUnwinderType _type;
        ToolTipElementWinderUnwinder _toolTipButton;

        #endregion

        #region Constructors

        public WinderUnwinder()
            : base()
        {
            Title = "Winder_Unwinder";
            _name = Title + Number++;
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Placeholder.png", UriKind.RelativeOrAbsolute);
            // A steel core of 0.1 m inside a web roll of 0.3 m.
            _emptyCore = new Inertia(InertiaForms.Cylinder, 0) { ExternalDiameter = 0.1, InternalDiameter = 0.08 };
            _webRoll = new Inertia(InertiaForms.Cylinder, 0) { ExternalDiameter = 0.3, InternalDiameter = 0.1 };
            // A TotalInertia change on either roll recalculates the element; the EmptyCore and
            // WebRoll setters move these handlers when a roll is replaced.
            _emptyCore.PropertyChanged += InertiaChanged;
            _webRoll.PropertyChanged += InertiaChanged;
            _frictionCoefficient = _frictionCoefficientDefault;
            // The core sets the primary J formulae and the web roll the secondary ones.
            setFormulaeOfJ(_emptyCore.Form);
            setFormulaeOfJSecundary(_webRoll.Form);
            _toolTipButton = new ToolTipElementWinderUnwinder();
        }

        public ToolTipElementWinderUnwinder ToolTipElement { get { return _toolTipButton; } }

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

        /// <summary>
        /// Changing the type only notifies; unlike the roll setters it does not call UpdateElement.
        /// </summary>
        public virtual WinderUnwinderType Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    this.RaisePropertyChanged(() => Type);
                }
            }
        }

        [Units(UnitsTypes.InertiaMoment, UnitsActions.SetAutomatic)]
        public virtual Inertia EmptyCore
        {
            get { return _emptyCore; }
            set
            {
                // The handler comes off the old roll first, so a replaced roll no longer
                // recalculates this element. A null value throws when subscribing.
                _emptyCore.PropertyChanged -= InertiaChanged;
                _emptyCore = value;
                _emptyCore.PropertyChanged += InertiaChanged;
                setFormulaeOfJ(_emptyCore.Form);
                this.RaisePropertyChanged(() => EmptyCore);
                UpdateElement();
            }
        }

        [Units(UnitsTypes.InertiaMoment, UnitsActions.SetAutomatic)]
        public virtual Inertia WebRoll
        {
            get { return _webRoll; }
            set
            {
                _webRoll.PropertyChanged -= InertiaChanged;
                _webRoll = value;
                _webRoll.PropertyChanged += InertiaChanged;
                setFormulaeOfJSecundary(_webRoll.Form);
                this.RaisePropertyChanged(() => WebRoll);
                UpdateElement();
            }
        }

        public double TransmissionEfficiencyMotor
        {
            get { return _transmissionEfficiencyMotor; }
            set
            {
                // The check runs before clamping, so 0..100 is enforced but writing 120 while 100
                // is stored still notifies and updates. Example: -5 is stored as 0.
                if (_transmissionEfficiencyMotor != value)
                {
                    if (value < 0) _transmissionEfficiencyMotor = 0;
                    else if (value > 100) _transmissionEfficiencyMotor = 100;
                    else _transmissionEfficiencyMotor = value;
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
                    // Clamped to 0..100 as for the motor.
                    if (value < 0) _transmissionEfficiencyBrake = 0;
                    else if (value > 100) _transmissionEfficiencyBrake = 100;
                    else _transmissionEfficiencyBrake = value;
                    this.RaisePropertyChanged(() => TransmissionEfficiencyBrake);
                    UpdateElement();
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The core and the web roll turn together.
        /// </summary>
        protected override double CalculateMyInertia()
        {
            return _emptyCore.TotalInertia + _webRoll.TotalInertia;
        }

        /// <summary>
        /// m·r² at the outside of the roll.
        /// </summary>
        protected override double TransformInertia(double inertia)
        {
            // r² = D²/4. With the default D = 0.3 m, r² = 0.0225, so 10 becomes 0.225.
            return inertia * (_webRoll.ExternalDiameter * _webRoll.ExternalDiameter) / 4;
        }

        /// <summary>
        /// Left to right gives the web travel per radian, D/2; the other direction its inverse.
        /// </summary>
        protected override double TransformPosition(DirectionType directionOfTheUpdate)
        {
            // With D = 0.3 m this gives 0.15 left to right and about 6.667 the other way; a zero
            // diameter gives infinity from right to left.
            if (directionOfTheUpdate == DirectionType.Left_to_Right)
                return _webRoll.ExternalDiameter / 2;
            else
                return 2 / _webRoll.ExternalDiameter;
        }

        #endregion

        #region Events

        public void InertiaChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes of the rolls are ignored; only TotalInertia recalculates.
            if (e.PropertyName == "TotalInertia")
            {
                UpdateElement();
            }
        }

        #endregion

        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            base.updateObjectToNewVersion(newObject);
            // A new tooltip button is made after the base update.
            _toolTipButton = new ToolTipElementWinderUnwinder();
        }
    }

    /// <summary>
    /// Lite view that reads and writes the rolls of its WinderUnwinder parent.
    /// </summary>
    [Serializable]
    public class LiteWinderUnwinder : WinderUnwinder
    {
        public override string Name
        {
            get { return _parent.Name; }
            set
            {
                _parent.Name = value;
                // Raised on this object as well, since the parent raises on itself.
                RaisePropertyChanged(() => Name);
            }
        }

        public override WinderUnwinderType Type
        {
            // _parent must be a WinderUnwinder: the as-cast gives null otherwise, and these
            // accessors throw.
            get { return (_parent as WinderUnwinder).Type; }
            set { (_parent as WinderUnwinder).Type = value; }
        }

        [Units(UnitsTypes.InertiaMoment, UnitsActions.SetAutomatic)]
        public override Inertia EmptyCore
        {
            get { return (_parent as WinderUnwinder).EmptyCore; }
            // Writes go through the parent's setter, which rewires its handler and recalculates
            // the parent.
            set { (_parent as WinderUnwinder).EmptyCore = value; }
        }

        [Units(UnitsTypes.InertiaMoment, UnitsActions.SetAutomatic)]
        public override Inertia WebRoll
        {
            get { return (_parent as WinderUnwinder).WebRoll; }
            set { (_parent as WinderUnwinder).WebRoll = value; }
        }
    }
}
