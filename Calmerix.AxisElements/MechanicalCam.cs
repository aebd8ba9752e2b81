/*
 * Models a cam that turns input rotation into a linear follower lift. The kinematic transform maps
 * each input angle to a half-sine lift of height H over the first Theta radians of each turn, and
 * derives speed and acceleration by finite differences. The torque transform turns the change of
 * an energy term into power and torque, smooths samples where power starts or stops, and adds the
 * external torque. Setters for H, Theta, Mass, ExternalTorque and ElementInertia call
 * UpdateElement so the transforms rerun.
 */
using Calmerix.Helpers;
using OxyPlot;
using Calmerix.AxisElements.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.ComponentModel.Composition;

namespace Calmerix.AxisElements
{
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class MechanicalCam : RotationalLinearElement
    {
        private const double _frictionConstantDefault = 0;

        /// <summary>
        /// Shared by all cams and bumped once per constructor call, giving names such as
        /// Mechanical_CAM0 and Mechanical_CAM1.
        /// </summary>
        private static long Number = 0;

        private ToolTipElementMechanicalCam _toolTipButton;
        private double _inertia = 0.000098646;
        private double _h = 0.0f;
        private double _externalTorque = 0.0f;
        private double _theta = 0.0f;
        private double max_speed_lineal = 1;
        /// <summary>
        /// Replaced by the signed maxima of follower and input speeds whenever a forward kinematic
        /// transform sees non-empty lists; 1 until then.
        /// </summary>
        private double max_speed_rot = 1;
        private double _linearMass = 0.0f;


        public MechanicalCam()
        {
            Title = "Mechanical_CAM";
            _name = Title + (Number++).ToString();
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/MechanicalCam.png",UriKind.RelativeOrAbsolute);
            _frictionConstant = _frictionConstantDefault; // Se asume que no hay fricción mecánica

            // The Kp formula is set only when the resource text is non-empty.
            if (Properties.AxisElements.MechanicalCamKp != "")
                setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.MechanicalCamKp);
            setFormulaeOfJ();

            _minStabilityratio = 25;
            _maxStabilityratio = 60;
        }

        public ToolTipElementMechanicalCam ToolTipElement
        {
            get { return _toolTipButton; }
            set { _toolTipButton = new ToolTipElementMechanicalCam(); }
        }

        /// <summary>
        /// Negative masses are stored as 0; an unchanged value skips the notice and the update.
        /// </summary>
        [Units(UnitsTypes.Weigth, UnitsActions.Text)]
        public double Mass
        {
            get { return _linearMass; }
            set
            {
                if (_linearMass != value)
                {
                    if (value < 0) _linearMass = 0;
                    else _linearMass = value;

                    RaisePropertyChanged(() => Mass);
                    UpdateElement();
                }
            }
        }

