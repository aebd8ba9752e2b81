/*
 * Models a gear pair whose ratio is input external diameter over output external diameter,
 * together with a lite variant bound to a parent gear. Replacing either Inertia object, or a
 * TotalInertia change raised by either one, recomputes the ratio and calls UpdateElement. The
 * element's own inertia is the input inertia plus the output inertia reflected through the squared
 * ratio. The base class uses that inertia and TransformPosition to turn the input torque profile
 * into the output profile. The efficiency setters clamp to a 0 to 100 percent range before they
 * recalculate.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Serialization;

using Calmerix.AxisElements.Properties;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// Defines gear element.
    /// </summary>
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class Gear : RotationalRotationalElement
    {
        #region Member Attributes
        /// <summary>
        /// Counter shared by every Gear, including LiteGear instances, and used only to number
        /// default names such as Gear0 and Gear1.
        /// </summary>
        static long Number = 0;

        protected Inertia _inputInertia;

        protected Inertia _outputInertia;

        private ToolTipElementGear _toolTipButton;

        #endregion Member Attributes

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public Gear()
            : base()
        {
            Title = "Gear";
            // Postfix increment: the name takes the count before it advances.
            _name = Title + Number++.ToString();
            
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Tooth_Gear.png", UriKind.RelativeOrAbsolute);

            // The defaults give an input diameter of 0.2 against an output diameter of 0.1, so a
            // new gear starts at ratio 2.0.
            _inputInertia = new Inertia(InertiaForms.Cylinder)
            {
                ExternalDiameter = 0.2,
                InternalDiameter = 0.0
            };

            _outputInertia = new Inertia(InertiaForms.Cylinder)
            {
                ExternalDiameter = 0.1,
                InternalDiameter = 0.0
            };

            // The ratio is computed before the handlers are attached, so the constructor itself
            // triggers no UpdateElement.
            _reductionRatio = _inputInertia.ExternalDiameter / _outputInertia.ExternalDiameter;

            // From here on, a TotalInertia change on either inertia refreshes the ratio through
            // InertiaChanged.
            _inputInertia.PropertyChanged += InertiaChanged;
            _outputInertia.PropertyChanged += InertiaChanged;

            // The Kp formula text is applied only when the gear resource is not empty; the J
            // formula for input and output always follows each Inertia form.
            if (Properties.AxisElements.GearKp != "")
                setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.GearKp);
            setFormulaeOfJ(_inputInertia.Form);
            setFormulaeOfJSecundary(_outputInertia.Form);

            _toolTipButton = new ToolTipElementGear();

            _minStabilityratio = 60.0;
            _maxStabilityratio = 120.0;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// ToolTip Element for element (get)
        /// </summary>
        public ToolTipElementGear ToolTipElement
        {
            get
            {
                return _toolTipButton;
            }
        }

        /// <summary>
        /// Element name (private variable)
        /// </summary>
        public override string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Repeating the current name is a no-op and raises no event.
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        /// <summary>
        /// Gear output inertia (get; set triggers event)
        /// </summary>
        [Units(UnitsTypes.INERTIA, UnitsActions.FROM_KGDM2)]
        public Inertia OutputInertia
        {
            get { return _outputInertia; }
            set 
            { 
                // The ratio is recomputed here because replacing the object bypasses
                // InertiaChanged. The handler moves from the old object to the new one.
                _outputInertia.PropertyChanged -= InertiaChanged;
                _outputInertia = value;
                _outputInertia.PropertyChanged += InertiaChanged;
                _reductionRatio = _inputInertia.ExternalDiameter / _outputInertia.ExternalDiameter;
                setFormulaeOfJSecundary(_outputInertia.Form);
                RaisePropertyChanged(() => OutputInertia);
                UpdateElement();
            }
        }

        /// <summary>
        /// Gear input inertia (get; set triggers event)
        /// </summary>
        [Units(UnitsTypes.INERTIA, UnitsActions.FROM_KGDM2)]
        public Inertia InputInertia
        {
            get { return _inputInertia; }
            set 
            { 
                // As for OutputInertia, the ratio is recomputed directly, and the handler moves to
                // the new object.
                _inputInertia.PropertyChanged -= InertiaChanged;
                _inputInertia = value;
                _inputInertia.PropertyChanged += InertiaChanged;
                _reductionRatio = _inputInertia.ExternalDiameter / _outputInertia.ExternalDiameter;
                setFormulaeOfJ(_inputInertia.Form);
                RaisePropertyChanged(() => InputInertia);
                UpdateElement();
            }
        }

        /// <summary>
        /// Transmission efficiency when motor on (get; set triggers event)
        /// </summary>
        public double TransmissionEfficiencyMotor
        {
            get 
            { 
                return _transmissionEfficiencyMotor;
            }
            set 
            {
                /* eliminates reentrancy */ 
                if (_transmissionEfficiencyMotor != value)
                {
                    // Values below 0 become 0 and values above 100 become 100, for example 120 is
                    // stored as 100, and then the element recalculates.
                    if (value < 0.0)
                    {
                        _transmissionEfficiencyMotor = 0.0;
                    }
                    else if (value > 100.0)
                    {
                        _transmissionEfficiencyMotor = 100.0;
                    }
                    else
                    {
                        _transmissionEfficiencyMotor = value;
                    }
                    RaisePropertyChanged(() => TransmissionEfficiencyMotor);
                    UpdateElement();
                }
            }
        }

        /// <summary>
        /// Transmission efficiency when motor off (get; set triggers event)
        /// </summary>
        public double TransmissionEfficiencyBrake
        {
            get 
            { 
                return _transmissionEfficiencyBrake; 
            }
            set 
            { 
                /* eliminates reentrancy */ 
                if (_transmissionEfficiencyBrake != value)
                {
                    // Same clamping as the motor efficiency: any value outside 0 to 100 is pinned
                    // to the nearest bound before notification.
                    if (value < 0.0)
                    {
                        _transmissionEfficiencyBrake = 0.0;
                    }
                    else if (value > 100.0)
                    {
                        _transmissionEfficiencyBrake = 100.0;
                    }
                    else
                    {
                        _transmissionEfficiencyBrake = value;
                    }
                    RaisePropertyChanged(() => TransmissionEfficiencyBrake);
                    UpdateElement();
                } 
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Calculates the total inertia of this element (not including it's downstream)
        /// </summary>
        /// <returns>Inertia of the element</returns>
        protected override double CalculateMyInertia()
        {
            // With ratio 2.0, an output inertia of 0.01 and an input inertia of 0.02, the result
            // is 0.01 * 4 + 0.02 = 0.06.
            return TransformInertia(OutputInertia.TotalInertia) + InputInertia.TotalInertia;
        }

        /// <summary>
        /// Transforms 'from' another side of the element
        /// </summary>
        /// <param name="inertia">Inertia from another side of the element</param>
        /// <returns>Transformed inertia</returns>
        protected override double TransformInertia(double inertia)
        {
            // Reflects an inertia through the square of the current ratio; it is also used by
            // CalculateMyInertia for the output side.
            return inertia * _reductionRatio * _reductionRatio;
        }

        /// <summary>
        /// Returns the ratio for Left_to_Right and 1 / ratio otherwise, so 2.0 becomes 0.5 in the
        /// other direction.
        /// </summary>
        protected override double TransformPosition(DirectionType directionOfTheUpdate)
        {
            if (directionOfTheUpdate == DirectionType.Left_to_Right)
                return _reductionRatio;
            else
                return 1 / _reductionRatio;
        }

        /// <summary>
        /// Shared handler for both Inertia objects; it always rereads both current diameters,
        /// whichever object sent the event.
        /// </summary>
        public void InertiaChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TotalInertia")
            {
                _reductionRatio = _inputInertia.ExternalDiameter / _outputInertia.ExternalDiameter;
                UpdateElement();
            }
        }

        /// <summary>
        /// After the base upgrade, only the tooltip object is replaced.
        /// </summary>
        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            base.updateObjectToNewVersion(newObject);
            _toolTipButton = new ToolTipElementGear();
        }

        #endregion Methods
    }

    /// <summary>
    /// Gear variant for the reduced property grid; each shown property reads and writes the Gear in
    /// _parent, so the parent's clamping and recalculation apply.
    /// </summary>
    [Serializable]
    public class LiteGear : Gear
    {
        public LiteGear()
            : base()
        {

        }

        /// <summary>
        /// ToolTip Element for element (get)
        /// </summary>
        public new ToolTipElementGear ToolTipElement
        {
            get
            {
                return (_parent as Gear).ToolTipElement;
            }
        }
        /// <summary>
        /// Element name (private variable)
        /// </summary>
        public override string Name
        {
            get
            {
                // Reads Name through the base type without a cast, unlike the other forwarded
                // properties.
                return (_parent).Name;
            }
            set
            {
                // The parent's setter skips unchanged names, but this object raises its own
                // notification every time.
                _parent.Name = value;
                this.RaisePropertyChanged(() => this.Name);
            }
        }

        /// <summary>
        /// Gear output inertia (get; set triggers event)
        /// </summary>
        [Units(UnitsTypes.INERTIA, UnitsActions.FROM_KGDM2)]
        public new Inertia OutputInertia
        {
            get
            {
                return (_parent as Gear).OutputInertia;
            }
            set
            {
                (_parent as Gear).OutputInertia = value;
                // The parent setter has already moved its handler and recomputed the ratio; this
                // raises the notification on the lite object.
                RaisePropertyChanged(() => OutputInertia);
            }
        }

        /// <summary>
        /// Gear input inertia (get; set triggers event)
        /// </summary>
        [Units(UnitsTypes.INERTIA, UnitsActions.FROM_KGDM2)]
        public new Inertia InputInertia
        {
            get
            {
                return (_parent as Gear).InputInertia;
            }
            set
            {
                (_parent as Gear).InputInertia = value;
                RaisePropertyChanged(() => InputInertia);
            }
        }

        /// <summary>
        /// The base decorator runs first, then both parent efficiencies are set to 100, so lite
        /// gears transmit without efficiency loss.
        /// </summary>
        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            base.createDecoratorForLitePropertyGrid(parent);

            (_parent as Gear).TransmissionEfficiencyBrake = 100.0;
            (_parent as Gear).TransmissionEfficiencyMotor = 100.0;
        }
    }
}
