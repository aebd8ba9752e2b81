/*
 * Models a carriage on a linear axis whose own inertia is simply its mass. Setting Mass clamps it
 * at zero, copies it into the shared linear mass and calls UpdateElement. Setting Inclination
 * clamps it to -90..90 degrees and also calls UpdateElement. Role and RoleOnTop only raise change
 * notifications, and OtherAxis only stores a reference.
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
    public class Carriatge : LinearLinearElement
    {
        #region Construct

        #region Default Values

        /* Mass - Default values */
        private const double _massDefault = 0;
        
        #endregion

        #region Variables

        /// <summary>
        /// Counter shared by all Carriatge instances; it only numbers the default names, starting
        /// from "Axis_carrier0".
        /// </summary>
        private static long Number;
        private AxisRole _role;
        private AxisRole _roleOnTop;
        private double _mass;
        /// <summary>
        /// Plain reference with no change notification or recalculation when it is assigned.
        /// </summary>
        private IAxis _otherAxis;

        #endregion Variables
        
        // Constructor
        public Carriatge()
        {
            this.Title = "Axis_carrier";
            this._name = Title + Number++.ToString();
            this.ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Carriatge.png", UriKind.RelativeOrAbsolute);

            // The mass is assigned directly, so the setter's copy into the linear mass does not
            // happen during construction.
            this._mass = _massDefault;

            // The Kp formula is set only when this element's resource text is non-empty.
            if (AxisElements.Properties.AxisElements.CarriatgeKp != "")
                setFormulaeOfKp(AxisElements.Properties.AxisElements.Kp + " = " + AxisElements.Properties.AxisElements.CarriatgeKp);

            /* Stability Ratio Default Values */
            this._minStabilityratio = 1000;
            // These defaults differ from those of the other element types: Balancer uses 80 to 130
            // and Lever 40 to 80.
            this._maxStabilityratio = 1010;
        }
        
        #endregion // Construct

        #region Properties
        
        public override String Name
        {
            get
            {
                return (this._name);
            }
            set
            {
                // PropertyChanged is raised only when the name actually differs from the stored
                // one.
                if (this._name != value)
                {
                    this._name = value;
                    RaisePropertyChanged(() => this.Name);
                }
            }
        }

        public IAxis OtherAxis
        {
            get => _otherAxis;
            set => _otherAxis = value;
        }

        /// <summary>
        /// ReadOnly(true) from System.ComponentModel only tells property editors to show the value
        /// as read-only; code can still use the public setter.
        /// </summary>
        [ReadOnly(true)]
        public AxisRole Role
        {
            get
            {
                return (this._role);
            }
            set
            {
                if (this._role != value)
                {
                    this._role = value;
                    RaisePropertyChanged(() => this.Role);
                }
            }
        }

        [ReadOnly(true)]
        public AxisRole RoleOnTop          // Axis role (Carriatge master or slave)
        {
            get
            {
                return (this._roleOnTop);
            }
            set
            {
                // Like Role, this setter only notifies and does not call UpdateElement, so a role
                // change alone does not recalculate the element.
                if (this._roleOnTop != value)
                {
                    this._roleOnTop = value;
                    RaisePropertyChanged(() => this.RoleOnTop);
                }
            }
        }

        public double Inclination     // Carriatge inclination
        {
            get
            {
                return this._inclination;
            }
            set
            {
                if (this._inclination != value)
                {
                    /* Test Boundaries */
                    if (value < -90)
                    {
                        this._inclination = -90;
                    }
                    else if (value > 90)
                    {
                        this._inclination = 90;
                    }
                    else
                    {
                        this._inclination = value;
                    }

                    RaisePropertyChanged(() => this.Inclination);
                    UpdateElement();
                }
            }
        }

        [Units(UnitsTypes.mass, UnitsActions.fKG)]
        public double Mass            // Carriatge mass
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

                    // This keeps the shared linear mass in step with the carriage mass: setting 12
                    // kg makes both 12.
                    this._linearMass = this._mass; //update the common linear mass parameter;

                    RaisePropertyChanged(() => this.Mass);
                    UpdateElement();
                }
            }
        }

        #endregion //Properties

        // Methods
        protected override double CalculateMyInertia()
        {
            // The carriage adds its mass straight to the inertia, with no geometry term; a 12 kg
            // carriage contributes 12.
            return this._mass;
        }

        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            // Adds nothing beyond the base behaviour, because the carriage has no tool tip or
            // other object of its own to carry over.
            base.updateObjectToNewVersion(newObject);
        }
    }
}
