using System;
using System.Linq.Expressions;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// Classe que representa o elemento PinionRack.
    /// </summary>
    [Serializable()]
    [Export(typeof(CommonElementBase))]
    public class PinionRack : RotationalLinearElement
    {
        /// <summary>
        /// The rack mass defaults to 1 and the friction coefficient to 0.1.
        /// </summary>
        private const double _rackMassDefault = 1;
        private const double _frictionCoefficientDefault = 0.1;

        /// <summary>
        /// This is a static counter used only for unique default names, e.g. "Pinion_Rack0".
        /// </summary>
        private static long Number;
        private ToolTipElementPinionRack _toolTipButton;

        protected Inertia _pinionInertia;
        private double _rackMass;

        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public PinionRack()
        {
            Title = "Pinion_Rack";
            _name = Title + Number++;

            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/PinionRack.png",
                               UriKind.RelativeOrAbsolute);


            // The pinion starts as a cylinder with an external diameter of 0.04.
            _pinionInertia = new Inertia(InertiaForms.Cylinder, 0){ExternalDiameter = 0.04};
            _pinionInertia.PropertyChanged += new PropertyChangedEventHandler(InertiaChanged);
            
            _rackMass = _rackMassDefault;
            
            // The rack mass is passed on as ad and kept in step by RackMass.
            ad = _rackMass;
            _frictionCoefficient = _frictionCoefficientDefault;
            // The Kp formula is set only when the resource text is not empty.
            if (Properties.AxisElements.PinionAndRackKp != "")
                setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.PinionAndRackKp);

            setFormulaeOfJ(_pinionInertia.Form);
            _toolTipButton = new ToolTipElementPinionRack();
            // The PinionRack uses stability-ratio bounds of 40 to 80.
            _minStabilityratio = 40;
            _maxStabilityratio = 80;
        }

        /// <summary>
        /// O ToolTip Element padrão.
        /// Todas as classes associadas forneceram o mesmo ToolTip Element.
        /// </summary>
        public ToolTipElementPinionRack ToolTipElement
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
                // Assigning an unchanged name raises no notification.
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        /// <summary>
        /// Inércia do pinion.
        /// </summary>
        [Units(UnitsTypes.Momentum_of_inertia, UnitsActions.Modify)]
        public Inertia PinionInertia
        {
            get { return _pinionInertia; }
            set
            {
                // Replacing the pinion refreshes its formula label and recalculates the element.
                _pinionInertia.PropertyChanged -= InertiaChanged;
                _pinionInertia = value;
                _pinionInertia.PropertyChanged += InertiaChanged;
                setFormulaeOfJ(_pinionInertia.Form);
                RaisePropertyChanged(() => PinionInertia);
                UpdateElement(DirectionType.Unknown);
            }
        }

        /// <summary>
        /// Massa da rack.
        /// </summary>
        [Units(UnitsTypes.Mass, UnitsActions.DontConvert)]
        public double RackMass
        {
            get{return _rackMass;}
            set
            {
                if (_rackMass != value)
                {
                    // A negative rack mass is stored as 0.
                    if (value < 0) { _rackMass = 0; }
                    else { _rackMass = value; }

                    // ad must follow every rack mass change.
                    ad = _rackMass;

                    RaisePropertyChanged(() => RackMass);
                    UpdateElement(DirectionType.Unknown);
                }
            }
        }

        /// <summary>
        /// Eficiência da transmissão para aceleração.
        /// </summary>
        public double TransmissionEfficiencyMotor
        {
            get{return _transmissionEfficiencyMotor;}
            set
            {
                if (_transmissionEfficiencyMotor != value)
                {
                    // The efficiency is a percentage clamped to 0..100.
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
                    // The braking efficiency is a percentage clamped to 0..100.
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
                    // The friction coefficient is clamped to 0..1.
                    if (value < 0) {_frictionCoefficient = 0; }
                    else if (value > 1) {_frictionCoefficient = 1; }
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
                    // The inclination is clamped to -90..90.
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
            // The rack mass is reflected onto the pinion as m * D^2 / 4. Example: 1 at D = 0.04
            // gives 0.0004, added to the pinion's own inertia.
            double Jrack = _rackMass * PinionInertia.ExternalDiameter * PinionInertia.ExternalDiameter / 4;
            return (PinionInertia.TotalInertia + Jrack);
        }

        /// <summary>
        /// Transforma uma determinada inércia ligada a esse elemento numa inércia linear.
        /// </summary>
        /// <param name="inertia">Inércia (kg.m2).</param>
        /// <returns>Inércia linearizada (kg).</returns>
        protected override double TransformInertia(double inertia)
        {
            // This multiplies by the pinion radius squared; D = 0.04 gives a factor of 0.0004.
            return inertia * (PinionInertia.ExternalDiameter * PinionInertia.ExternalDiameter) / 4;
        }

        /// <summary>
        /// Transforma a posição no sistema de stroke para a posição linear do exemplo.
        /// </summary>
        /// <param name="directionOfTheUpdate">Direção da atualização.</param>
        /// <returns>Fator de conversão da posição.</returns>
        protected override double TransformPosition(DirectionType directionOfTheUpdate)
        {
            // Left_to_Right returns the pinion radius; the other directions return 2/D. Example
            // with D = 0.04: 0.02 or 50. A diameter of 0 gives infinity.
            if (directionOfTheUpdate == DirectionType.Left_to_Right)
                return PinionInertia.ExternalDiameter / 2;
            else
                return 2 / PinionInertia.ExternalDiameter;
        }

        /// <summary>
        /// Handler do evento PropertyChanged da inércia.
        /// </summary>
        /// <param name="sender">Objeto que fez a chamada.</param>
        /// <param name="e">Argumentos do evento.</param>
        public void InertiaChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only TotalInertia changes trigger a recalculation.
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
            // A fresh tooltip object is built instead of being taken from newObject.
            _toolTipButton = new ToolTipElementPinionRack();            
        }
    }

    /// <summary>
    /// Pinion especializado em ser usado na PropertyGrid Lite.
    /// </summary>
    [Serializable()]
    public class LitePinionRack : PinionRack
    {
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public LitePinionRack() : base()
        { 

        }

        /// <summary>
        /// O ToolTip Element padrão.
        /// Todas as classes associadas forneceram o mesmo ToolTip Element.
        /// </summary>
        public ToolTipElementPinionRack ToolTipElement
        {
            // This needs _parent to be a PinionRack.
            get { return (_parent as PinionRack).ToolTipElement; }
        }

        /// <summary>
        /// Nome do elemento.
        /// </summary>
        public override string Name
        {
            get { return _parent.Name; }
            set
            {
                _parent.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }


        /// <summary>
        /// Inércia do pinion.
        /// </summary>
        [Units(UnitsTypes.Momentum_of_inertia, UnitsActions.Modify)]
        public Inertia PinionInertia
        {
            get { return (_parent as PinionRack).PinionInertia; }
            set 
            {
                (_parent as PinionRack).PinionInertia = value;
                RaisePropertyChanged(() => PinionInertia);
            }
        }

        /// <summary>
        /// Massa da rack.
        /// </summary>
        [Units(UnitsTypes.Mass, UnitsActions.DontConvert)]
        public double RackMass
        {
            get { return (_parent as PinionRack).RackMass; }
            set
            {
                (_parent as PinionRack).RackMass = value;
                RaisePropertyChanged(() => RackMass);
            }
        }

        /// <summary>
        /// Coeficiente de fricção.
        /// </summary>
        public double FrictionCoefficient
        {
            get { return (_parent as PinionRack).FrictionCoefficient; }
            set 
            {
                (_parent as PinionRack).FrictionCoefficient = value;
                RaisePropertyChanged(() => FrictionCoefficient);
            }
        }

        /// <summary>
        /// Cria um decorator para o elemento em questão.
        /// </summary>
        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            // The base call comes first. The Lite grid fixes both efficiencies at 95 rather than
            // exposing them.
            base.createDecoratorForLitePropertyGrid(parent);
            (_parent as PinionRack).TransmissionEfficiencyBrake = 95;
            (_parent as PinionRack).TransmissionEfficiencyMotor = 95;
            // This copies the parent's inclination so the decorator starts from it.
            Inclination = (_parent as PinionRack).Inclination; 
        }
    }

}
