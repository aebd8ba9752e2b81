/*
 * Models a pinion-and-rack drive in which the pinion itself travels, so the mass the motor must
 * push includes the pinion, the motor and the linear elements after it. The constructor wraps a
 * default cylinder in a ProxyInertia and listens to the wrapped inertia, so edits to it, like
 * every clamped setter here, end in UpdateElement. During an update, TransformTorque turns the
 * input acceleration profile into output torque and power, using calculateMassOfAxis to gather the
 * moving mass by walking the element chain both ways.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// Classe que representa o elemento PinionRackMovingPinion.
    /// </summary>
    [Serializable()]
    [Export(typeof(CommonElementBase))]
    public class PinionRackMovingPinion : RotationalLinearElement
    {
        private const double _pinionMassDefault = 1;
        private const double _frictionCoefficientDefault = 0.1;

        /// <summary>
        /// Shared by every instance and incremented on each construction, so default names run
        /// Title plus 0, then Title plus 1, and so on.
        /// </summary>
        private static long Number;
        private ToolTipElementPinionRackMovingPinion _toolTipButton;

        protected ProxyInertia _pinionInertia;
        private double _pinionMass;

        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public PinionRackMovingPinion()
        {
            Title = "Pinion_Rack_with_Moving_Pinion";
            _name = Title + Number++;

            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/PinionRackMovinPinion.png",
                               UriKind.RelativeOrAbsolute);


            // The pinion defaults to a 0.04 diameter cylinder with IsDirectMass set; the change
            // handler is attached to the wrapped inertia, not to the proxy, and the PinionInertia
            // setter keeps it that way.
            _pinionInertia = new ProxyInertia(new Inertia(InertiaForms.Cylinder,0) { ExternalDiameter = 0.04, IsDirectMass = true });
            _pinionInertia.associatedInertia.PropertyChanged += new PropertyChangedEventHandler(InertiaChanged);

            _pinionMass = _pinionMassDefault;

            ad = _pinionMass;
            _frictionCoefficient = _frictionCoefficientDefault;
            // The Kp formula label is set only when the resource string holds text.
            if (Properties.AxisElements.PinionAndRackKp != "")
                setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.PinionAndRackKp);

            setFormulaeOfJ(_pinionInertia.associatedInertia.Form);
            _toolTipButton = new ToolTipElementPinionRackMovingPinion();
            _minStabilityratio = 25;
            _maxStabilityratio = 60;
        }

        /// <summary>
        /// O ToolTip Element padrão.
        /// Todas as classes associadas forneceram o mesmo ToolTip Element.
        /// </summary>
        public ToolTipElementPinionRackMovingPinion ToolTipElement
        {
            get { return _toolTipButton; }
        }

        /// <summary>
        /// Nome do elemento.
        /// </summary>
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
        /// Inércia do pinion, neste caso o pinion tem peso que o motor tem que acelerar nao é como os outros exemplos em que o peso anda todo junto
        /// </summary>
        [Units(UnitsTypes.Momentum_of_inertia, UnitsActions.Modify)]
        public ProxyInertia PinionInertia
        {
            get { return _pinionInertia; ; }
            set
            {
                // The handler moves from the old wrapped inertia to the new one before the swap is
                // published, so only the current pinion can trigger updates; value must not be
                // null because it is dereferenced at once.
                _pinionInertia.associatedInertia.PropertyChanged -= InertiaChanged;
                _pinionInertia = value;
                _pinionInertia.associatedInertia.PropertyChanged += InertiaChanged;
                setFormulaeOfJ(_pinionInertia.associatedInertia.Form);
                RaisePropertyChanged(() => PinionInertia);
                UpdateElement(DirectionType.Unknown);
            }
        }

        /// <summary>
        /// Eficiência da transmissão para aceleração.
        /// </summary>
        public double TransmissionEfficiencyMotor
        {
            get { return _transmissionEfficiencyMotor; }
            set
            {
                // Acts only on a real change and clamps to 0..100, so 120 is stored as 100 and -5
                // as 0; the brake setter below follows the same rule.
                if (_transmissionEfficiencyMotor != value)
                {
                    if (value < 0) { _transmissionEfficiencyMotor = 0; }
                    else if (value > 100) { _transmissionEfficiencyMotor = 100; }
                    else { _transmissionEfficiencyMotor = value; }
                    RaisePropertyChanged(() => TransmissionEfficiencyMotor);
                    UpdateElement(DirectionType.Unknown);
                }
            }
        }

        /// <summary>
        /// Eficiência da transmissão para desaceleração.
        /// </summary>
        public double TransmissionEfficiencyBrake
        {
            get { return _transmissionEfficiencyBrake; }
            set
            {
                if (_transmissionEfficiencyBrake != value)
                {
                    if (value < 0) { _transmissionEfficiencyBrake = 0; }
                    else if (value > 100) { _transmissionEfficiencyBrake = 100; }
                    else { _transmissionEfficiencyBrake = value; }
                    RaisePropertyChanged(() => TransmissionEfficiencyBrake);
                    UpdateElement(DirectionType.Unknown);
                }
            }
        }

        /// <summary>
        /// Coeficiente de fricção.
        /// </summary>
        public double FrictionCoefficient
        {
            get { return _frictionCoefficient; }
            set
            {
                if (_frictionCoefficient != value)
                {
                    // Clamped to 0..1 before the update runs.
                    if (value < 0) { _frictionCoefficient = 0; }
                    else if (value > 1) { _frictionCoefficient = 1; }
                    else { _frictionCoefficient = value; }
                    RaisePropertyChanged(() => FrictionCoefficient);
                    UpdateElement(DirectionType.Unknown);
                }
            }
        }

        /// <summary>
        /// Inclinação.
        /// </summary>
        public double Inclination
        {
            get { return _inclination; }
            set
            {
                if (_inclination != value)
                {
                    // Clamped to -90..90, so 100 is stored as 90.
                    if (value < -90) { _inclination = -90; }
                    else if (value > 90) { _inclination = 90; }
                    else { _inclination = value; }

                    RaisePropertyChanged(() => Inclination);
                    UpdateElement(DirectionType.Unknown);
                }
            }

        }


        /// <summary>
        /// Calcula a inércia que o elemento em questão introduziu no sistema (sem transmissão).
        /// </summary>
        /// <returns>Inércia.</returns>
        protected override double CalculateMyInertia()
        {
            // The pinion mass is referred to its own axis as m·D²/4, which is m·r²: with 1 kg and
            // D = 0.04 this gives 1 × 0.0016 / 4 = 0.0004, added to the proxy's TotalInertia.
            double Jpinion = PinionInertia.associatedInertia.Mass * PinionInertia.ExternalDiameter * PinionInertia.ExternalDiameter / 4;
            return (PinionInertia.TotalInertia + Jpinion);
        }

        /// <summary>
        /// Transforma uma determinada inércia ligada a esse elemento numa inércia linear.
        /// </summary>
        /// <param name="inertia">Inércia (kg.m2).</param>
        /// <returns>Inércia linearizada (kg).</returns>
        protected override double TransformInertia(double inertia)
        {
            // Scales by r², the square of half the pinion diameter: for D = 0.04 the factor is
            // 0.0004.
            return inertia * (PinionInertia.ExternalDiameter * PinionInertia.ExternalDiameter) / 4;
        }

        /// <summary>
        /// Transforma a posição no sistema de stroke para a posição linear do exemplo.
        /// </summary>
        /// <param name="directionOfTheUpdate">Direção da atualização.</param>
        /// <returns>Fator de conversão da posição.</returns>
        protected override double TransformPosition(DirectionType directionOfTheUpdate)
        {
            // Left_to_Right gives the radius (0.02 for D = 0.04); every other direction, Unknown
            // included, gives its reciprocal 2/D (50).
            if (directionOfTheUpdate == DirectionType.Left_to_Right)
                return PinionInertia.ExternalDiameter / 2;
            else
                return 2 / PinionInertia.ExternalDiameter;
        }

        /// <summary>
        /// For each input sample, the moving mass times the input acceleration gives a force, which
        /// times the pinion radius gives a torque. The output acceleration times the pinion
        /// TotalInertia and the term ac are added to it. Power is that torque times the output
        /// speed. Both are appended to OutProfile, so OutProfile.Acceleration and Speed need at
        /// least as many entries as InProfile.Time.
        /// </summary>
        protected override void TransformTorque()
        {
            double torque, power;

            // Braking scales by efficiency/100, while driving divides by it: 95 gives 0.95 for
            // braking and about 1.0526 for driving; a motor efficiency of 0 makes TE positive
            // infinity under double division.
            double InvTE = _transmissionEfficiencyBrake / 100;
            double TE = 100 / _transmissionEfficiencyMotor;
            double F;

            double pinionRadius = PinionInertia.ExternalDiameter / 2;
            double Facc, Fpinion, acc, pinionInertia;

            // Computed once before the loop, since the chain walk does not depend on the sample.
            double massCarga = calculateMassOfAxis();
            for (int i = 0; i < InProfile.Time.Count; i++)
            {
                // Cálculos auxiliares
                Facc = massCarga * InProfile.Acceleration[i];
                Fpinion = Facc * pinionRadius;
                acc = OutProfile.Acceleration[i];
                pinionInertia = PinionInertia.TotalInertia;
                // Equações
                torque = Fpinion + acc * pinionInertia + ac;
                power = torque * OutProfile.Speed[i];
                // Zero power counts as driving and takes the motor factor.
                F = (power >= 0 ? TE : InvTE);
                OutProfile.Torque.Add(torque * F);
                OutProfile.Power.Add(power * F);

            }
        }

        /// <summary>
        /// Sums the pinion's own mass, any Motor masses found walking back along the first previous
        /// element only, and the CalculatedMass of each element after this one up to the first
        /// Profile. Example: pinion 1 kg, motor 2 kg, one linear element of 3 kg before the Profile
        /// gives 6 kg.
        /// </summary>
        private double calculateMassOfAxis()
        {

            double workpieceMass = 0;
            double motorMass = 0;

            ElementsBase el = this;

            while (el.NextElement != null)
            {
                if (el.NextElement is Profile)
                {
                    break;
                }
                // Every element between this one and the Profile must be a LinearLinearElement;
                // the as-cast yields null for any other type and the property read then throws.
                workpieceMass += (el.NextElement as LinearLinearElement).CalculatedMass;

                el = el.NextElement;
            }

            el = this;

            // Only PreviousElement.First() is followed, so other branches feeding this element add
            // no mass.
            while (el.PreviousElement.Count > 0)
            {
                if (el.PreviousElement.First() is Motor)
                    motorMass += (el.PreviousElement.First() as Motor).Mass;

                el = el.PreviousElement.First();
            }

            return  PinionInertia.associatedInertia.Mass + motorMass + workpieceMass;
        }
        /// <summary>
        /// Handler do evento PropertyChanged da inércia.
        /// </summary>
        /// <param name="sender">Objeto que fez a chamada.</param>
        /// <param name="e">Argumentos do evento.</param>
        public void InertiaChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property notifications from the inertia are ignored; only a TotalInertia
            // change recomputes the element.
            if (e.PropertyName == "TotalInertia")
                UpdateElement(DirectionType.Unknown);
        }

        /// <summary>
        /// Atualiza o objecto com uma nova versão.
        /// </summary>
        /// <param name="newObject">Nova versão.</param>
        public override void updateObjectToNewVersion(ElementsBase newObject)
        {            
            base.updateObjectToNewVersion(newObject);
            // The tooltip is rebuilt here rather than taken from newObject.
            _toolTipButton = new ToolTipElementPinionRackMovingPinion();            
        }
    }

}
