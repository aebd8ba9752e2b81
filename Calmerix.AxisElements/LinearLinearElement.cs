/*
 * Shared base for elements whose input and output are both linear, holding inclination, motor and
 * brake efficiencies, external force, friction and the element's own mass. TransformTorque turns
 * the input force profile into the output one. It adds friction and gravity, scales by the factor
 * from TransformPosition, adds the element's inertia force and constant friction, and applies
 * efficiency. UpdateElement first pushes this element's inclination into a directly following
 * LinearMass that is solidary with it, then runs the base update and refreshes the mass readouts.
 */
using System;
using OxyPlot;
using Calmerix.AxisElements.Properties;
using Calmerix.Helpers;
using Microsoft.VisualBasic;
using System.Windows;

namespace Calmerix.AxisElements
{
    [Serializable]
    public abstract class LinearLinearElement : ElementsBase
    {

        #region Protected Attributes

        /// <summary>
        /// inclination of the element with the horizontal [-90 º:90 º]
        /// </summary>
        protected const Double _inclinationDefault = 0.0;

        /// <summary>
        /// Effeciency of the energy of the motor to the element, consumption
        /// </summary>
        protected const Double _transmissionEfficiencyMotorDefault = 100.0;

        /// <summary>
        /// Effeciency of the energy of the element to the motor (brake), generation
        /// </summary>
        protected const Double _transmissionEfficiencyBrakeDefault = 100.0;

        /// <summary>
        /// In degrees, clamped to −90..90 by LinearMass; TransformTorque uses the sine and cosine
        /// of its negation.
        /// </summary>
        protected Double _inclination;
        protected Double _transmissionEfficiencyMotor;
        protected Double _transmissionEfficiencyBrake;
        /// <summary>
        /// Added unchanged to every output sample; LinearMass exposes it as ExternalForce.
        /// </summary>
        protected Double _externalTorque;
        /// <summary>
        /// Internal torque of the element
        /// </summary>
        protected Double _internalTorque;
        protected Double _frictionCoefficient;
        /// <summary>
        /// Constant friction force, signed by the direction of the input speed in TransformTorque.
        /// </summary>
        protected Double _frictionConstant;
        /// <summary>
        /// Mass used for gravity and friction, kept equal to Mass by LinearMass. Friction also adds
        /// the mass of a solidary following LinearMass; gravity does not.
        /// </summary>
        protected Double _linearMass;
        
        #endregion

        #region CTors

