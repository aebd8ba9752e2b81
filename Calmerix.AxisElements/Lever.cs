/*
 * Models a lever that links two linear motions through the ratio of its output arm to its input
 * arm. The length setters reject zero or negative values by restoring the defaults, so the ratio
 * is always defined. TransformInertia scales any inertia by the squared ratio and
 * TransformPosition scales positions by the ratio or its inverse, depending on profile direction.
 * CalculateMyInertia passes the lever's own mass through the same scaling. Every setter calls
 * UpdateElement after a change.
 */
namespace Calmerix.AxisElements
{
    using System;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using Calmerix.Helpers;
    
    [Serializable]
    [Export(typeof(CommonElementBase))] // Class (Non Singleton); MEF
    public class Lever : LinearLinearElement
    {
        #region Construct
        #region Default Values
        
        /* Input Length - Default values */
        private const double _inputLengthDefault = 0.1;
        
        /* Output Length - Default values */
        private const double _outputLengthDefault = 0.02;

        /* Mass - Default values */
        private const double _massDefault = 1;
        
        #endregion

        #region Variables
        
        /// <summary>
        /// Counter shared by all Lever instances; it only numbers the default names, starting from
        /// "Lever0".
        /// </summary>
        private static long Number;
        private double _inputLength;
        private double _outputLength;
        private double _mass;
        private ToolTipElementLever _toolTipButton;

        #endregion //Variables

        public Lever()
        {
            this.Title = "Lever";
            this._name = Title + Number++.ToString();
            this.ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Lever.png", UriKind.RelativeOrAbsolute);

            // With the defaults, the output-to-input ratio is 0.02/0.1 = 0.2.
            this._inputLength = _inputLengthDefault;
            this._outputLength = _outputLengthDefault;
            this._mass = _massDefault;
            
            // The Kp formula is set only when this element's resource text is non-empty.
            if (AxisElements.Properties.AxisElements.LeverKp != "")
                setFormulaeOfKp(AxisElements.Properties.AxisElements.Kp + " = " + AxisElements.Properties.AxisElements.LeverKp);

            /* Stability Ratio Default Values */
            this._minStabilityratio = 40;
            // These defaults apply only to this element type.
            this._maxStabilityratio = 80;
        }
        
        /// <summary>
        /// The getter returns null until the setter has run. The setter ignores the value it is
        /// given and always stores a new ToolTipElementLever.
        /// </summary>
        public ToolTipElementLever ToolTipElement
        {
            get
            {
                return this._toolTipButton;
            }
            set
            {
                this._toolTipButton = new ToolTipElementLever();
            }
        }

        #endregion // Construct
        
        #region Properties
        
        public override String Name               /* Name */
        {
            get
            {
                return (this._name);
            }
            set
            {
                // PropertyChanged is raised only on a real change of name.
                if (this._name != value)
                {
                    this._name = value;
                    RaisePropertyChanged(() => this.Name);
                }
            }
        }

        [Units(UnitsTypes.linear, UnitsActions.Length)]
        public double InputLenght                 /* Actuator lenght */
        {
            get
            {
                return (this._inputLength);
            }
            set
            {
                if (this._inputLength != value)
                {
                   /* A negative length or zero is not accepted */
                    if (value <= 0)
                    {
                        this._inputLength = _inputLengthDefault;
                    }
                    else
                    {
                        this._inputLength = value;
                    }

                    RaisePropertyChanged(() => this.InputLenght);
                    UpdateElement();
                }
            }
        }

        [Units(UnitsTypes.linear, UnitsActions.Length)]
        public double OutputLenght                   /* Shaft lenght */
        {
            get
            {
                return (this._outputLength);
            }
            set
            {
                if (this._outputLength != value)
                {
                    /* A negative length or zero is not accepted */
                    if (value <= 0)
                    {
                        this._outputLength = _outputLengthDefault;
                    }
                    else
                    {
                        this._outputLength = value;
                    }

                    RaisePropertyChanged(() => this.OutputLenght);
                    UpdateElement();
                }
            }
        }

        [Units(UnitsTypes.mass, UnitsActions.fKG)]
        public double Mass
        {
            get
            {
                return (this._mass);
            }
            set
            {
                if (this._mass != value)
                {
                    /* Test Boudaries */
                    if (value < 0.0)
                    {
                        this._mass = 0.0;
                    }
                    else
                    {
                        this._mass = value;
                    }

                    RaisePropertyChanged(() => this.Mass);
                    UpdateElement();
                }
            }
        }

        #endregion //Properties

        #region Methods
        protected override double CalculateMyInertia()
        {
            // The lever mass is scaled like load inertia: 1 kg with the 0.02/0.1 defaults gives
            // 0.04 kg.
            return TransformInertia(_mass);
        }

        protected override double TransformInertia(double inertia)
        {
            // The kinetic energy of the load reflects the mass by the square of the ratio
            // (output/input).
            return inertia * (_outputLength / _inputLength) * (_outputLength / _inputLength);
        }

        protected override double TransformPosition(DirectionType directionOfTheProfile)
        {
            // With the defaults, Left_to_Right scales a position by 0.2 and the other direction by
            // 5.
            if (directionOfTheProfile == DirectionType.Left_to_Right)
                return _outputLength / _inputLength;
            else
                return _inputLength / _outputLength;
        }

        #endregion //Methods

        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            //copy/paste all objects previous into a new version lever, this way things like ToolTipElement are created automatically.
            base.updateObjectToNewVersion(newObject);

            //specific object parameters
            this.ToolTipElement = ((Lever)newObject).ToolTipElement;
        }
    }
}
