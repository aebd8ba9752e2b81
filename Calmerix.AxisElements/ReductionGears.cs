using System;
using System.Linq;
using System.ComponentModel.Composition;
using System.ComponentModel;
using System.Windows;

using System.Xml.Serialization;
using Calmerix.Helpers;
using Calmerix.AxisElements.Properties;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// Defines a ReductionGear
    /// </summary>
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class ReductionGear : RotationalRotationalElement
    {
        #region Defaults

        /// <summary>
        /// The gear reducer starts without friction.
        /// </summary>
        private const double _frictionConstantDefault = 0.0;

        #endregion Defaults

        #region Member Attributes

        /// <summary>
        /// Shared by all reducers and used only to give each new instance a distinct default name,
        /// e.g. Gear_Reducer0, Gear_Reducer1.
        /// </summary>
        static long Number = 0;

        // ElementInertia property contains/returns this value
        private Inertia _inputInertia;

        // ReductionRatio property contains/returns this value
        private ReductRatio _reductRatio;

        // button for tooltip
        private ToolTipElementReductionGear _toolTipButton;

        // Inertia contains/returns this value inside propertyGrid 
        private ProxyInertia _proxiedInertia;

        #endregion Member Attributes

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ReductionGear()
            : base()
        {
            Title = "Gear_Reducer";
            _name = Title + Number++.ToString();
            
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Reduction_Gear.png", UriKind.RelativeOrAbsolute);

            // Default input inertia is a solid cylinder 0.04 m in diameter.
            _inputInertia = new Inertia(InertiaForms.Cylinder)
            {
                ExternalDiameter = 0.04,
                InternalDiameter = 0.0
            };
            // A change of total inertia triggers a recalculation through InertiaChanged.
            _inputInertia.PropertyChanged += InertiaChanged;

            _reductRatio = new ReductRatio();
            // The handler has to be attached to the ReductRatio object, because editing its Ratio
            // in the grid does not go through this class's ReductionRatio setter.
            ReductionRatio.PropertyChanged += ReductionRatioChanged;
            // At construction the ratio is copied directly, while ReductionRatioChanged stores 1 /
            // Ratio when the ratio is edited later.
            _reductionRatio = _reductRatio.Ratio;

            _frictionConstant = _frictionConstantDefault;

            // The Kp formula text is only set when a formula resource is present.
            if (Properties.AxisElements.GearReducerKp != "")
                setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.GearReducerKp);
            setFormulaeOfJ(_inputInertia.Form);

            _toolTipButton = new ToolTipElementReductionGear();

            // Stability ratio band used for this element type: 100 to 200.
            _minStabilityratio = 100.0;
            _maxStabilityratio = 200.0;
            // The proxy wraps the same Inertia object as ElementInertia, so edits made through the
            // grid change the inertia used in the calculation.
            _proxiedInertia = new ProxyInertia(_inputInertia);
            // This subscribes to the same inertia a second time through the proxy, so one
            // TotalInertia change can run UpdateElement more than once.
            _proxiedInertia.associatedInertia.PropertyChanged += InertiaChanged;
        }

        #endregion Constructors

        #region Properties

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
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        /// <summary>
        /// ToolTip Element for element (get)
        /// </summary>
        public ToolTipElementReductionGear ToolTipElement
        {
            get
            {
                return _toolTipButton;
            }
        }

        /// <summary>
        /// Reduction ratio (get; set triggers event)
        /// </summary>
        [ExpandableObject]
        public ReductRatio ReductionRatio
        {
            get 
            { 
                return _reductRatio; 
            }
            set
            {
                // Compared by reference, so assigning the same object again raises no event.
                // Replacing the object moves the Ratio handler to the new instance and takes its
                // ratio, as an edit of the ratio does.
                if (!ReferenceEquals(_reductRatio, value))
                {
                    _reductRatio.PropertyChanged -= ReductionRatioChanged;
                    _reductRatio = value;
                    _reductRatio.PropertyChanged += ReductionRatioChanged;
                    _reductionRatio = 1 / _reductRatio.Ratio;
                    RaisePropertyChanged(() => ReductionRatio);
                    UpdateElement();
                }
            }
        }
        
        /// <summary>
        /// Inertia (get; set triggers event)
        /// </summary>
        [Units(UnitsTypes.INERTIA, UnitsActions.FROM_KGDM2)]
        public Inertia ElementInertia
        {
            get
            {
                return _inputInertia;
            }
            set
            {
                // There is no equality check, so every assignment updates the formula and
                // recalculates. The grid proxy is rebuilt around the new Inertia.
                TakeInertia(new ProxyInertia(value));
                setFormulaeOfJ(_inputInertia.Form);
                RaisePropertyChanged(() => ElementInertia);
                UpdateElement();
            }
        }

        /// <summary>
        /// Proxy inertia so it can appear in properyGrid (get; set triggers event)
        /// </summary>
        [Units(UnitsTypes.INERTIA, UnitsActions.FROM_KGDM2)]
        [DisplayName("ElementInertia")]
        public ProxyInertia InertiaOfPropertyGrid
        {
            get
            {
                return _proxiedInertia;
            }
            set
            {
                // Assigning a new proxy also makes its inertia the calculation inertia.
                TakeInertia(value);
                setFormulaeOfJ(_proxiedInertia.associatedInertia.Form);
                RaisePropertyChanged(() => InertiaOfPropertyGrid);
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
            // The value is clamped to 0..100 %. The change test compares against the raw value, so
            // setting 150 twice stores 100 and then recalculates again, because 150 != 100.
            set 
            {
                /* eliminates reentrancy */ 
                if (_transmissionEfficiencyMotor != value)
                {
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
            // Clamped to 0..100 %, the same way as the motor efficiency.
            set 
            { 
                /* eliminates reentrancy */ 
                if (_transmissionEfficiencyBrake != value)
                {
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

        /// <summary>
        /// Friction constant (get; set triggers event)
        /// </summary>
        [Units(UnitsTypes.FRICTION_CONST, UnitsActions.NONE)]
        public double FrictionConstant
        {
            get
            {
                return _frictionConstant;
            }
            // Negative friction is stored as 0. Only the lower bound is enforced.
            set
            {
                /* eliminates reentrancy */
                if (_frictionConstant != value)
                {
                    if (value < 0.0)
                    {
                        _frictionConstant = 0.0;
                    }
                    else
                    {
                        _frictionConstant = value;
                    }
                    RaisePropertyChanged(() => FrictionConstant);
                    UpdateElement();
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// This function gets called when the reduct ratio changes
        /// </summary>
        /// <param name="sender">Who invokes the function</param>
        /// <param name="e">Event arguments</param>
        public void ReductionRatioChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Ratio changes are acted on. Other notifications from ReductRatio are ignored.
            if (e.PropertyName == "Ratio")
            {
                // The element stores the reciprocal of the edited ratio, e.g. an entered ratio of
                // 5 gives a speed multiplier of 0.2 and reflects inertia by 0.04. A Ratio of 0
                // gives infinity.
                _reductionRatio = 1 / _reductRatio.Ratio;
                UpdateElement();
            }
        }

        /// <summary>
        /// Calculates the total inertia of this element (not including it's downstream)
        /// </summary>
        /// <returns>Inertia of the element</returns>
        protected override double CalculateMyInertia()
        {
            // Only the reducer's own input inertia. Downstream inertia is added through
            // TransformInertia.
            return ElementInertia.TotalInertia;
        }


        /// <summary>
        /// Transforms 'from' another side of the element
        /// </summary>
        /// <param name="inertia">Inertia from another side of the element</param>
        /// <returns>Transformed inertia</returns>
        protected override double TransformInertia(double inertia)
        {
            // Reflected inertia scales with the square of the ratio, e.g. 0.5 turns 0.008 kg·m²
            // into 0.002 kg·m².
            return inertia * _reductionRatio * _reductionRatio;
        }

        /// <summary>
        /// Transforms 'from' another side of the element
        /// </summary>
        /// <param name="directionOfTheUpdate">
        /// Direction Left_to_Right means that the ratio can be directly used 
        /// otherwise we have to return reciprocal value</param>
        /// <returns></returns>
        protected override double TransformPosition(DirectionType directionOfTheUpdate)
        {
            // Left to right uses the ratio itself, any other direction its reciprocal, e.g. 0.2
            // and 5.
            if (directionOfTheUpdate == DirectionType.Left_to_Right)
                return _reductionRatio;
            else
                return 1 / _reductionRatio;
        }

        /// <summary>
        /// Makes the proxy the grid's and its inertia the calculation's, moving both
        /// subscriptions, the direct one and the proxy's, from the old inertia to the new one.
        /// </summary>
        private void TakeInertia(ProxyInertia proxy)
        {
            _inputInertia.PropertyChanged -= InertiaChanged;
            _proxiedInertia.associatedInertia.PropertyChanged -= InertiaChanged;
            _proxiedInertia = proxy;
            _inputInertia = proxy.associatedInertia;
            _inputInertia.PropertyChanged += InertiaChanged;
            _proxiedInertia.associatedInertia.PropertyChanged += InertiaChanged;
        }

        /// <summary>
        /// This function gets called when the inertia changes
        /// </summary>
        /// <param name="sender">Who invokes the function</param>
        /// <param name="e">Event arguments</param>
        public void InertiaChanged(object sender, PropertyChangedEventArgs e)
        {
            // Filters on the "TotalInertia" name, so changes to single dimensions recalculate only
            // once the inertia object reports its total.
            if (e.PropertyName == "TotalInertia")
            {
                UpdateElement();
            }
        }

        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            // After the base update, the tooltip and the proxy, which are rebuilt below, are
            // refreshed from the current inertia.
            base.updateObjectToNewVersion(newObject);

            // Moves the diameter up and back, ending at the starting diameter up to floating-point
            // rounding. This runs the setter twice so that whatever it recalculates and notifies
            // is refreshed.
            ElementInertia.ExternalDiameter += 0.1;
            ElementInertia.ExternalDiameter -= 0.1;

            _toolTipButton = new ToolTipElementReductionGear();
            // The proxy is recreated so it wraps the current _inputInertia. Its associatedInertia
            // handler is not subscribed again here.
            _proxiedInertia = new ProxyInertia(_inputInertia);
        }

        #endregion Methods
    }

    /// <summary>
    /// Simplified variant for the lite property grid. Its members read and write through _parent,
    /// which must be a ReductionGear once createDecoratorForLitePropertyGrid has run.
    /// </summary>
    [Serializable]
    public class LiteReductionGear : ReductionGear
    {
        public LiteReductionGear()
            : base()
        {

        }

        /// <summary>
        /// The name belongs to the parent, so renaming here renames the full element.
        /// </summary>
        public override string Name
        {
            get
            {
                return _parent.Name;
            }

            set
            {
                _parent.Name = value;
                this.RaisePropertyChanged(() => this.Name);
            }
        }

        /// <summary>
        /// ToolTip Element for element (get)
        /// </summary>
        public new ToolTipElementReductionGear ToolTipElement
        {
            get
            {
                return (_parent as ReductionGear).ToolTipElement;
            }
        }
        /// <summary>
        /// Reduction ratio (get; set triggers event)
        /// </summary>
        [ExpandableObject]
        public new ReductRatio ReductionRatio
        {
            get
            {
                return (_parent as ReductionGear).ReductionRatio;
            }
            set
            {
                (_parent as ReductionGear).ReductionRatio = value;
                RaisePropertyChanged(() => ReductionRatio);
            }
        }

        /// <summary>
        /// Hides the base property, so grid edits go to the parent's inertia and trigger the
        /// parent's recalculation.
        /// </summary>
        [Units(UnitsTypes.INERTIA, UnitsActions.FROM_KGDM2)]
        public new Inertia ElementInertia
        {
            get
            {
                return (_parent as ReductionGear).ElementInertia;
            }
            set
            {
                (_parent as ReductionGear).ElementInertia = value;
                RaisePropertyChanged(() => ElementInertia);
            }
        }

        /// <summary>
        /// Friction is exposed in the lite grid while the efficiencies are not.
        /// </summary>
        [Units(UnitsTypes.FRICTION_CONST, UnitsActions.NONE)]
        public new double FrictionConstant
        {
            get
            {
                return (_parent as ReductionGear).FrictionConstant;
            }
            set
            {
                (_parent as ReductionGear).FrictionConstant = value;
                RaisePropertyChanged(() => FrictionConstant);
            }
        }

        /// <summary>
        /// The lite grid has no efficiency fields, so the parent is forced to 100 % in both
        /// directions. This overwrites any values entered before.
        /// </summary>
        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            base.createDecoratorForLitePropertyGrid(parent);

            (_parent as ReductionGear).TransmissionEfficiencyBrake = 100.0;
            (_parent as ReductionGear).TransmissionEfficiencyMotor = 100.0;
            
        }
    }
}
