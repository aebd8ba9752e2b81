/*
 * Models a rotating block load whose inertia comes entirely from one Inertia object of block form,
 * along with an external torque and a friction constant. The constructor builds that Inertia,
 * subscribes InertiaChanged to it, sets the J formula and sets the Kp formula when its resource
 * text is non-empty. Every setter and every TotalInertia notification ends in UpdateElement, and
 * CalculateMyInertia returns TotalInertia unchanged. updateObjectToNewVersion attaches
 * InertiaChanged to the current Inertia object after the base update. LiteRotationalBlock passes
 * its members through to a parent RotationalBlock held in _parent.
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
    public class RotationalBlock : RotationalRotationalElement
    {
        //* Private members

        protected Inertia _inputInertia;
        private ToolTipElementRotationalBlock _toolTipButton;
        private const double _frictionConstantDefault = 0.0;

        //* Throw away variable
        private static long Number;

        public RotationalBlock()
        {
            Title = "Rotational_Block";
            // Number is a static counter for this class, so names run Rotational_Block0,
            // Rotational_Block1, and so on. LiteRotationalBlock construction advances it too.
            _name = Title + Number++;

            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Rotational_Block.png");
            // Block form with external diameter 0.04 and internal diameter 0.01. It is the only
            // element here with a non-zero internal diameter.
            _inputInertia = new Inertia(InertiaForms.Block, 0);
            _inputInertia.ExternalDiameter = 0.04;
            _inputInertia.InternalDiameter = 0.01;
            _inputInertia.PropertyChanged += new PropertyChangedEventHandler(InertiaChanged);
            if(Properties.AxisElements.RotationalBlockKp != "")
                setFormulaeOfKp(Properties.AxisElements.Kp + " = " + Properties.AxisElements.RotationalBlockKp);
            setFormulaeOfJ(_inputInertia.Form);
            _toolTipButton = new ToolTipElementRotationalBlock();


            _minStabilityratio = 100;
            // Bounds are 100 to 150, the same as CylinderLoad and Excentric.
            _maxStabilityratio = 150;
        }

        //* Set-Get methods

        public ToolTipElementRotationalBlock ToolTipElement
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
        /// The setter has no equality check, so every assignment resets the J formula from the new
        /// form, notifies and recomputes.
        /// </summary>
        [Units(UnitsTypes.Mass, UnitsActions.NoAction)]
        public Inertia ElementInertia
        {
            get { return _inputInertia; }
            set
            {
                // Replacing the Inertia object moves the change subscription to the new one.
                _inputInertia.PropertyChanged -= InertiaChanged;
                _inputInertia = value;
                _inputInertia.PropertyChanged += InertiaChanged;
                setFormulaeOfJ(_inputInertia.Form);
                RaisePropertyChanged(() => ElementInertia);
                UpdateElement(DirectionType.Unknown);
            }
        }

        /// <summary>
        /// Torque is stored as given, negative values included. An update runs only on a real
        /// change.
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

            // Only TotalInertia notifications cause a recompute. Other Inertia property names are
            // ignored.
            if (e.PropertyName == "TotalInertia")
            {
                UpdateElement(DirectionType.Unknown);
            }
        }

        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            base.updateObjectToNewVersion(newObject);
            // After the base update, InertiaChanged is added to the current _inputInertia's
            // PropertyChanged, and then a fresh tooltip object replaces the old one.
            _inputInertia.PropertyChanged += new PropertyChangedEventHandler(InertiaChanged);
            _toolTipButton = new ToolTipElementRotationalBlock();
        }
    }

    /// <summary>
    /// Its members hide the base ones with new, so the forwarding to _parent happens only through a
    /// LiteRotationalBlock reference. Name overrides and forwards through any reference.
    /// </summary>
    [Serializable]
    public class LiteRotationalBlock : RotationalBlock
    {

        public LiteRotationalBlock()
            : base()
        { }

        //* Set-Get methods

        public new ToolTipElementRotationalBlock ToolTipElement
        {
            // Returns the parent's tooltip object, not this object's own.
            get { return (_parent as RotationalBlock).ToolTipElement; }
        }

        public override string Name
        {
            get { return _parent.Name; }
            set
            {
                // Forwards to the parent, then always notifies on this object, even for an
                // unchanged name.
                _parent.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        [Units(UnitsTypes.Mass, UnitsActions.NoAction)]
        public new Inertia ElementInertia
        {
            get { return (_parent as RotationalBlock).ElementInertia; }
            set
            {
                (_parent as RotationalBlock).ElementInertia = value;
                // The parent's setter moves the subscription and recomputes the parent. This raise
                // lets listeners on the lite object see the change as well.
                RaisePropertyChanged(() => ElementInertia);
            }
        }

        [Units(UnitsTypes.Torque, UnitsActions.NoAction)]
        public new double ExternalTorque
        {
            get { return (_parent as RotationalBlock).ExternalTorque; }
            set
            {
                (_parent as RotationalBlock).ExternalTorque = value;
                // The change check happens in the parent. The lite object notifies on every
                // assignment.
                RaisePropertyChanged(() => ExternalTorque);
            }
        }

        [Units(UnitsTypes.Torque, UnitsActions.NoAction)]
        public new double FrictionConstant
        {
            get { return (_parent as RotationalBlock).FrictionConstant; }
            set
            {
                (_parent as RotationalBlock).FrictionConstant = value;
                // Clamping happens in the parent's setter, so a negative input reads back as 0.
                RaisePropertyChanged(() => FrictionConstant);
            }
        }
    }
}