        [Units(UnitsTypes.Torque, UnitsActions.Text)]
        public double ExternalTorque
        {
            get { return _externalTorque; }
            set
            {
                if (_externalTorque != value)
                {                    
                    _externalTorque = value;

                    RaisePropertyChanged(() => ExternalTorque);
                    UpdateElement();
                }
            }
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

        /// <summary>
        /// Only positive heights are kept; 0 or less leaves the old height, yet the notice and
        /// update still run.
        /// </summary>
        [Units(UnitsTypes.Lenght, UnitsActions.Text)]
        public double H
        {
                get { return _h; }
                set
                {
                    if (value > 0)
                        _h = value;
                    RaisePropertyChanged(() => H);
                    UpdateElement();
                }
        }
        
        /// <summary>
        /// Clamped to 0…2π, so 7 becomes 2π and -1 becomes 0. A theta of 0 never reaches the
        /// division by theta, because the reduced angle tested against it is always ≥ 0.
        /// </summary>
        [Units(UnitsTypes.Angle, UnitsActions.Text)]
        public double Theta
        {
            get { return _theta; }
            set
            {
                if (value <= 2.0 * Math.PI && value >= 0)
                    _theta = value;
                if (value < 0)
                    _theta = 0;
                if (value > 2.0 * Math.PI)
                    _theta = 2.0 * Math.PI;
                RaisePropertyChanged(() => Theta);
                UpdateElement();
            }
        }

        [Units(UnitsTypes.Inertia, UnitsActions.Inout)]
        public double ElementInertia
        {
            get { return _inertia; }
            set
            {                                 
                _inertia = value;

                RaisePropertyChanged(() => ElementInertia);
                UpdateElement();
            }
        }

        protected override double CalculateMyInertia()
        {
            return _inertia;
        }

        /// <summary>
        /// Fills Dest only for a left-to-right update, one sample per input sample, so Dest lines
        /// up index by index with Origin. Speed and acceleration are backward differences over
        /// time, with 0 at the first sample; for example, lifts of 0 and 0.001 m at 0 and 0.01 s
        /// give 0.1 m/s.
        /// </summary>
        protected override void TransformKinematicProfileWithDirection(DirectionType directionOfTheUpdate, ProfileType Origin, ProfileType Dest)
        {     
            if (directionOfTheUpdate == DirectionType.Right_to_Left)
                    return;

            // Clearing keeps results from a previous run from being appended to; TrimExcess also
            // releases list capacity.
            Dest.Position.Clear();
            Dest.Position.TrimExcess();
            Dest.Speed.Clear();
            Dest.Speed.TrimExcess();
            Dest.Acceleration.Clear();
            Dest.Acceleration.TrimExcess();
            double[] vel = new double[Origin.Position.Count];
            double[] acc = new double[Origin.Position.Count];

            for (int i = 0; i < Origin.Position.Count; i++)
            {
                // C# % keeps the sign of the dividend, so negative angles take a separate branch
                // that reduces their magnitude and negates the lift.
                if (Origin.Position[i] >= 0)
                {
                    // The angle is reduced to one turn. From theta on the follower sits at 0, so a
                    // theta of 0 keeps it there; below theta it follows h·sin(π·φ/θ), one
                    // half-sine lobe. Example: h = 0.01 m, θ = π, φ = π/2 gives 0.01 m.
                    if (Origin.Position[i] % (2.0f * Math.PI) >= _theta)
                        Dest.Position.Add(0.0);
                    else {                       
                        Dest.Position.Add(_h * Math.Sin(((Origin.Position[i] % (2.0f * Math.PI)) * Math.PI) / _theta));
                    }


                    if (i.Equals(0))
                        Dest.Speed.Add(0.0);
                    else
                        Dest.Speed.Add((Dest.Position[i] - Dest.Position[i - 1]) / (Origin.Time[i] - Origin.Time[i - 1]));

                    if (i.Equals(0))
                        Dest.Acceleration.Add(0.0);
                    else
                    {
                        // For non-negative input angles, a positive acceleration is replaced by 0.
                        Dest.Acceleration.Add((Dest.Speed[i] - Dest.Speed[i - 1]) / (Origin.Time[i] - Origin.Time[i - 1]));
                        if (Dest.Acceleration[i] > 0)
                        {
                            Dest.Acceleration[i] = 0;
                        }
                    }
                }
                else
                {
                     // Mirror of the branch above; here negative accelerations are replaced by 0.
                     if (-Origin.Position[i] % (2.0f * Math.PI) >= _theta)
                        Dest.Position.Add(0.0);
                    else {                        
                        Dest.Position.Add(-_h * Math.Sin(((-Origin.Position[i] % (2.0f * Math.PI))* Math.PI) / _theta));
                    }

                    if (i.Equals(0))
                        Dest.Speed.Add(0.0);
                    else
                        Dest.Speed.Add((Dest.Position[i] - Dest.Position[i - 1]) / (Origin.Time[i] - Origin.Time[i - 1]));

                    if (i.Equals(0))
                        Dest.Acceleration.Add(0.0);
                    else
                    {
                        Dest.Acceleration.Add((Dest.Speed[i] - Dest.Speed[i - 1]) / (Origin.Time[i] - Origin.Time[i - 1]));
                        if (Dest.Acceleration[i] < 0)
                        {
                            Dest.Acceleration[i] = 0;
                        }                       
                    }
                }
            }
            // Enumerable.Max throws on an empty sequence, hence the count checks.
            if (Dest.Speed.Count > 0)
                max_speed_lineal = Dest.Speed.Max();
            if (Origin.Speed.Count > 0)
                max_speed_rot = Origin.Speed.Max();
        }

        /// <summary>
        /// Fills Energy, OutProfile.Power and OutProfile.Torque with one entry per InProfile.Time
        /// sample and reads Power back by index right after adding. Those output lists must
        /// therefore start empty, and OutProfile.Speed must be at least as long.
        /// </summary>
        protected override void TransformTorque()
        {
            List<double> Energy = new List<double>();

            for (int i = 0; i < InProfile.Time.Count; i++)
            {
                if (i != 0) { //Por tema de indices, el primero se rellena por defecto
                    
                    // Energy at each step is ½·J·ω² plus a 9.81·J·position term. Power is its time
                    // difference, and torque is power divided by output speed plus the external
                    // torque. While the motor stands, no power passes and the power term is 0.
                    Energy.Add(InProfile.Speed[i] * InProfile.Speed[i] * ((accumulatedDownInertia + _linearMass) / 2) + ((accumulatedDownInertia + _linearMass) * 9.81 * InProfile.Position[i])); 
                    OutProfile.Power.Add((Energy[i] - Energy[i - 1]) / (InProfile.Time[i]- InProfile.Time[i-1]));
                    OutProfile.Torque.Add((OutProfile.Speed[i] != 0 ? OutProfile.Power[i] / OutProfile.Speed[i] : 0) + _externalTorque);
                    
                }
                else
                {
                    // The first sample has no earlier energy to difference against, so its energy,
                    // torque and power start at 0.
                    Energy.Add(0.0);
                    OutProfile.Torque.Add(0.0);
                    OutProfile.Power.Add(0.0);
                }

            }

            //Algoritmo de corrección del durante la fase de subida, durante 4 puntos se mantiene el elemento parado y suele provocar picos.
            for (int i = 0; i < InProfile.Time.Count; i++)
            {
                // Where power turns nonzero after a zero sample and i+3 exists, samples i to i+2
                // take the power and torque of i+3. Example: powers 0, 0, 5, 7, 8, 9 become 0, 0,
                // 9, 9, 9, 9 at i = 2.
                if (i+3 < InProfile.Time.Count ) {
                    if(OutProfile.Power[i] != 0.0 && OutProfile.Power[i-1]==0.0){
                        OutProfile.Power[i] = OutProfile.Power[i+3];
                        OutProfile.Power[i+1] = OutProfile.Power[i+3];
                        OutProfile.Power[i+2] = OutProfile.Power[i+3];
                        OutProfile.Torque[i] = OutProfile.Torque[i + 3];
                        OutProfile.Torque[i + 1] = OutProfile.Torque[i + 3];
                        OutProfile.Torque[i + 2] = OutProfile.Torque[i + 3];
                    }
                }
                // From i = 3 on, where power drops to 0 after a nonzero sample, samples i-2 to i
                // take the values of i-3, and ++i skips the next sample. Taken alone, for powers
                // 4, 5, 6, 7, 0 at i = 4 this gives 4, 5, 5, 5, 5.
                if(i-2>0){
                     if(OutProfile.Power[i] == 0.0 && OutProfile.Power[i-1]!=0.0){
                        OutProfile.Power[i] = OutProfile.Power[i-3];
                        OutProfile.Power[i-1] = OutProfile.Power[i-3];
                        OutProfile.Power[i-2] = OutProfile.Power[i-3];
                        OutProfile.Torque[i] = OutProfile.Torque[i - 3];
                        OutProfile.Torque[i - 1] = OutProfile.Torque[i - 3];
                        OutProfile.Torque[i - 2] = OutProfile.Torque[i - 3];
                        ++i;
                    }
                }
            }            
        }

        /// <summary>
        /// Both accumulated inertias are set to the cam's own inertia alone; the linear mass is
        /// added separately in TransformTorque.
        /// </summary>
        protected override void TransformInertiaToOwn() {
            accumulatedDownInertia= _inertia;
            accumulatedUpInertia = _inertia;
        }

 
        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            base.updateObjectToNewVersion(newObject);
            ToolTipElement = (newObject as MechanicalCam).ToolTipElement;
        }

    }
}
