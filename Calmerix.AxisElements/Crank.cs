/*
 * Models a slider-crank: a wheel of radius r (half of Wheel.ExternalDiameter) and an arm of length
 * d = ArmLength map angle 0 to travel 0 and angle π to travel 2r.
 * TransformKinematicProfileWithDirection converts position, speed and acceleration between angle
 * and travel, and fills _ConversionFactor with one angle-per-travel derivative per sample.
 * TransformTorque reads that list by the same index, so it must run after the kinematic transform
 * of the same profile. CalculateMyInertia adds the reflected Mass to the wheel's inertia. Setters
 * clamp their input and call UpdateElement, and so does a TotalInertia change on the wheel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Calmerix.Helpers;
using OxyPlot;
using Resources = Calmerix.AxisElements.Properties.AxisElements;
using System.Windows;
using Microsoft.VisualBasic;
using System.Windows.Threading;

namespace Calmerix.AxisElements
{
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class Crank : RotationalLinearElement
    {
        /// <summary>
        /// Counter shared by every Crank. Each constructor takes its current value for the default
        /// name and then increments it, so the first Crank is named Crank0 and the next Crank1.
        /// </summary>
        private static long Number;
        /// <summary>
        /// Arm length d, starting at 0.08. The ArmLength and Wheel setters keep it at or above the
        /// wheel radius, which is 0.02 for the default wheel.
        /// </summary>
        private double _armLength = 0.08;
        private Inertia _wheel;
        /// <summary>
        /// Per-sample derivative of angle by travel from the last kinematic transform, with the
        /// sign for the crank's current branch already applied; TransformTorque inverts each entry
        /// to get travel per angle.
        /// </summary>
        private List<double> _ConversionFactor;
        private ToolTipElementCrank _toolTipButton;

        public Crank()
            : base()
        {

            Title = "Crank";
            _name = Title + (Number++).ToString();
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Crank.png", UriKind.RelativeOrAbsolute);


            // The default wheel is a hollow cylinder of radius 0.02. Subscribing here lets later
            // TotalInertia changes on it re-run UpdateElement.
            _wheel = new Inertia(InertiaForms.Cylinder, 0.0);
            _wheel.ExternalDiameter = 0.04;
            _wheel.InternalDiameter = 0.038;
            _wheel.PropertyChanged += InertiaChanged;
            _ConversionFactor = new List<double>();

            if (Resources.CrankKp != "") setFormulaeOfKp(Resources.Kp + " = " + Resources.CrankKp);

            _minStabilityratio = 25.0;
            _maxStabilityratio = 60.0;
        }

        //button
        public ToolTipElementCrank ToolTipElement
        {
            get
            {
                return _toolTipButton;
            }
            // The assigned value is ignored: every set stores a fresh ToolTipElementCrank, which
            // is how updateObjectToNewVersion refreshes the tooltip.
            set
            {
                _toolTipButton = (new ToolTipElementCrank());
            }
        }


        //label on canvas
        public override string Name
        {
            get
            {
                return _name;
            }
            // Raises the notification only on a real change.
            set
            {
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        #region Public Properties

        [Units(UnitsTypes.inertia, UnitsActions.complex)]
        public Inertia Wheel
        {
            get
            {
                return _wheel;
            }
            // The value must be non-null, because it is subscribed to. The old wheel's handler is
            // removed before the swap, so later changes to that wheel no longer update this crank.
            // ArmLength is then raised to the new radius if needed: for example, a wheel with
            // ExternalDiameter 0.2 lifts the default 0.08 arm to 0.1, which is why both
            // notifications are raised.
            set
            {
                _wheel.PropertyChanged -= InertiaChanged;
                _wheel = value;
                _wheel.PropertyChanged += InertiaChanged;
                if (_armLength < _wheel.ExternalDiameter / 2)
                {
                    _armLength = _wheel.ExternalDiameter / 2;
                }
                RaisePropertyChanged(() => Wheel);
                RaisePropertyChanged(() => ArmLength);
                UpdateElement();
            }
        }

        [Units(UnitsTypes.length, UnitsActions.simple)]
        public double ArmLength
        {
            get
            {
                return _armLength;
            }
            // Input below the wheel radius is replaced by the radius. With the default 0.04
            // diameter, setting 0.01 stores 0.02.
            set
            {
                if (_armLength != value)
                {
                    if (value < Wheel.ExternalDiameter / 2)
                    {

                        _armLength = Wheel.ExternalDiameter / 2;
                    }
                    else
                    {
                        _armLength = value;
                    }
                    RaisePropertyChanged(() => ArmLength);
                    UpdateElement();
                }
            }
        }

        public double TransmissionEfficiencyMotor
        {
            get
            {
                return _transmissionEfficiencyMotor;
            }
            // Percent, clamped to 0..100, so 120 stores 100. TransformTorque divides 100 by it for
            // samples where power is non-negative.
            set
            {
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

        public double TransmissionEfficiencyBrake
        {
            get
            {
                return _transmissionEfficiencyBrake;
            }
            // Percent, clamped to 0..100. TransformTorque multiplies by it over 100 for samples
            // with negative power.
            set
            {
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

        [Units(UnitsTypes.mass, UnitsActions.simple)]
        public double Mass
        {
            get
            {
                return _mass;
            }
            // Linear mass moved by the arm, clamped at 0. It scales linear acceleration and
            // friction in TransformTorque and is reflected to the shaft by TransformInertia.
            set
            {
                if (_mass != value)
                {
                    if (value < 0.0)
                    {
                        _mass = 0.0;
                    }
                    else
                    {
                        _mass = value;
                    }
                    RaisePropertyChanged(() => Mass);
                    UpdateElement();
                }
            }
        }

        public double FrictionCoefficient
        {
            get
            {
                return _frictionCoefficient;
            }
            // Clamped to 0..1. TransformTorque multiplies it by 9.8 and Mass to get a friction
            // force that is added in the direction of the linear speed, so the drive works against
            // it.
            set
            {
                if (_frictionCoefficient != value)
                {
                    if (value < 0.0)
                    {
                        _frictionCoefficient = 0.0;
                    }
                    else if (value > 1.0)
                    {
                        _frictionCoefficient = 1.0;
                    }
                    else
                    {
                        _frictionCoefficient = value;
                    }
                    RaisePropertyChanged(() => FrictionCoefficient);
                    UpdateElement();
                }
            }
        }


        #endregion

        #region Protected Mehtods

        /// <summary>
        /// Wheel inertia plus Mass reflected through TransformInertia; the result does not depend
        /// on the crank angle.
        /// </summary>
        protected override double CalculateMyInertia()
        {
            return Wheel.TotalInertia + TransformInertia(Mass);
        }

        /// <summary>
        /// Returns inertia times the square of travel per angle, evaluated at one angle A that
        /// depends only on d and r. This is the same ratio v that the angle-to-travel branch below
        /// computes per sample. For a mass m, this gives m·(dx/dβ)², the shaft inertia that stores
        /// the same kinetic energy.
        /// </summary>
        protected override double TransformInertia(double inertia)
        {

            //These values represent the antiderivative, to avoid making the integal in the inertia calculation. 
            double d = ArmLength;//Arm length
            double r = Wheel.ExternalDiameter / 2;//Wheel radius
            // quartic, rootTerm and quadratic are closed-form pieces for A, in terms of the arm d
            // and the wheel radius r. If the argument under a square root goes negative, the
            // result is NaN.
            double quartic = d * d * d * d + 15 * d * d * d * r - 15 * d * d * r * r - 45 * d * r * r * r + 45 *
                r * r * r * r;
            double rootTerm = Math.Sqrt(3 * d * d * d * d - 36 * d * d * d * r + 117 * d * d * r * r + 108 * d * r *
                r * r - 189 * r * r * r * r);
            double quadratic = 3 * d * d + 9 * d * r - 9 * r * r;

            double A = (Math.Sqrt(quartic * (-rootTerm + quadratic)) * d * Math.Sqrt(2)) / quartic;
            // Equals r·sinA + r²·sinA·cosA / sqrt(d² − r²·sin²A), the same expression as v in the
            // angle-to-travel branch, written here with r/d inside the root.
            double transform = r * Math.Sin(A) + (r * r / d) * Math.Sin(A) * Math.Cos(A) / Math.Sqrt
                (1 - ((r * r) / (d * d)) * Math.Sin(A) * Math.Sin(A));

            return inertia * transform * transform;
        }

        /// <summary>
        /// Converts Origin into Dest. Right_to_Left turns linear travel into crank angle, and any
        /// other direction turns angle into travel. It returns before touching Dest when no Profile
        /// element exists in the update direction. Otherwise, Dest's three lists and
        /// _ConversionFactor are rebuilt, with one conversion entry per Origin sample.
        /// </summary>
        protected override void TransformKinematicProfileWithDirection(DirectionType directionOfTheUpdate, ProfileType Origin, ProfileType Dest)
        {
            ElementsBase prof;
            if (directionOfTheUpdate == DirectionType.Right_to_Left)
            {
                prof = FindElementType(typeof(Profile), DirectionType.Right_to_Left);
                if (prof == null) return;
            }
            else
            {
                prof = FindElementType(typeof(Profile), DirectionType.Left_to_Right);
                if (prof == null) return;
            }

            double d = ArmLength;//Arm length
            double r = Wheel.ExternalDiameter / 2;//Wheel radius.

            /*
             * We need to convert everything from position domain to angle domain. 
             * */
            Dest.Position.Clear();
            Dest.Speed.Clear();
            Dest.Acceleration.Clear();
            // Recreated if null, so the Clear call and the Add calls below always have a list.
            if (_ConversionFactor == null) _ConversionFactor = new List<double>();
            _ConversionFactor.Clear();

            if (directionOfTheUpdate == DirectionType.Right_to_Left)
            {
                double epsilon;
                double maxPos, minPos;
                // First as the relaton between position and angle involves a sqrt we need to define a domain where
                //  the torque is defined and not-zero
                epsilon = 0.00000001;
                // With r = 0.02, the accepted travel runs from −1e-8 to 0.04 + 1e-8. The arccos
                // below only has real values inside 0..2r.
                maxPos = 2 * r + epsilon;
                minPos = -epsilon;
                // Any sample outside that range aborts the conversion. Dest receives copies of
                // Origin's lists, and _ConversionFactor receives a copy of the accelerations,
                // which leaves it one entry per sample. A warning with the valid range is shown
                // before returning.
                if (Origin.Position.Where(x => x < minPos || x > maxPos).Count() != 0)
                {
                    Dest.Position = Origin.Position.ToList();
                    Dest.Speed = Origin.Speed.ToList();
                    Dest.Acceleration = Origin.Acceleration.ToList();
                    _ConversionFactor = Origin.Acceleration.ToList();

                    //show msgbox OK
                    var maxRange = String.Format("0.0 < x <= {0} [m].", maxPos);

                    var messageErrorCrank = Resources.Error_Crank + " \r\n" + maxRange;

                    // WPF MessageBox does not support Custom OK button text, use WindowsForms MessageBox instead.
                    Dispatcher dis = Dispatcher.CurrentDispatcher;
                    // The custom OK caption is registered only around the modal Show call and
                    // unregistered once it returns.
                    System.Windows.Forms.MessageBoxManager.OK = Resources.PE_OK;
                    System.Windows.Forms.MessageBoxManager.Register();
                    System.Windows.Forms.MessageBox.Show(messageErrorCrank, Resources.Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    System.Windows.Forms.MessageBoxManager.Unregister();

                    return;
                }

                // Branch state for the angle. a_0 holds the whole turns already added. d_quatb is
                // +1 for angles π − arccos (0..π) and −1 for π + arccos (π..2π). oldD_a is the
                // last speed seen while moving, and countAntes counts consecutive samples with
                // near-zero speed or acceleration. t = r/10 sets how close to an end of travel a
                // reversal must happen to count.
                double a;
                double a_0 = 0.0;
                double d_a = 0.0;
                double d_p = 1.0;
                double t = r / 10;
                int countAntes = 0;

                // Variables
                double oldD_a = 0.0;
                double d_quatb = 1.0;
                // Speeds below 1e-5 count as standstill near the ends of travel.
                double standstillSpeed = epsilon * 1000;
                double d2a = 0.0;
                int i;

                // Transformation
                for (i = 0; i < Origin.Position.Count; i++)
                {

                    // Travel is clamped to 0..2r first, so samples inside the epsilon margin map
                    // exactly onto the ends.
                    a = Origin.Position[i];//deslocamento
                    a = (a < 0.0) ? 0.0 : a;
                    a = (a > 2 * r) ? 2 * r : a;

                    // Análise equivalente a que das outras funções, onsidera-se que o eixo-X posição começa desde o centro
                    // do disco. Como a referência para X é o início do ARM, no início a referência deve ser o raio da manivela
                    a = a - d - r;

                    d_p = Origin.Speed[i];

                    // After the shift, travel 0 gives a = −(d + r) and an arccos argument of −1,
                    // so the angle is π − π = 0; travel 2r gives a = r − d and an argument of 1,
                    // so the angle is π. For example, with r = 0.02 and d = 0.08, travel 0.02
                    // gives a = −0.08, an argument of −0.125 and an angle of π − 1.696 ≈ 1.445
                    // rad. The angle-to-travel branch maps 1.445 back to 0.02.
                    double raizquad = a * a + r * r - d * d;
                    double arccosx = Math.Acos(0.5 * raizquad / (r * a));

                    // Para cálculos em que em que a posição deixa de ser 0, quando a ter contribuições de 2PI, deve ser somada uma volta completa, 2PI !!!!
                    if (((oldD_a < -epsilon && d_p > epsilon) || ((oldD_a > epsilon && d_p < -epsilon))) && Origin.Position[i] < minPos + epsilon + t && d_quatb == -1)
                    {
                        // A direction reversal within t of travel 0 while on the π..2π branch
                        // completes a turn. Adding 2π and returning to the 0..π branch gives 2π +
                        // π − π = 2π at travel 0, so the angle keeps rising instead of dropping
                        // back to 0.
                        a_0 += 2 * Math.PI;
                        d_quatb = -d_quatb;
                    }
                    // Para pontos de cálculos onde a posição deixa de ser 0 PI, quando tem contribuições de -2PI !!!! e a posição está entre 0 e a posição inicial.
                    // Deve ser subtraido uma volta completa, 2PI!!.
                    if (((((oldD_a < -epsilon) && (d_p > epsilon)) || (oldD_a > epsilon) && (d_p < -epsilon))) && (Origin.Position[i] > maxPos - t))
                    {
                        // A reversal within t of the top end, travel 2r, switches between the two
                        // branches. At that end both branches give π, so the angle stays
                        // continuous.
                        d_quatb = -d_quatb;
                    }


                    // Proteção para velocidades 0
                    // Proteção para posições inferiores a 0, que são manipuladas a 0
                    if (Math.Abs(d_p) > epsilon && Math.Abs(Origin.Acceleration[i]) > epsilon)
                    {
                        // oldD_a only follows speeds taken while both speed and acceleration
                        // exceed epsilon. After more than three consecutive samples that fail this
                        // test, it is reset to 0, and no reversal is detected until motion
                        // resumes.
                        oldD_a = d_p;
                        countAntes = 0;
                    }
                    else countAntes += 1;
                    if (countAntes > 3)
                    {
                        oldD_a = 0;
                    }


                    // Declaração das double de processamento para o fator de convertion
                    //A==beta; d==radiusA2; a==xx;  d_quatb==sinal; r==radiusQuad

                    double derivRaizQuad = -2.0 * ((1 / r) - 0.5 * raizquad / (r * a * a));
                    // derivRaizQuad / sqrt is the derivative of arccos(raizquad / (2·r·a)) by a,
                    // that is, angle per travel before the branch sign is applied. Near either end
                    // of travel the square root tends to 0, and the ratio grows without bound.
                    double sqrt = Math.Sqrt(4.0 - (raizquad) * (raizquad) / (r * r * a * a));

                    // Within 2·epsilon of either end, the ratio is not used directly. At
                    // standstill, speed and factor become 0 only when a neighbouring sample is
                    // also stopped; otherwise both keep the previous sample's values. While
                    // moving, a new factor is taken only if its magnitude is below 100 times the
                    // previous one, so a previous d_a of 0 stays 0.
                    if (Origin.Position[i] < minPos + 2 * epsilon || Origin.Position[i] > maxPos - 2 * epsilon)
                    {
                        if (Math.Abs(d_p) < standstillSpeed)
                        {
                            if (i > 0 && Math.Abs(Origin.Speed[i - 1]) < standstillSpeed)
                            {
                                d2a = 0.0; d_a = 0.0;
                            }
                            else if (i < Origin.Speed.Count - 1 && Math.Abs(Origin.Speed[i + 1]) < standstillSpeed)
                            {
                                d2a = 0.0; d_a = 0.0;
                            }
                        }
                        else
                        {
                            double factor = derivRaizQuad / sqrt;
                            if (Math.Abs(factor) < Math.Abs(d_a * 100)) d_a = factor;
                            d2a = d_a * d_p;
                        }

                    }
                    else
                    {
                        d_a = derivRaizQuad / sqrt;
                        d2a = (derivRaizQuad / sqrt) * d_p;
                    }

                    // The branch sets both the angle and the sign. On 0..π the angle is π minus
                    // the arccos, so its derivative and speed are the negated d_a and d2a.
                    if (d_quatb < 0)
                    {
                        arccosx = a_0 + (Math.PI + arccosx);
                        Dest.Speed.Add(d2a);
                        _ConversionFactor.Add(d_a);
                    }
                    else
                    {
                        arccosx = a_0 + (Math.PI - arccosx);
                        Dest.Speed.Add(-d2a);
                        _ConversionFactor.Add(-d_a);
                    }

                    Dest.Position.Add(arccosx);
                }

                double aceleracao = 0.0;

                for (i = 0; i < Origin.Position.Count - 1; i++)
                {
                    // Alarga-se o intevvalo de zero (epsilon), para aceitar algumas dessas soluções erradas, agora para atravessarem o zero
                    // A speed that enters or leaves the near-zero band gives zero acceleration
                    // instead of a jump.
                    if ((Math.Abs(Dest.Speed[i + 1]) < epsilon && Math.Abs(Dest.Speed[i]) > epsilon) ||
                       (Math.Abs(Dest.Speed[i]) < epsilon && Math.Abs(Dest.Speed[i + 1]) > epsilon))
                    {
                        aceleracao = 0;
                    }
                    else
                    {
                        // Forward difference over Origin.Time; entry i describes the step from
                        // sample i to sample i + 1.
                        aceleracao = (Dest.Speed[i + 1] - Dest.Speed[i]) / (Origin.Time[i + 1] - Origin.Time[i]);
                    }

                    Dest.Acceleration.Add(aceleracao);
                }

                // The loop leaves Count − 1 values. Adding the last one twice gives Count + 1, and
                // for a single sample this adds two zeros.
                if (Origin.Position.Count > 0) // Adiciono mais 2 momentos para ficar igual ao eixo.tabela
                {
                    Dest.Acceleration.Add(aceleracao);
                    Dest.Acceleration.Add(aceleracao);
                }
            }

            else
            {
                // Angle to travel: x runs from 2r at angle 0 to 0 at π, so 2r − x matches the
                // other branch's mapping. v is travel per angle, so linear speed is v times
                // angular speed, and _ConversionFactor stores 1/v. At angle 0 or π, v is zero or
                // nearly so. The stored factor is then infinite or huge, and TransformTorque's
                // inversion brings it back to about 0, which gives no load torque at those dead
                // centres.
                for (int i = 0; i < Origin.Position.Count; i++)
                {
                    double betta = Origin.Position[i];//Valores para as posições
                    double vBetta = Origin.Speed[i];

                    double x = r * Math.Cos(betta) + Math.Sqrt(d * d - r * r * Math.Sin(betta) * Math.Sin(betta)) - d + r;
                    Dest.Position.Add(2 * r - x);

                    double v = -(-r * Math.Sin(betta) - r * r * Math.Sin(betta) * Math.Cos(betta) / Math.Sqrt(d * d - r * r * Math.Sin(betta) * Math.Sin(betta)));
                    _ConversionFactor.Add(1.0 / v);
                    Dest.Speed.Add(v * vBetta);

                    double a = -Math.Sin(betta) * Math.Sin(betta) * Math.Sin(betta) * Math.Sin(betta) * r * r * r;
                    a += r * d * d * Math.Sin(betta) * Math.Sin(betta);
                    double radicand = d * d - r * r * Math.Sin(betta) * Math.Sin(betta);
                    a -= Math.Cos(betta) * (r * d * d * Math.Cos(betta) + radicand * Math.Sqrt(radicand));

                    double radicandPow3_2 = radicand * Math.Sqrt(radicand);

                    // The centripetal term, the travel's second derivative by the angle
                    // (-a / radicandPow3_2 * r) times the angular speed squared, plus the tangential
                    // term, v times the angular acceleration.
                    Dest.Acceleration.Add(-a / radicandPow3_2 * vBetta * vBetta * r + v * Origin.Acceleration[i]);

                }
            }
        }

        /// <summary>
        /// For each sample, _ConversionFactor[i] is inverted into travel per angle, with entries
        /// below epsilon giving 0. The linear force (Mass times linear acceleration, plus the input
        /// torque and friction) is scaled by that factor. The wheel's inertia times angular
        /// acceleration and _externalTorque are added, and then efficiency is applied. For example,
        /// at 80 % efficiency, 10 becomes 12.5 with non-negative power and 8 with negative power.
        /// _ConversionFactor needs at least InProfile.Time.Count entries.
        /// </summary>
        protected override void TransformTorque()
        {

            double torque, power;
            // For safety reasons
            double brakeTransmission = _transmissionEfficiencyBrake / 100.0;
            double motorTransmission = 100.0 / _transmissionEfficiencyMotor;
            double transmission;

            /*
             * Crank transform because of zero speed
             */
            double epsilon = 0.00000001; //A very small number 
            int i;

            for (i = 0; i < InProfile.Time.Count; i++)
            {
                double convertionFactor;
                if (Math.Abs(_ConversionFactor.ElementAt(i)) < epsilon) convertionFactor = 0;
                else convertionFactor = 1.0 / _ConversionFactor.ElementAt(i);

                // Friction is the coefficient times 9.8 times Mass. It follows the sign of the
                // input profile's speed and is left out within epsilon of zero speed.
                double frictionTorque = _frictionCoefficient * 9.8 * Mass;
                double loadTorque = InProfile.Torque[i];
                if (InProfile.Speed[i] > epsilon) loadTorque += frictionTorque;
                else if (InProfile.Speed[i] < -epsilon) loadTorque -= frictionTorque;

                torque = (Mass * InProfile.Acceleration[i] + loadTorque) * convertionFactor
                    + Wheel.TotalInertia * OutProfile.Acceleration[i] + _externalTorque;

                power = torque * OutProfile.Speed[i];
                transmission = power >= 0 ? motorTransmission : brakeTransmission;
                OutProfile.Torque.Add(torque * transmission);

                OutProfile.Power.Add(power * transmission);
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Only a TotalInertia change triggers an update. ArmLength is not re-clamped when the
        /// wheel's diameter changes in place; only the Wheel setter does that.
        /// </summary>
        public void InertiaChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TotalInertia")
            {
                UpdateElement();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// newObject must be a Crank; otherwise the cast yields null and reading its tooltip
        /// throws. Because the setter ignores its value, the assignment simply creates a fresh
        /// tooltip.
        /// </summary>
        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            base.updateObjectToNewVersion(newObject);
            this.ToolTipElement = (newObject as Crank).ToolTipElement;
        }
        #endregion
    }


}
