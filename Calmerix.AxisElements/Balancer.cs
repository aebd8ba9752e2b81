/*
 * Models a counterweight balancer on a linear axis: a workpiece mass and a counterweight mass run
 * over two cylindrical rollers. The constructor sets default masses and roller diameters,
 * subscribes to each roller's change events and sets the Kp and roller inertia formulae. The mass
 * setters keep the shared linear mass equal to workpiece minus counterweight and then call
 * UpdateElement, as do the efficiency setters and any roller change that reports TotalInertia.
 * CalculateMyInertia turns each roller's rotational inertia into an equivalent mass and adds both
 * masses. The inertia and position transforms pass values through unchanged.
 */
namespace Calmerix.AxisElements
{   
    using System;
    using System.ComponentModel.Composition;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using Calmerix.Helpers;
    
    [Serializable]
    [Export(typeof(CommonElementBase))] // Class (Non Singleton); MEF
    public class Balancer : LinearLinearElement
    {
        #region Construct
        
        #region Default Values
        
        /* Workpiece Mass - Default values */
        private const double _workpieceMassDefault = 1;
        
        /* Balancer Mass - Default values */
        private const double _balancerMassDefault = 1;
        
        #endregion
        
        #region Variables
        
        /// <summary>
        /// Counter shared by all Balancer instances but separate from the other element classes,
        /// since each class declares its own; it only feeds the default names.
        /// </summary>
        private static long Number;
        /// <summary>
        /// Both rollers are modelled as cylinders; CalculateMyInertia turns their TotalInertia into
        /// equivalent linear mass using their ExternalDiameter.
        /// </summary>
        protected Inertia _roller1Inertia;
        protected Inertia _roller2Inertia;
        private double _workpieceMass;
        private double _balancerMass;
        /// <summary>
        /// Stays null until the ToolTipElement setter runs, because the constructor never creates
        /// it.
        /// </summary>
        private ToolTipElementBalancer _toolTipButton;
        
        #endregion // Variables
        
        // Constructor
        public Balancer()
        {
            this.Title = "Balancer";
            // Gives names such as "Balancer0" and then "Balancer1", because the post-increment
            // uses the counter before raising it.
            this._name = Title + Number++.ToString();
            this.ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Balancer.png", UriKind.RelativeOrAbsolute);

            // These diameters become D in the 4·J/D² term of CalculateMyInertia, so neither may be
            // zero while the element is in use.
            this._roller1Inertia = new Inertia(InertiaForms.Cylinder, 0) { ExternalDiameter = 0.1 };
            this._roller2Inertia = new Inertia(InertiaForms.Cylinder, 0) { ExternalDiameter = 0.02 };

            // Changes inside a roller reach the element through InertiaChanged; assigning a new
            // Inertia through a property setter moves the handler to the new object.
            this._roller1Inertia.PropertyChanged += InertiaChanged;
            // Attaching here is what lets a change to a roller's TotalInertia trigger
            // UpdateElement through InertiaChanged.
            this._roller2Inertia.PropertyChanged += InertiaChanged;

            // The fields are assigned directly, which skips the setters' clamping, change events
            // and UpdateElement call during construction.
            this._workpieceMass = _workpieceMassDefault;
            this._balancerMass = _balancerMassDefault;
            
            //Equations of the main parameters.
            this._linearMass = _workpieceMass - _balancerMass;
            // With both defaults at 1 kg the linear mass starts at 0 kg. The inclination is fixed
            // at -90, and this class has no setter that changes it.
            this._inclination = -90;

            // The Kp formula is set only when the resource text is non-empty, so no formula with
            // an empty right-hand side is ever built.
            if (AxisElements.Properties.AxisElements.BalancerKp != "")
                setFormulaeOfKp(AxisElements.Properties.AxisElements.Kp + " = " + AxisElements.Properties.AxisElements.BalancerKp);

            // The two formula setters take the roller Form; the Roller1Inertia and Roller2Inertia
            // setters call them again, since a new roller may have a different form.
            setFormulaeOfJ(this._roller1Inertia.Form);
            setFormulaeOfJSecundary(this._roller2Inertia.Form);

            /* Stability Ratio Default Values */
            this._minStabilityratio = 80;
            // Defaults for this element type only; Carriatge uses 1000 to 1010 and Lever 40 to 80.
            this._maxStabilityratio = 130;
        } // Construct

        /// <summary>
        /// The setter ignores the value it is given, null included, and always stores a new
        /// ToolTipElementBalancer, so any assignment resets the tool tip.
        /// </summary>
        public ToolTipElementBalancer ToolTipElement
        {
            get
            {
                return this._toolTipButton;
            }
            set
            {
                this._toolTipButton = new ToolTipElementBalancer();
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
                // PropertyChanged is raised only when the name really changes, so assigning the
                // same name again notifies nobody.
                if (this._name != value)
                {
                    this._name = value;
                    RaisePropertyChanged(() => this.Name);
                }
            }
        }
        
        [Units(UnitsTypes.Inertia, UnitsActions.fKGm2)]
        public Inertia Roller1Inertia  /* Roller1 Inertia */
        {
            get
            {
                return (this._roller1Inertia);
            }
            set
            {
                // The handler is taken off the old roller before the swap, so the old roller no
                // longer triggers updates. The new value must not be null, because the handler is
                // attached to it straight away.
                this._roller1Inertia.PropertyChanged -= InertiaChanged;
                this._roller1Inertia = value;
                this._roller1Inertia.PropertyChanged += InertiaChanged;
                setFormulaeOfJ(this._roller1Inertia.Form);
                RaisePropertyChanged(() => this.Roller1Inertia);
                UpdateElement();
            }
        }

