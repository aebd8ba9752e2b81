using System;
using System.Linq.Expressions;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// Classe que representa o elemento Suspension.
    /// </summary>
    [Serializable()]
    [Export(typeof(CommonElementBase))]
    public class Suspension : RotationalLinearElement
    {
        /// <summary>
        /// Workpiece and balancer both default to 1, so the mass difference and the unbalanced
        /// torque start at zero.
        /// </summary>
        private const double _workpieceMassDefault = 1;
        private const double _balancerMassDefault = 1;

        /// <summary>
        /// This is a static counter shared by all Suspension instances in the process, used only to
        /// make default names unique, e.g. "Suspension0", "Suspension1".
        /// </summary>
        private static long Number;
        private ToolTipElementSuspension _toolTipButton;

        protected Inertia _driveRollerInertia;
        protected Inertia _slaveRollerInertia;
        private double _workpieceMass;
        private double _balancerMass;

        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public Suspension()
        {
            Title = "Suspension";
            _name = Title + Number++;

            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Suspension.png",
                               UriKind.RelativeOrAbsolute);


            // Both rollers start as cylinders with an external diameter of 0.1.
            _driveRollerInertia = new Inertia(InertiaForms.Cylinder,0){ExternalDiameter = 0.1};
            _slaveRollerInertia = new Inertia(InertiaForms.Cylinder,0){ExternalDiameter = 0.1};
            // Both rollers report to InertiaChanged, so a change on either one triggers a
            // recalculation.
            _driveRollerInertia.PropertyChanged += new PropertyChangedEventHandler(InertiaChanged);
            _slaveRollerInertia.PropertyChanged += new PropertyChangedEventHandler(InertiaChanged);

            _workpieceMass = _workpieceMassDefault;
            _balancerMass = _balancerMassDefault;
            // The unbalanced torque is (workpiece - balancer) * g * D/2. With the defaults, (1 -
            // 1) * 9.81 * 0.05 = 0.
            ac = (_workpieceMass - _balancerMass)*9.81*_driveRollerInertia.ExternalDiameter*0.5;

            // The Kp formula is set only when the resource text is not empty.
            if (Properties.AxisElements.SuspensionKp != "")
                setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.SuspensionKp);

            // The formula labels follow the shape chosen for each roller.
            setFormulaeOfJ(_driveRollerInertia.Form);
            setFormulaeOfJSecundary(_slaveRollerInertia.Form);
            _toolTipButton = new ToolTipElementSuspension();
            // The Suspension uses stability-ratio bounds of 30 to 60.
            _minStabilityratio = 30;
            _maxStabilityratio = 60;
        }

        /// <summary>
        /// O ToolTip Element padrão.
        /// Todas as classes associadas forneceram o mesmo ToolTip Element.
        /// </summary>
        public ToolTipElementSuspension ToolTipElement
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
        /// Inércia da driveRoller .
        /// </summary>
        [Units(UnitsTypes.Momentum_of_inertia, UnitsActions.Modify)]
        public Inertia DriveRollerInertia
        {
            get { return _driveRollerInertia; }
            set
            {
                // Replacing the drive roller also refreshes its formula label, the imbalance torque
                // at its radius and the element.
                _driveRollerInertia.PropertyChanged -= InertiaChanged;
                _driveRollerInertia = value;
                _driveRollerInertia.PropertyChanged += InertiaChanged;
                ac = (_workpieceMass - _balancerMass)*9.81*_driveRollerInertia.ExternalDiameter*0.5;
                setFormulaeOfJ(_driveRollerInertia.Form);
                RaisePropertyChanged(() => DriveRollerInertia);
                UpdateElement(DirectionType.Unknown);
            }
        }

        /// <summary>
        /// Inércia da SlaveRoller .
        /// </summary>
        [Units(UnitsTypes.Momentum_of_inertia, UnitsActions.Modify)]
        public Inertia SlaveRollerInertia
        {
            get { return _slaveRollerInertia; }
            set
            {
                // Replacing the slave roller also refreshes its secondary formula label and
                // recalculates the element.
                _slaveRollerInertia.PropertyChanged -= InertiaChanged;
                _slaveRollerInertia = value;
                _slaveRollerInertia.PropertyChanged += InertiaChanged;
                setFormulaeOfJSecundary(_slaveRollerInertia.Form);
                RaisePropertyChanged(() => SlaveRollerInertia);
                UpdateElement(DirectionType.Unknown);
            }
        }


        /// <summary>
        /// Massa do workpiece.
        /// </summary>
        [Units(UnitsTypes.Mass, UnitsActions.DontConvert)]
        public double WorkpieceMass
        {
            get{return _workpieceMass;}
            set
            {
                if (_workpieceMass != value)
                {
                    // A negative mass is stored as 0.
                    if (value < 0) { _workpieceMass = 0; }
                    else { _workpieceMass = value; }

                    // The gravity torque of the mass imbalance at the drive radius. Example:
                    // workpiece 5, balancer 2, D 0.1 gives 3 * 9.81 * 0.05 = 1.4715.
                    ac = (_workpieceMass - _balancerMass)*9.81*_driveRollerInertia.ExternalDiameter*0.5;

                    RaisePropertyChanged(() => WorkpieceMass);
                    UpdateElement(DirectionType.Unknown);
                }
            }
        }

        /// <summary>
        /// Massa do balancer.
        /// </summary>
        [Units(UnitsTypes.Mass, UnitsActions.DontConvert)]
        public double BalancerMass
        {
            get { return _balancerMass; }
            set
            {
                if (_balancerMass != value)
                {
                    // A negative mass is stored as 0.
                    if (value < 0) { _balancerMass = 0; }
                    else { _balancerMass = value; }

                    // This is the same imbalance torque as for WorkpieceMass, recomputed with the
                    // new balancer mass.
                    ac = (_workpieceMass - _balancerMass) * 9.81 * _driveRollerInertia.ExternalDiameter * 0.5;

                    RaisePropertyChanged(() => BalancerMass);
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
                    // The efficiency is a percentage clamped to 0..100; 0 is still accepted.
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
        /// Calcula a inércia que o elemento em questão introduziu no sistema (sem transmissão).
        /// </summary>
        /// <returns>Inércia.</returns>
        protected override double CalculateMyInertia()
        {
            double Jcarga, Jbalanca, Jroll;
            // Each hanging mass is reflected onto the drive roller as m * D^2 / 4, that is m *
            // r^2. Example: 2 at D = 0.1 gives 2 * 0.01 / 4 = 0.005.
            Jcarga = _workpieceMass * DriveRollerInertia.ExternalDiameter * DriveRollerInertia.ExternalDiameter/4;
            Jbalanca = _balancerMass * DriveRollerInertia.ExternalDiameter * DriveRollerInertia.ExternalDiameter / 4;
            double Jtotal = Jbalanca + Jcarga;
            // The slave roller's inertia is turned into an equivalent mass at its own radius (J *
            // 4 / D^2) and then taken back to the drive roller by TransformInertia. With equal
            // diameters it comes back unchanged; a slave diameter of 0 divides by zero.
            double inertiaAngularSlave = (SlaveRollerInertia.TotalInertia * 4) / (SlaveRollerInertia.ExternalDiameter * SlaveRollerInertia.ExternalDiameter);
            Jroll = DriveRollerInertia.TotalInertia;
            return (TransformInertia(inertiaAngularSlave) + Jroll + Jtotal);
        }

        /// <summary>
        /// Transforma uma determinada inércia ligada a esse elemento numa inércia linear.
        /// </summary>
        /// <param name="inertia">Inércia (kg.m2).</param>
        /// <returns>Inércia linearizada (kg).</returns>
        protected override double TransformInertia(double inertia)
        {
            // This multiplies by the drive roller's radius squared (D^2 / 4); D = 0.1 gives a
            // factor of 0.0025.
            return inertia * (DriveRollerInertia.ExternalDiameter * DriveRollerInertia.ExternalDiameter) / 4;
        }

        /// <summary>
        /// Transforma a posição no sistema de stroke para a posição linear do exemplo.
        /// </summary>
        /// <param name="directionOfTheUpdate">Direção da atualização.</param>
        /// <returns>Fator de conversão da posição.</returns>
        protected override double TransformPosition(DirectionType directionOfTheUpdate)
        {
            // Left_to_Right returns the radius, for rotation to linear; the other directions
            // return its inverse 2/D. Example with D = 0.1: 0.05 or 20. A diameter of 0 gives
            // infinity.
            if (directionOfTheUpdate == DirectionType.Left_to_Right)
                return _driveRollerInertia.ExternalDiameter / 2;
            else
                return 2 / _driveRollerInertia.ExternalDiameter;
        }

        /// <summary>
        /// Handler do evento PropertyChanged da inércia.
        /// </summary>
        /// <param name="sender">Objeto que fez a chamada.</param>
        /// <param name="e">Argumentos do evento.</param>
        public void InertiaChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only TotalInertia changes recompute the imbalance torque and the element; other
            // inertia property changes are ignored.
            if (e.PropertyName == "TotalInertia")
            {
                // The diameter may have changed, so the imbalance torque is recomputed with the
                // current drive diameter.
                ac = (_workpieceMass - _balancerMass)*9.81*_driveRollerInertia.ExternalDiameter*0.5;
                UpdateElement(DirectionType.Unknown);
            }
        }

        /// <summary>
        /// Atualiza o objecto com uma nova versão.
        /// </summary>
        /// <param name="newObject">Nova versão.</param>
        public override void updateObjectToNewVersion(ElementsBase newObject)
        {            
            base.updateObjectToNewVersion(newObject);
            // A fresh tooltip object is built here instead of being taken from newObject.
            _toolTipButton = new ToolTipElementSuspension();            
        }
    }

    /// <summary>
    /// Suspension especializado em ser usado no PropertyGrid Lite.
    /// </summary>
    [Serializable()]
    public class LiteSuspension : Suspension
    {
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public LiteSuspension()
            : base()
        {

        }

        /// <summary>
        /// O ToolTip Element padrão.
        /// Todas as classes associadas forneceram o mesmo ToolTip Element.
        /// </summary>
        public ToolTipElementSuspension ToolTipElement
        {
            // This needs _parent to be a Suspension.
            get { return (_parent as Suspension).ToolTipElement; }
        }

        /// <summary>
        /// Nome do elemento.
        /// </summary>
        public override string Name
        {
            // The name is stored only on the parent.
            get { return _parent.Name; }
            set
            {
                _parent.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        /// <summary>
        /// Inércia da driveRoller .
        /// </summary>
        [Units(UnitsTypes.Momentum_of_inertia, UnitsActions.Modify)]
        public Inertia DriveRollerInertia  
        {
            // Setting the drive roller copies it onto the parent's slave roller, so both stay
            // identical in the Lite grid.
            get { return (_parent as Suspension).DriveRollerInertia; }
            set 
            {
                // The grid rows follow the new drive roller from here on.
                DriveRollerInertia.PropertyChanged -= UpdateInertia;
                (_parent as Suspension).DriveRollerInertia = value;
                (_parent as Suspension).DriveRollerInertia.CopyTo((_parent as Suspension).SlaveRollerInertia);
                DriveRollerInertia.PropertyChanged += UpdateInertia;
                UpdateInertia(this, null);
            }
        }

        /// <summary>
        /// Inércia da SlaveRoller .
        /// </summary>
        [Units(UnitsTypes.Momentum_of_inertia, UnitsActions.Modify)]
        public SlaveLiteInertia SlaveRollerInertia
        {
            // This is a new read-only wrapper around the drive inertia on every read.
            get { return new SlaveLiteInertia(DriveRollerInertia); }
        }


        /// <summary>
        /// Massa do workpiece.
        /// </summary>
        [Units(UnitsTypes.Mass, UnitsActions.DontConvert)]
        public double WorkpieceMass
        {
            // The parent clamps negative masses to 0; this property forwards the value and
            // notifies.
            get { return (_parent as Suspension).WorkpieceMass; }
            set
            {
                (_parent as Suspension).WorkpieceMass = value;
                RaisePropertyChanged(() => WorkpieceMass);
            }
        }

        /// <summary>
        /// Massa do balancer.
        /// </summary>
        [Units(UnitsTypes.Mass, UnitsActions.DontConvert)]
        public double BalancerMass
        {
            get { return (_parent as Suspension).BalancerMass; }
            set 
            {
                (_parent as Suspension).BalancerMass = value;
                RaisePropertyChanged(() => BalancerMass);
            }

        }
        /// <summary>
        /// Cria um decorator para o elemento em questão.
        /// </summary>
        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            // The base call comes first; the lines below read _parent. Efficiencies are forced to
            // 100 and the slave is aligned with the drive roller, because the Lite grid exposes
            // neither.
            base.createDecoratorForLitePropertyGrid(parent);
            (_parent as Suspension).TransmissionEfficiencyBrake = 100;
            (_parent as Suspension).TransmissionEfficiencyMotor = 100;
            (_parent as Suspension).DriveRollerInertia.CopyTo((_parent as Suspension).SlaveRollerInertia);

            // This listens to the parent's current drive inertia object.
            DriveRollerInertia.PropertyChanged += new PropertyChangedEventHandler(UpdateInertia);
        }

        private void UpdateInertia(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(() => DriveRollerInertia);
            RaisePropertyChanged(() => SlaveRollerInertia);
        }
    }
}
