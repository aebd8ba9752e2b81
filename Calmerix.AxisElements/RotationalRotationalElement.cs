/*
 * Provides the shared base for elements that turn rotation into rotation: it holds the ratio, the
 * motor and brake efficiencies, friction and external torque, and builds the output torque and
 * power profiles. Subclasses supply CalculateMyInertia and TransformPosition, and TransformTorque
 * combines them sample by sample. UpdateElement wraps the base update and then announces the three
 * computed inertia values.
 */
using System;

using System.ComponentModel;
using System.Xml.Serialization;
using Calmerix.AxisElements.Properties;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    /// <summary>
    ///  Base class for Re-elements (Rotational to Rotational)
    /// </summary>
    [Serializable]
    public abstract class RotationalRotationalElement : ElementsBase
    {
        #region Defaults

        protected const double _reductionRatioDefault = 1.0;

        protected const double _transmissionEfficiencyMotorDefault = 100.0;

        protected const double _transmissionEfficiencyBrakeDefault = 100.0;

        #endregion Defaults

        #region Member Atributes

        /// <summary>
        /// Starts at 1.0 here; concrete elements overwrite it with their own ratio in their
        /// constructors and setters.
        /// </summary>
        protected double _reductionRatio;
              
        protected double _transmissionEfficiencyMotor;

        protected double _transmissionEfficiencyBrake;

        protected double _externalTorque;

        protected double _inclination;

        protected double _frictionConstant;

        #endregion Member Atributes

        #region Constructors

        public RotationalRotationalElement() : base()
        {
            Category = "Rotational_Rotational";
            InputMovementType = MovementType.Rotational;
            OutputMovementType = MovementType.Rotational;

            _reductionRatio = _reductionRatioDefault;
          
            _transmissionEfficiencyMotor = _transmissionEfficiencyMotorDefault;

            _transmissionEfficiencyBrake = _transmissionEfficiencyBrakeDefault;

            _externalTorque = 0.0;
            _inclination = 0.0;
            _frictionConstant = 0.0;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Calculated inertia for an element (get)
        /// </summary>
        [Units(UnitsTypes.INERTIA, UnitsActions.NONE)]
        public Double CalculatedInertia
        {
            get
            {
                return calculatedInertia;
            }
        }

        /// <summary>
        /// Accumulated down inertia for an element (get)
        /// </summary>
        [Units(UnitsTypes.INERTIA, UnitsActions.NONE)]
        public Double AccumulatedDownInertia
        {
            get
            {
                return accumulatedDownInertia;
            }
        }

        /// <summary>
        /// Accumulated up inertia for an element (get)
        /// </summary>
        [Units(UnitsTypes.INERTIA, UnitsActions.NONE)]
        [Browsable(true)]
        public Double AccumulatedUpInertia
        {
            get
            {
                return accumulatedUpInertia;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The previous solidary element is updated first, then this element, then the three
        /// inertia notifications are raised so bound views reread values that may have changed.
        /// </summary>
        public override void UpdateElement(DirectionType directionOfTheUpdate = DirectionType.Unknown)
        {
            UpdatePreviousIfSolidary();

            base.UpdateElement(directionOfTheUpdate);

            base.RaisePropertyChanged(() => CalculatedInertia);
            base.RaisePropertyChanged(() => AccumulatedDownInertia);
            base.RaisePropertyChanged(() => AccumulatedUpInertia);
        }

        /// <summary>
        /// Appends one torque and one power value to OutProfile for each input sample, so
        /// OutProfile.Speed and Acceleration and InProfile.Speed and Torque need at least
        /// InProfile.Time.Count entries.
        /// </summary>
        protected override void TransformTorque()
        {
            // Speeds within plus or minus 1e-8 count as standstill for choosing the friction sign.
            double zeroSpeed = 1e-8;
            double torque, power;
            double brakeCoef = _transmissionEfficiencyBrake / 100.0;
            double motorCoef = 100.0 / _transmissionEfficiencyMotor;
            double coef;

            double positionRatio = TransformPosition(DirectionType.Left_to_Right);
            double myInertia = CalculateMyInertia();
            double frictionConstPerSpeed = 0.0;
            for (int i = 0; i < InProfile.Time.Count; i++)
            {
                // Friction opposes the sign of the speed; at standstill it is zero, except at the
                // last sample, which keeps the previous sample's friction.
                if (InProfile.Speed[i] > zeroSpeed)
                    frictionConstPerSpeed = _frictionConstant;
                else if (InProfile.Speed[i] < -zeroSpeed)
                    frictionConstPerSpeed = -_frictionConstant;
                else
                    frictionConstPerSpeed = (i == InProfile.Time.Count - 1) ? frictionConstPerSpeed : 0.0;
                
                // The input torque is scaled by the Left_to_Right ratio, then the element's own
                // inertia times the output acceleration, the signed friction and the external
                // torque are added.
                torque = InProfile.Torque[i] * positionRatio + myInertia * OutProfile.Acceleration[i] + frictionConstPerSpeed + _externalTorque;
                power = torque * OutProfile.Speed[i];
                // Positive or zero power is motoring, so torque is divided by the motor
                // efficiency; negative power is braking, so it is multiplied by the brake
                // efficiency. At 80 percent each, a torque of 10 becomes 12.5 when motoring and 8
                // when braking.
                coef = (power >= 0.0) ? motorCoef : brakeCoef;
                      
                OutProfile.Torque.Add(torque * coef);
                OutProfile.Power.Add(power * coef);
            }
        }
        #endregion Methods
    }
}