        /// <summary>
        /// Base Constructor
        /// </summary>
        public LinearLinearElement()
            : base()
        {
            Category = "Linear_Linear";
            InputMovementType = MovementType.Linear;
            OutputMovementType = MovementType.Linear;
            _transmissionEfficiencyMotor = _transmissionEfficiencyMotorDefault;
            _transmissionEfficiencyBrake = _transmissionEfficiencyBrakeDefault;
            _inclination = _inclinationDefault;
            _externalTorque = 0.0;
            _internalTorque = 0.0;
            _frictionCoefficient = 0.0;
            _frictionConstant = 0.0;
            _linearMass = 0.0f;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Reports the base's calculated inertia as a mass, since the inertia along a linear axis
        /// is the mass.
        /// </summary>
        [Units(UnitsTypes.mass, UnitsActions.simple)]
        public Double CalculatedMass
        {
            get
            {
                return calculatedInertia;
            }
        }

        [Units(UnitsTypes.mass, UnitsActions.simple)]
        public Double AccumulatedDownMass
        {
            get
            {
               return accumulatedDownInertia;
            }
        }
        [System.ComponentModel.Browsable(false)]
        [Units(UnitsTypes.mass, UnitsActions.simple)]
        public Double AccumulatedUpMass
        {
            get
            {
                return accumulatedUpInertia;
            }
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// The follower's inclination is set before the base update, and the three mass readouts
        /// are raised after it.
        /// </summary>
        public override void UpdateElement(DirectionType directionOfTheUpdate = DirectionType.Unknown)
        {            
            UpdatePreviousIfSolidary();
            
            base.UpdateElement(directionOfTheUpdate);
            RaisePropertyChanged(() => CalculatedMass);
            RaisePropertyChanged(() => AccumulatedDownMass);
            RaisePropertyChanged(() => AccumulatedUpMass);
        }

        #endregion

        #region Protected Methods

        protected override void TransformTorque()
        {
            double torque, power;
            double zeroSpeed = 0.00000001; //Used as zero speed. To avoid the divisions by 0, and infinite torque and etc...
            // For safety reasons

            double brakeTransmission = _transmissionEfficiencyBrake / 100.0;
            double motorTransmission = 100.0 / _transmissionEfficiencyMotor;
            double transmission;

            /*
             * Required transform , less torue because of the nexts inertias, accumulation in position domain
             * */
            double conversionFactor = TransformPosition(DirectionType.Left_to_Right); //The conversion factor of the next device
            // For a LinearMass, this is simply its Mass, so the output gains mass times
            // acceleration.
            double myInertia = CalculateMyInertia(); //Inertia in the movement.

            //cälculo da massa com o atrito.
            double frictionTorque, gravityTorque;
            double totalTorque = 0.0;
            double fconstant = 0.0;
            double lmass = _linearMass;

            // Only a next element of exactly type LinearMass counts. GetType equality excludes
            // subclasses such as LiteLinearMass.
            if (NextElement != null)
                if (NextElement.GetType() == typeof(LinearMass))
                    if ((NextElement as LinearMass).IsSolidaryWithPreviousElement)
                    {
                        lmass = lmass + (NextElement as LinearMass).Mass;
                    }

            // Inclination enters negated. With 30° and 2 kg, gravity is 9.8·2·sin(−30°) = −9.8,
            // while the cosine is unaffected, so friction with coefficient 0.1 is about 1.70.
            frictionTorque = _frictionCoefficient * 9.8 * (lmass) * Math.Cos((-1.0 * _inclination * Math.PI) / 180);
            gravityTorque = (9.8 * _linearMass * Math.Sin((-1.0 * _inclination * Math.PI) / 180));
            //fim-cälculo da massa com o atrito.

            for (int i = 0; i < InProfile.Time.Count; i++)
            {
                torque = InProfile.Torque[i];
                // Friction follows the direction of the input speed and is left out at standstill;
                // gravity is always added.
                if (InProfile.Speed[i] > zeroSpeed)
                {
                    totalTorque = torque + frictionTorque + gravityTorque;
                    fconstant = _frictionConstant;
                }
                else if (InProfile.Speed[i] < -zeroSpeed)
                {
                    totalTorque = torque - frictionTorque + gravityTorque;
                    fconstant = -_frictionConstant;
                }
                else{
                    totalTorque = torque + gravityTorque;
                    // At standstill the constant friction is 0, except on the last sample, which
                    // keeps the previous sample's value.
                    fconstant = (i == InProfile.Time.Count -1) ? fconstant : 0.0;
                }

                torque = totalTorque * conversionFactor + myInertia * OutProfile.Acceleration[i] + fconstant + _externalTorque;
                power = torque * OutProfile.Speed[i];
                // With 80 % efficiency, 100/80 = 1.25 scales up torque and power that the motor
                // supplies. 80/100 = 0.8 scales down those returned when power is negative.
                transmission = power >= 0 ? motorTransmission : brakeTransmission;
                OutProfile.Torque.Add(torque * transmission);

                OutProfile.Power.Add(power * transmission);
                

            }
        }

        /// <summary>
        /// Copies the inclination to a following exact-type LinearMass that is solidary, so both
        /// share one slope. Runs every time UpdateElement runs.
        /// </summary>
        protected override void UpdatePreviousIfSolidary()
        {
            if (NextElement != null)
                if (NextElement.GetType() == typeof(LinearMass))
                    if ((NextElement as LinearMass).IsSolidaryWithPreviousElement)
                        (NextElement as LinearMass).Inclination = _inclination;
        }
        #endregion  
    }
}