        [Units(UnitsTypes.Inertia, UnitsActions.fKGm2)]
        public Inertia Roller2Inertia  /* Roller2 Inertia */
        {
            get
            {
                return (this._roller2Inertia);
            }
            set
            {
                // Same swap as for roller 1, but it refreshes the secondary inertia formula
                // instead.
                this._roller2Inertia.PropertyChanged -= InertiaChanged;
                this._roller2Inertia = value;
                this._roller2Inertia.PropertyChanged += InertiaChanged;
                setFormulaeOfJSecundary(this._roller2Inertia.Form);
                RaisePropertyChanged(() => this.Roller2Inertia);
                UpdateElement();
            }
        }

        [Units(UnitsTypes.mass, UnitsActions.fKG)]
        public double WorkpieceMass
        {
            get
            {
                return (this._workpieceMass);
            }
            set
            {
                // The change check compares the raw input, so any negative value is stored as 0,
                // even when the stored value is already 0.
                if (this._workpieceMass != value)
                {
                    //Not a negative value
                    if (value < 0)
                    {
                        this._workpieceMass = 0.0;
                    }
                    else
                    {
                        this._workpieceMass = value;
                    }

                    // The linear mass is recomputed from both masses and may be negative. For
                    // example, workpiece 2 and counterweight 3 give -1, while 5 and 3 give 2.
                    this._linearMass = this._workpieceMass - this._balancerMass;
                    
                    RaisePropertyChanged(() => this.WorkpieceMass);
                    UpdateElement();
                }
            }
        }
        
        [Units(UnitsTypes.mass, UnitsActions.fKG)]
        public double BalancerMass                   /* Balancer Mass */
        {
            get
            {
                return (this._balancerMass);
            }
            set
            {
                // This mirrors WorkpieceMass: negative input becomes 0, then the same difference
                // is recomputed.
                if (this._balancerMass != value)
                {
                    //Not a negative value
                    if (value < 0)
                    {
                        this._balancerMass = 0.0;
                    }
                    else
                    {
                        this._balancerMass = value;
                    }

                    this._linearMass = this._workpieceMass - this._balancerMass;
                    
                    RaisePropertyChanged(() => this.BalancerMass);
                    UpdateElement();
                }
            }
        }

        public double TransmissionEfficiencyMotor /* Efficiency Transmission Motor */
        {
            get
            {
                return this._transmissionEfficiencyMotor;
            }
            set
            {
                // The efficiency is clamped to 0..100, so 120 is stored as 100 and -5 as 0, and
                // UpdateElement then runs.
                if (this._transmissionEfficiencyMotor != value)
                {
                    if (value < 0)
                    {
                        this._transmissionEfficiencyMotor = 0;
                    }
                    else if (value > 100)
                    {
                        this._transmissionEfficiencyMotor = 100;
                    }
                    else
                    {
                        this._transmissionEfficiencyMotor = value;
                    }

                    RaisePropertyChanged(() => this.TransmissionEfficiencyMotor);
                    UpdateElement();
                }
            }
        }

        public double TransmissionEfficiencyBrake /* Efficiency Transmission Brake */
        {
            get
            {
                return this._transmissionEfficiencyBrake;
            }
            set
            {
                // Same 0..100 clamp as the motor efficiency, applied to braking.
                if (this._transmissionEfficiencyBrake != value)
                {
                    if (value < 0)
                    {
                        this._transmissionEfficiencyBrake = 0;
                    }
                    else if (value > 100)
                    {
                        this._transmissionEfficiencyBrake = 100;
                    }
                    else
                    {
                        this._transmissionEfficiencyBrake = value;
                    }

                    RaisePropertyChanged(() => this.TransmissionEfficiencyBrake);
                    UpdateElement();
                }
            }
        }

        #endregion //Properties

        // Methods
        protected override double CalculateMyInertia()
        {
            double balancerInertia;

            // 4·J/D² equals J/r², the mass equivalent of a roller turning with the belt. For
            // example, J = 0.001 kg·m² on the 0.1 m roller adds 4·0.001/0.01 = 0.4 kg.
            balancerInertia = 4 * (this._roller1Inertia.TotalInertia / (this._roller1Inertia.ExternalDiameter * this._roller1Inertia.ExternalDiameter));
            balancerInertia = balancerInertia + 4 * (this._roller2Inertia.TotalInertia / (this._roller2Inertia.ExternalDiameter * this._roller2Inertia.ExternalDiameter));

            // Both masses are added here, because both move with the axis, even though the linear
            // mass uses their difference.
            return this._workpieceMass + this._balancerMass + balancerInertia;
        }

        protected override double TransformInertia(double inertia)
        {
            // The balancer has a 1:1 ratio, so inertia reaching it is passed on unchanged.
            return inertia;
        }

        protected override double TransformPosition(DirectionType directionOfTheProfile)
        {
            // The ratio is 1 in both profile directions, so the position passes through unscaled.
            return 1;
        }

        // Events
        public void InertiaChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only TotalInertia notifications from either roller trigger a recalculation; the
            // handler ignores every other property name.
            if (e.PropertyName == "TotalInertia")
            {
                UpdateElement();
            }
        }

        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            //copy/paste all objects previous into a new version balancer, this way things like ToolTipElement are created automatically.
            base.updateObjectToNewVersion(newObject);

            //specific object parameters
            this.ToolTipElement = ((Balancer)newObject).ToolTipElement;
        }
    }
}
