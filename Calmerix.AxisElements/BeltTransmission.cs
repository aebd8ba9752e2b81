/*
 * Models a belt or chain drive between two pulleys for the axis calculation, plus a lite variant
 * that shows the same data in a reduced property grid. The ratio is drive pulley external diameter
 * over slave pulley external diameter, and it is recomputed whenever either pulley object is
 * replaced or raises a TotalInertia change. Setters clamp their input, raise a property change and
 * call UpdateElement so the element is recalculated. CalculateMyInertia, TransformInertia and
 * TransformPosition feed the base class torque transformation. LiteBeltTransmission keeps no
 * values of its own; it reads and writes the element held in _parent.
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
    /// Defines the belt transmission (chain, etc.)
    /// </summary>
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class BeltTransmission : RotationalRotationalElement
    {

        #region Defaults
        /// <summary>
        /// Default belt mass used by the constructor; the BeltMass setter clamps later values to
        /// zero or more.
        /// </summary>
        private const double _beltMassDefault = 0.5;

        private const double _frictionConstantDefault = 0.0;

        #endregion Defaults
        #region Member Attributes

        /// <summary>
        /// Shared by all BeltTransmission instances, including lite ones, because their constructor
        /// runs this one; it only supplies the numeric suffix of default names.
        /// </summary>
        static long Number = 0;

        /// <summary>
        /// Both pulleys are subscribed to InertiaChanged for as long as they are held, so their
        /// diameters keep _reductionRatio current.
        /// </summary>
        protected Inertia _drivePulleyInertia;

        protected Inertia _slavePulleyInertia;

        // Belt weight property contains/returns this variable
        private double _beltMass;

        /// <summary>
        /// A fresh tooltip object is built here and again in updateObjectToNewVersion.
        /// </summary>
        private ToolTipElementBeltTransmission _toolTipButton;

        #endregion Member Attributes

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
       public BeltTransmission()
            : base()
        {
            Title = "Belt_Transmission";
            // The postfix increment uses the current count and then advances it, so the first
            // element is named Belt_Transmission0 and the next Belt_Transmission1.
            _name = Title + Number++.ToString();
            
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Belt.png", UriKind.RelativeOrAbsolute);

            // Both pulleys start as solid cylinders of equal external diameter 0.1, so the initial
            // ratio is 0.1 / 0.1 = 1.0.
            _drivePulleyInertia = new Inertia(InertiaForms.Cylinder)
            {
                ExternalDiameter = 0.1,
                InternalDiameter = 0.0
            };

            _slavePulleyInertia = new Inertia(InertiaForms.Cylinder)
            {
                ExternalDiameter = 0.1,
                InternalDiameter = 0.0
            };
            // Subscribing before any edit lets later TotalInertia changes on either pulley
            // recompute the ratio and recalculate the element.
            _drivePulleyInertia.PropertyChanged += InertiaChanged;
            _slavePulleyInertia.PropertyChanged += InertiaChanged;

            // Overwrites the base default ratio with the diameter ratio, for example 0.2 / 0.1 =
            // 2.0 for a drive pulley twice the slave's size.
            _reductionRatio = _drivePulleyInertia.ExternalDiameter / _slavePulleyInertia.ExternalDiameter;

            _beltMass = _beltMassDefault;

            _frictionConstant = _frictionConstantDefault;

            // The Kp formula is set only when the resource text is not empty; the J formulas are
            // always set from each pulley's form.
            if (Properties.AxisElements.BeltTransmissionKp != "")
                setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.BeltTransmissionKp);
            setFormulaeOfJ(_drivePulleyInertia.Form);
            setFormulaeOfJSecundary(_slavePulleyInertia.Form);


            _toolTipButton = new ToolTipElementBeltTransmission();

            // The stability ratio bounds are fixed per element type and overwrite whatever the
            // base constructor left.
            _minStabilityratio = 40.0;
            _maxStabilityratio = 80.0;
         }
        
        #endregion Constructors

        #region Properties

        /// <summary>
        /// ToolTip Element for element (get)
        /// </summary>
        public ToolTipElementBeltTransmission ToolTipElement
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
                // Assigning the current name again raises no change notification.
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }
        
        /// <summary>
        /// Drive pulley inertia (get; set triggers event)
        /// </summary>
        [Units(UnitsTypes.INERTIA, UnitsActions.FROM_KGDM2)]
        public Inertia DrivePulleyInertia
        {
            get { return _drivePulleyInertia; }
            set 
            { 
                // Replacing the object moves InertiaChanged to the new one and recomputes the ratio
                // here, since the new object raises no change of its own.
                _drivePulleyInertia.PropertyChanged -= InertiaChanged;
                _drivePulleyInertia = value;
                _drivePulleyInertia.PropertyChanged += InertiaChanged;
                _reductionRatio = _drivePulleyInertia.ExternalDiameter / _slavePulleyInertia.ExternalDiameter;
                setFormulaeOfJ(_drivePulleyInertia.Form);
                RaisePropertyChanged(() => DrivePulleyInertia);
                UpdateElement();
            }
        }

        /// <summary>
        /// Slave pulley inertia (get; set triggers event)
        /// </summary>
        [Units(UnitsTypes.INERTIA, UnitsActions.FROM_KGDM2)]
        public Inertia SlavePulleyInertia
        {
            get 
            { 
                return _slavePulleyInertia;
            }
            set 
            { 
                // Same as for the drive pulley: the handler moves and the ratio is recomputed.
                _slavePulleyInertia.PropertyChanged -= InertiaChanged;
                _slavePulleyInertia = value;
                _slavePulleyInertia.PropertyChanged += InertiaChanged;
                _reductionRatio = _drivePulleyInertia.ExternalDiameter / _slavePulleyInertia.ExternalDiameter;
                setFormulaeOfJSecundary(_slavePulleyInertia.Form);
                RaisePropertyChanged(() => SlavePulleyInertia);
                UpdateElement();
            }
        }

        /// <summary>
        /// Belt mass (get; set triggers event)
        /// </summary>
        [Units(UnitsTypes.MASS, UnitsActions.NONE)]
        public double BeltMass
        {
            get
            {
                return _beltMass;
            }
            set
            {
                /* eliminates reentrancy */
                if (_beltMass != value)
                {
                    // Negative masses are stored as zero, so setting -2 stores 0 and still raises
                    // the change and recalculation.
                    if (value < 0.0)
                    {
                        _beltMass = 0.0;
                    }
                    else
                    {
                        _beltMass = value;
                    }
                    RaisePropertyChanged(() => BeltMass);
                    UpdateElement();
                }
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
                    // Efficiency is a percentage kept within 0 to 100, so 150 is stored as 100 and
                    // -5 as 0.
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
            set
            {
                /* eliminates reentrancy */
                if (_frictionConstant != value)
                {
                    // A negative friction constant becomes zero; any other value is stored as
                    // given.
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
        /// Calculates the total inertia of this element (not including it's downstream)
        /// </summary>
        /// <returns>Inertia of the element</returns>
        protected override double CalculateMyInertia()
        {
            // Treats the belt as mass at the drive pulley radius: m times D squared over 4 equals
            // m times r squared, so 0.5 kg on a 0.1 diameter gives 0.5 * 0.01 / 4 = 0.00125.
            double beltInertia = _beltMass * DrivePulleyInertia.ExternalDiameter * DrivePulleyInertia.ExternalDiameter / 4;
            // The slave pulley is reflected to the drive side through the squared ratio, and the
            // drive pulley and belt are added as they are.
            return TransformInertia(SlavePulleyInertia.TotalInertia) + DrivePulleyInertia.TotalInertia + beltInertia ;
        }

        /// <summary>
        /// Transforms 'from' another side of the element
        /// </summary>
        /// <param name="inertia">Inertia from another side of the element</param>
        /// <returns>Transformed inertia</returns>
        protected override double TransformInertia(double inertia)
        {
            // Inertia scales with the square of the ratio, so with a ratio of 2.0 an inertia of
            // 0.01 becomes 0.04.
            return inertia * _reductionRatio * _reductionRatio;
        }

        /// <summary>
        /// Left to right returns the ratio itself, and any other direction its reciprocal, so a
        /// ratio of 2.0 gives 2.0 one way and 0.5 the other.
        /// </summary>
        protected override double TransformPosition(DirectionType directionOfTheUpdate)
        {
            if (directionOfTheUpdate == DirectionType.Left_to_Right)
                return _reductionRatio;
            else
                return 1 / _reductionRatio;
        }

        /// <summary>
        /// Handles PropertyChanged from both pulleys, whichever sender raised it, and always reads
        /// both current diameters.
        /// </summary>
        public void InertiaChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the TotalInertia notification triggers recomputation, and other property names
            // are ignored, so the ratio follows the diameters only through that event.
            if (e.PropertyName == "TotalInertia")
            {
                _reductionRatio = _drivePulleyInertia.ExternalDiameter / _slavePulleyInertia.ExternalDiameter;
                UpdateElement();
            }
        }
        /// <summary>
        /// Runs the base upgrade first and then gives the element a new tooltip object.
        /// </summary>
        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            base.updateObjectToNewVersion(newObject);
            _toolTipButton = new ToolTipElementBeltTransmission();
        }
        #endregion Methods

    }

    /// <summary>
    /// A lite version whose shown properties forward to the BeltTransmission held in _parent. Each
    /// setter first raises its notification on the parent and then raises one of its own, so both
    /// grids refresh.
    /// </summary>
    [Serializable]
    public class LiteBeltTransmission : BeltTransmission
    {
        public LiteBeltTransmission()
            : base()
        {

        }

        /// <summary>
        /// ToolTip Element for element (get)
        /// </summary>
        public new ToolTipElementBeltTransmission ToolTipElement
        {
            get
            {
                // Returns the parent's tooltip, not the one built by this object's own
                // constructor.
                return (_parent as BeltTransmission).ToolTipElement;
            }
        }
        /// <summary>
        /// Element name (private variable)
        /// </summary>
        public override string Name
        {
            get
            {
                return (_parent as BeltTransmission).Name;
            }
            set
            {
                (_parent as BeltTransmission).Name = value;
                // Raised whether or not the parent's name actually changed, because the parent
                // setter does its own equality check.
                this.RaisePropertyChanged(() => this.Name);
            }
        }
        /// <summary>
        /// Drive pulley inertia (get; set triggers event)
        /// </summary>
        [Units(UnitsTypes.INERTIA, UnitsActions.FROM_KGDM2)]
        public new Inertia DrivePulleyInertia
        {
            get
            {
                return (_parent as BeltTransmission).DrivePulleyInertia;
            }
            set
            {
                (_parent as BeltTransmission).DrivePulleyInertia = value;
                this.RaisePropertyChanged(() => this.DrivePulleyInertia);
            }
        }

        /// <summary>
        /// Slave pulley inertia (get; set triggers event)
        /// </summary>
        [Units(UnitsTypes.INERTIA, UnitsActions.FROM_KGDM2)]
        public new Inertia SlavePulleyInertia
        {
            get
            {
                return (_parent as BeltTransmission).SlavePulleyInertia;
            }
            set
            {
                (_parent as BeltTransmission).SlavePulleyInertia = value;
                this.RaisePropertyChanged(() => this.SlavePulleyInertia);
            }
        }
        /// <summary>
        /// Belt mass (get; set triggers event)
        /// </summary>
        [Units(UnitsTypes.MASS, UnitsActions.NONE)]
        public new double BeltMass
        {
            get
            {
                return (_parent as BeltTransmission).BeltMass;
            }
            set
            {
                (_parent as BeltTransmission).BeltMass = value;
                this.RaisePropertyChanged(() => this.BeltMass);
            }
        }

        /// <summary>
        /// After the base decorator runs, both parent efficiencies are forced to 100 through the
        /// parent setters, which recalculate the parent only if a value differed.
        /// </summary>
        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            base.createDecoratorForLitePropertyGrid(parent);

            (_parent as BeltTransmission).TransmissionEfficiencyBrake = 100.0;
            (_parent as BeltTransmission).TransmissionEfficiencyMotor = 100.0;
            
        }
    }
}
