/*
 * Shared base for elements that take rotation in and give linear motion out. Subclasses supply
 * CalculateMyInertia and TransformPosition. This class turns the input torque profile into output
 * torque and power, using friction, gravity on an inclination, an external force, inertia and
 * direction-dependent efficiency. When the next element is a solidary LinearMass, its mass joins
 * the friction load and it receives this element's inclination.
 */
using System;
using OxyPlot;
using System.ComponentModel;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    [Serializable]
    public abstract class RotationalLinearElement : ElementsBase
    {
        protected const double _inclinationDefault = 0;
        protected const double _transmissionEfficiencyMotorDefault = 100;
        protected const double _transmissionEfficiencyBrakeDefault = 100;

        protected double _inclination;
        protected double _transmissionEfficiencyMotor;
        protected double _transmissionEfficiencyBrake;
        protected double _externalForce;
        protected double _internalTorque;
        protected double _frictionCoefficient;
        protected double _frictionConstant;
        protected double _linearMass; //lineal mass
        

        
        /// <summary>
        /// Efficiencies default to 100 %, so torque passes unchanged until a subclass or setter
        /// lowers them; all loads start at 0.
        /// </summary>
        public RotationalLinearElement() : base()
        {
            Category = "Rotational_Linear";            
            InputMovementType = MovementType.Rotational;
            OutputMovementType = MovementType.Linear;
            _transmissionEfficiencyMotor = _transmissionEfficiencyMotorDefault;
            _transmissionEfficiencyBrake = _transmissionEfficiencyBrakeDefault;
            _inclination = _inclinationDefault;
            _externalForce=0;
            _internalTorque=0;
            _frictionCoefficient=0;
            _frictionConstant=0;
            _linearMass=0;
        }

        [Units(UnitsTypes.Inertia, UnitsActions.Text)]
        public double CalculatedInertia
        {
            get { return calculatedInertia; }
        }

        [Units(UnitsTypes.Inertia, UnitsActions.Text)]
        public double AccumulatedDownInertia
        {
            get { return accumulatedDownInertia; }
        }

        [Browsable(false)]
        [Units(UnitsTypes.Inertia, UnitsActions.Text)]
        public double AccumulatedUpInertia
        {
            get { return accumulatedUpInertia; }
        }

        /// <summary>
        /// The inclination is copied to a solidary next mass before the base update runs. The three
        /// inertia notices follow, so displays pick up the recomputed values.
        /// </summary>
        public override void UpdateElement(DirectionType directionOfTheUpdate = DirectionType.Unknown)
        {
            UpdatePreviousIfSolidary();
            base.UpdateElement(directionOfTheUpdate);

            RaisePropertyChanged(() => CalculatedInertia);
            RaisePropertyChanged(() => AccumulatedDownInertia);
            RaisePropertyChanged(() => AccumulatedUpInertia);
        }


        protected override void TransformTorque()
        {
            const double SPEED_0 = 1.0e-8;
            double torqueIn, torque, power;
            double transmisionEfficiency;
            double inertia;
            // The travel per radian r from TransformPosition, which turns a force into a torque.
            double travelPerRadian = TransformPosition(DirectionType.Left_to_Right);
            

            double frictionTorque;
            double gravityTorque;
            double TorqueRack=0;
            double frictionConstantTorque=0;
            double massRack= _linearMass;
            
            // Only a next element of exact type LinearMass that is marked solidary adds its mass,
            // and only to the friction load; gravity uses this element's own mass.
            if (this.NextElement!=null){
                if( this.NextElement.GetType() == typeof(LinearMass)){
                    if( (this.NextElement as LinearMass).IsSolidaryWithPreviousElement){
                        massRack+=((this.NextElement as LinearMass).Mass);
                    }
                }
            }

            inertia = CalculateMyInertia();
            // Inclination is in degrees and negated. Example: μ = 0.1, 1 kg and 0° give friction
            // 0.98 and gravity 0; at 30°, gravity is 9.8·1·sin(-30°) = -4.9.
            frictionTorque = _frictionCoefficient * 9.8 * massRack * Math.Cos((-_inclination) / 180.0f * Math.PI); 
            gravityTorque = 9.8 * _linearMass * Math.Sin((-_inclination) / 180.0f * Math.PI);                           

            for (int i = 0; i < InProfile.Time.Count; i++)
            {
                torqueIn = InProfile.Torque[i];

                // Speeds within ±1e-8 count as standstill; friction takes the sign of motion only
                // outside that band.
                if (InProfile.Speed[i] > SPEED_0)
                {
                    TorqueRack = torqueIn + frictionTorque + gravityTorque; 
                    frictionConstantTorque = _frictionConstant;
                }
                else if (InProfile.Speed[i] < -SPEED_0)
                {                    
                    TorqueRack = torqueIn - frictionTorque + gravityTorque; 
                    frictionConstantTorque = -_frictionConstant;
                    
                }
                else
                {
                    // At standstill no Coulomb friction applies. The constant friction term is 0
                    // except on the last sample, where it keeps the previous sample's value.
                    TorqueRack = torqueIn + gravityTorque;
                    frictionConstantTorque = (i == InProfile.Time.Count - 1) ? frictionConstantTorque : 0;
                }
                         

                // Forces, the external one with them, are scaled by r into torque. Linear inertia
                // times output acceleration and the constant friction term are added as they stand.
                torque = (TorqueRack + _externalForce) * travelPerRadian + inertia * OutProfile.Acceleration[i] + frictionConstantTorque;
                power = torque * OutProfile.Speed[i];

                // Motoring (power ≥ 0) divides by the motor efficiency, and braking multiplies by
                // the brake efficiency. Example: torque 10 at 95 % gives about 10.53 when motoring
                // and 9.5 when braking.
                transmisionEfficiency = (power >= 0) ? (100.0f / _transmissionEfficiencyMotor) : (_transmissionEfficiencyBrake / 100.0f);

                OutProfile.Torque.Add(torque * transmisionEfficiency);
                OutProfile.Power.Add(power * transmisionEfficiency);
                
            }          
        }

        /// <summary>
        /// Copies the inclination only to a next element of exact type LinearMass that is solidary;
        /// anything else is left alone.
        /// </summary>
        protected override void UpdatePreviousIfSolidary()
        {
            if (this.NextElement != null)
            {
                if (this.NextElement.GetType() == typeof(LinearMass))
                {
                    if ((this.NextElement as LinearMass).IsSolidaryWithPreviousElement) (this.NextElement as LinearMass).Inclination = _inclination;
                }
            }
        }


    }


}
