/*
 * Models a rack driven by a pinion, with rotation in and linear travel out. The pinion is an
 * Inertia object whose external diameter sets both the motion ratio in TransformPosition and the
 * reflection of rotary inertia into an equivalent linear mass. TotalInertia changes on the pinion
 * reach UpdateElement through InertiaChanged. The clamping setters for mass, efficiencies,
 * friction and inclination call UpdateElement when the value changes.
 */
using Calmerix.Helpers;
using OxyPlot;
using Calmerix.AxisElements.Properties;
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.ComponentModel.Composition;

namespace Calmerix.AxisElements
{
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class RackPinion : LinearRotationalElement
    {
        /// <summary>
        /// Shared across all instances, LiteRackPinion ones included, and bumped on each
        /// construction to form names like Rack_Pinion0.
        /// </summary>
        private static long Number = 0;

        private const double _rackMassDefault = 1;
        private const double _frictionCoefficientDefault = 0.1;


        private double _rackMass;
        protected Inertia _pinionInertia;
        private ToolTipElementRackPinion _toolTipButton;

        

        public RackPinion()
        {
            Title = "Rack_Pinion";
            _name = Title + (Number++).ToString();
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/RackPinion.png", UriKind.RelativeOrAbsolute);
            // The default pinion is a solid cylinder 40 mm across; subscribing here makes later
            // edits to its total inertia refresh the element.
            _pinionInertia = new Inertia(InertiaForms.Cylinder, 0);
            _pinionInertia.ExternalDiameter=40.0e-3;
            _pinionInertia.InternalDiameter = 0.0e-3;
            _pinionInertia.PropertyChanged += InertiaChanged;

            // _linearMass mirrors the rack mass, and RackMass keeps the two in step.
            _rackMass = _rackMassDefault;
            _linearMass = _rackMass;
            _frictionCoefficient = _frictionCoefficientDefault;

            if (Properties.AxisElements.RackPinionKp != "")
                setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.RackPinionKp);
            setFormulaeOfJ(_pinionInertia.Form);

            _toolTipButton = new ToolTipElementRackPinion();
            _minStabilityratio = 30;
            _maxStabilityratio = 100;
        }
        

        public virtual ToolTipElementRackPinion ToolTipElement
        {
            get { return _toolTipButton; }
        }

  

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

        [Units(UnitsTypes.Inertia, UnitsActions.Inout)]
        public virtual Inertia PinionInertia
        {
            get { return _pinionInertia; }
            set
            {
                // The handler moves from the old pinion to the new one, so edits to a replaced
                // pinion no longer trigger updates; the J formula follows the new shape.
                _pinionInertia.PropertyChanged -= InertiaChanged;
                _pinionInertia = value;
                _pinionInertia.PropertyChanged += InertiaChanged;
                setFormulaeOfJ(_pinionInertia.Form);

                RaisePropertyChanged(() => PinionInertia);
                UpdateElement();
            }
        }

        [Units(UnitsTypes.Weigth, UnitsActions.Text)]
        public virtual double RackMass
        {
            get { return _rackMass; }
            set
            {
                // Negative masses become 0, and _linearMass is updated with it for the base torque
                // calculation.
                if (_rackMass != value)
                {
                    if (value < 0) _rackMass = 0;
                    else           _rackMass = value;
                    _linearMass = _rackMass;

                    RaisePropertyChanged(() => RackMass);
                    UpdateElement();
                }
            }
        }

        public virtual double TransmissionEfficiencyMotor
        {
            get { return _transmissionEfficiencyMotor; }
            set
            {
                // Both efficiency setters take percentages clamped to 0…100, so 120 becomes 100;
                // an unchanged value raises nothing.
                if (_transmissionEfficiencyMotor != value)
                {
                    if (value < 0) _transmissionEfficiencyMotor = 0f;
                    else if (value > 100) _transmissionEfficiencyMotor = 100f;
                    else _transmissionEfficiencyMotor = value;

                    RaisePropertyChanged(() => TransmissionEfficiencyMotor);
                    UpdateElement();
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
                    if (value < 0) _transmissionEfficiencyBrake = 0f;
                    else if (value > 100) _transmissionEfficiencyBrake = 100f;
                    else _transmissionEfficiencyBrake = value;

                    RaisePropertyChanged(() => TransmissionEfficiencyBrake);
                    UpdateElement();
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
                    if (value < 0) _frictionCoefficient = 0;
                    else if (value > 1) _frictionCoefficient = 1;
                    else  _frictionCoefficient = value;
                    RaisePropertyChanged(() => FrictionCoefficient);
                    UpdateElement();
                }
            }
        }

        public virtual double Inclination
        {
            get { return _inclination; }
            set
            {
                // Degrees, clamped to -90…90; the base torque calculation converts the value with
                // π/180 for the gravity and friction terms.
                if (_inclination != value)
                {
                    if (value < -90) _inclination = -90;
                    else if (value > 90) _inclination = 90;
                    else _inclination = value;
                    RaisePropertyChanged(() => Inclination);
                    UpdateElement();
                }
            }
        }

        /// <summary>
        /// Equivalent linear mass is the rack mass plus pinion inertia over r², with r = D/2,
        /// written as 4J/D². Example: J = 1e-5 kg·m² and D = 0.04 m give 0.025, so a 1 kg rack
        /// yields 1.025.
        /// </summary>
        protected override double CalculateMyInertia()
        {
            double dPinionInertia = 4.0f * PinionInertia.TotalInertia / (PinionInertia.ExternalDiameter * PinionInertia.ExternalDiameter);
            return _rackMass + dPinionInertia;
        }

        /// <summary>
        /// Applies the same 4/D² scaling to the inertia passed in.
        /// </summary>
        protected override double TransformInertia(double inertia)
        {
            return 4.0f * inertia / (PinionInertia.ExternalDiameter * PinionInertia.ExternalDiameter);
        }

        /// <summary>
        /// Left-to-right returns 2/D, and the other direction returns D/2; with D = 0.04 m these
        /// are 50 and 0.02.
        /// </summary>
        protected override double TransformPosition(DirectionType directionOfTheUpdate)
        {
            if (directionOfTheUpdate == DirectionType.Left_to_Right)
                return (2.0f / PinionInertia.ExternalDiameter);
            else
                return (PinionInertia.ExternalDiameter / 2.0f);
        }
        
        /// <summary>
        /// Only TotalInertia changes trigger an update; other property notices from the pinion are
        /// ignored.
        /// </summary>
        public void InertiaChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TotalInertia")
            {
                UpdateElement();
            }
        }

        /// <summary>
        /// After the base call, the tooltip is always a new instance.
        /// </summary>
        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            base.updateObjectToNewVersion(newObject);
            _toolTipButton = new ToolTipElementRackPinion();
        }
    }
}
