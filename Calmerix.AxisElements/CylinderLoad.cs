/*
 * Models a rotating load whose inertia comes entirely from one Inertia object, along with an
 * external torque and a friction constant. The constructor builds a cylindrical Inertia,
 * subscribes InertiaChanged to it and sets the J formula from its form. It also sets the Kp
 * formula when that resource text is non-empty. Property setters and TotalInertia notifications
 * from the Inertia object all end in UpdateElement. CalculateMyInertia returns that object's
 * TotalInertia with no transformation. LiteCylinderLoad passes its members through to a parent
 * CylinderLoad held in _parent.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.Composition;
using System.Windows;
using Calmerix.Helpers;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// Exported through MEF under the CommonElementBase contract.
    /// </summary>
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class CylinderLoad : RotationalRotationalElement
    {
        //* Private members

        protected Inertia _inputInertia;
        private ToolTipElementCylinderLoad _toolTipButton;
        private const double _frictionConstantDefault = 0.0;

        //* Throw away variable
        private static long Number;

        public CylinderLoad()
        {
            Title = "Cylinder_Load";
            // Number is a static counter for this class, giving Cylinder_Load0, Cylinder_Load1,
            // and so on. LiteCylinderLoad objects advance it too, through base().
            _name = Title + Number++;

            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Cylinder_Load.png");
            // A cylinder with external diameter 0.04 and internal diameter 0.
            _inputInertia = new Inertia(InertiaForms.Cylinder, 0);
            _inputInertia.ExternalDiameter = 0.04;
            _inputInertia.InternalDiameter = 0.00;
            _inputInertia.PropertyChanged += new PropertyChangedEventHandler(InertiaChanged);
            _frictionConstant = _frictionConstantDefault;
            if(Properties.AxisElements.CylinderKp != "")
                setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.CylinderKp);
            setFormulaeOfJ(_inputInertia.Form);
            _toolTipButton = new ToolTipElementCylinderLoad();

            // The same 100 to 150 bounds as Excentric and RotationalBlock; Ballscrew uses 30 to
            // 100.
            _minStabilityratio = 100;
            _maxStabilityratio = 150;
        }

        //* Set-Get methods

        public ToolTipElementCylinderLoad ToolTipElement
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
        /// There is no equality check, so any assignment resets the J formula from the new object's
        /// form, notifies and recomputes.
        /// </summary>
        [Units(UnitsTypes.Mass, UnitsActions.NoAction)]
        public Inertia ElementInertia
        {
            get { return _inputInertia; }
            // A new Inertia takes over the PropertyChanged subscription, so later edits to its
            // own fields reach InertiaChanged.
            set
            {
                _inputInertia.PropertyChanged -= InertiaChanged;
                _inputInertia = value;
                _inputInertia.PropertyChanged += InertiaChanged;
                setFormulaeOfJ(_inputInertia.Form);
                RaisePropertyChanged(() => ElementInertia);
                UpdateElement(DirectionType.Unknown);
            }
        }

        /// <summary>
        /// The value is stored without clamping, so negative torques are kept as given. An update
        /// runs only when the value differs.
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
            // Runs after the base update and replaces the tooltip object with a fresh one.
            _toolTipButton = new ToolTipElementCylinderLoad();
        }
    }

    /// <summary>
    /// These members hide the base ones with new rather than overriding them. Code holding a
    /// CylinderLoad reference therefore reaches the base members, and only code typed as
    /// LiteCylinderLoad reaches the forwarding ones. Name is the exception, because it overrides.
    /// </summary>
    [Serializable]
    public class LiteCylinderLoad : CylinderLoad
    {

        public LiteCylinderLoad()
            : base()
        { }

        //* Set-Get methods

        public new ToolTipElementCylinderLoad ToolTipElement
        {
            // Returns the parent's tooltip object, not this object's own.
            get { return (_parent as CylinderLoad).ToolTipElement; }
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
            get { return (_parent as CylinderLoad).ElementInertia; }
            set
            {
                (_parent as CylinderLoad).ElementInertia = value;
                // The parent's setter has already notified and recomputed. This extra notification
                // tells listeners on the lite object as well.
                RaisePropertyChanged(() => ElementInertia);
            }
        }

        [Units(UnitsTypes.Torque, UnitsActions.NoAction)]
        public new double ExternalTorque
        {
            get { return (_parent as CylinderLoad).ExternalTorque; }
            set
            {
                (_parent as CylinderLoad).ExternalTorque = value;
                // The parent applies its own change check. This notification is raised on the lite
                // object every time.
                RaisePropertyChanged(() => ExternalTorque);
            }
        }

        [Units(UnitsTypes.Torque, UnitsActions.NoAction)]
        public new double FrictionConstant
        {
            get { return (_parent as CylinderLoad).FrictionConstant; }
            set
            {
                (_parent as CylinderLoad).FrictionConstant =  value;
                // Clamping happens in the parent's setter, so reading back may return 0 for a
                // negative input.
                RaisePropertyChanged(() => FrictionConstant);
            }
        }
    }
}
