/*
 * Models an eccentric rotating load whose inertia comes entirely from one Inertia object, along
 * with an external torque and a friction constant. The constructor builds a cylindrical Inertia,
 * subscribes InertiaChanged to it, sets the J formula and sets the Kp formula when its resource
 * text is non-empty. Every setter and every TotalInertia notification ends in UpdateElement.
 * CalculateMyInertia returns the Inertia object's TotalInertia unchanged. updateObjectToNewVersion
 * attaches InertiaChanged to the current Inertia object after the base update. LiteExcentric
 * passes its members through to a parent Excentric held in _parent.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// Exported through MEF under the CommonElementBase contract.
    /// </summary>
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class Excentric : RotationalRotationalElement
    {
        //* Private members

        protected Inertia _inputInertia;
        private ToolTipElementEccentric _toolTipButton;
        private const double _frictionConstantDefault = 0.0;

        //* Throw away variable
        private static long Number;

        public Excentric()
        {
            Title = "Eccentric";
            // Number is a static counter for this class, so names run Eccentric0, Eccentric1, and
            // so on. LiteExcentric construction advances it as well.
            _name = Title + Number++;

            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Excentric.png");
            // A cylinder form with external diameter 0.04 and internal diameter 0. The second
            // constructor argument is 0.1 here, where CylinderLoad passes 0.
            _inputInertia = new Inertia(InertiaForms.Cylinder, 0.1);
            _inputInertia.ExternalDiameter = 0.04;
            _inputInertia.InternalDiameter = 0.00;
            _inputInertia.PropertyChanged += new PropertyChangedEventHandler(InertiaChanged);
            if(Properties.AxisElements.ExcentricKp != "")
                setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.ExcentricKp);

            setFormulaeOfJ(_inputInertia.Form);
            _toolTipButton = new ToolTipElementEccentric();

            _minStabilityratio = 100;
            // Bounds are 100 to 150, the same as CylinderLoad and RotationalBlock.
            _maxStabilityratio = 150;
        }

        //* Set-Get methods

        public ToolTipElementEccentric ToolTipElement
        { get { return _toolTipButton; } }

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
        /// Any assignment, even of the same object, resets the J formula, notifies and recomputes.
        /// </summary>
        [Units(UnitsTypes.Mass, UnitsActions.NoAction)]
        public Inertia ElementInertia
        {
            get { return _inputInertia; }
            set
            {
                // When the Inertia object is replaced, the handler moves to the new one.
                _inputInertia.PropertyChanged -= InertiaChanged;
                _inputInertia = value;
                _inputInertia.PropertyChanged += InertiaChanged;
                setFormulaeOfJ(_inputInertia.Form);
                RaisePropertyChanged(() => ElementInertia);
                UpdateElement(DirectionType.Unknown);
            }
        }

        /// <summary>
        /// Torque is stored as given, with no clamp. An update runs only when the value differs.
        /// </summary>
        [Units(UnitsTypes.Torque, UnitsActions.NoAction)]
        public double ExternalTorque
        {
            get { return _externalTorque; }
            set
            {
                if (_externalTorque != value)
                {
                    _externalTorque = value;
                    RaisePropertyChanged(() => ExternalTorque);
                    UpdateElement(DirectionType.Unknown);
                }
            }
        }

        [Units(UnitsTypes.Torque, UnitsActions.NoAction)]
        public double FrictionConstant
        {
            get { return _frictionConstant; }
            set
            {
                if (_frictionConstant != value)
                {
                    // Negative input clamps to 0. There is no upper limit.
                    if (value < 0) { _frictionConstant = 0.0; }
                    else { _frictionConstant = value; }
                    RaisePropertyChanged(() => FrictionConstant);
                    UpdateElement(DirectionType.Unknown);
                }
            }
        }

        //* External method implementation

        protected override double CalculateMyInertia()
        {
            return ElementInertia.TotalInertia;
        }

        public void InertiaChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only TotalInertia notifications cause a recompute.
            if (e.PropertyName == "TotalInertia")
            {
                UpdateElement(DirectionType.Unknown);
            }
        }
        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            base.updateObjectToNewVersion(newObject);
            // After the base update, InertiaChanged is added to the current _inputInertia's
            // PropertyChanged, and then the tooltip object is rebuilt.
            _inputInertia.PropertyChanged += new PropertyChangedEventHandler(InertiaChanged);
            _toolTipButton = new ToolTipElementEccentric();
        }
    }

    /// <summary>
    /// Its members hide the base ones with new, so only calls through a LiteExcentric reference
    /// forward to _parent. Name overrides, so it forwards through any reference.
    /// </summary>
    [Serializable]
    public class LiteExcentric : Excentric
    {

        public LiteExcentric()
            : base()
        { }

        //* Set-Get methods

        public new ToolTipElementEccentric ToolTipElement
        {
            // Returns the parent's tooltip object.
            get { return (_parent as Excentric).ToolTipElement; }
        }

        public override string Name
        {
            get { return _parent.Name; }
            set
            {
                // Forwards to the parent, then always notifies on this object, even when the name
                // is unchanged.
                _parent.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        [Units(UnitsTypes.Mass, UnitsActions.NoAction)]
        public new Inertia ElementInertia
        {
            get { return (_parent as Excentric).ElementInertia; }
            set
            {
                (_parent as Excentric).ElementInertia = value;
                // The parent notifies and recomputes itself. This raise lets listeners on the lite
                // object see the change too.
                RaisePropertyChanged(() => ElementInertia);
            }
        }

        [Units(UnitsTypes.Torque, UnitsActions.NoAction)]
        public new double ExternalTorque
        {
            get { return (_parent as Excentric).ExternalTorque; }
            set
            {
                (_parent as Excentric).ExternalTorque = value;
                // The parent's setter does the change check. The lite object notifies on every
                // assignment.
                RaisePropertyChanged(() => ExternalTorque);
            }
        }

        [Units(UnitsTypes.Torque, UnitsActions.NoAction)]
        public new double FrictionConstant
        {
            get { return (_parent as Excentric).FrictionConstant; }
            set
            {
                (_parent as Excentric).FrictionConstant = value;
                // Clamping happens in the parent, so a negative input reads back as 0.
                RaisePropertyChanged(() => FrictionConstant);
            }
        }
    }
}
