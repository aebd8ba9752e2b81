/*
 * Models a linear mass with friction, inclination and an external force, plus two property-grid
 * decorators. When IsSolidaryWithPreviousElement is set, its friction coefficient and constant are
 * forced to 0. A preceding linear element then adds this mass to its own friction and copies its
 * inclination here. Each setter clamps its input and calls UpdateElement, and Mass is also
 * mirrored into the base's _linearMass. LiteLinearMass and LiteLinearMassR88LEA read and write
 * Name, Mass and FrictionCoefficient on the LinearMass held in _parent; the second marks those
 * read-only for a property grid.
 */
using System;
using OxyPlot;
using Resources = Calmerix.AxisElements.Properties.AxisElements;
using System.ComponentModel.Composition;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class LinearMass : LinearLinearElement
    {
        #region Private Atributtes

        const double _massDefault = 0.0;
        /// <summary>
        /// Default friction coefficient, restored when the element stops being solidary.
        /// </summary>
        const double _frictionCoefficientDefault = 0.1;
        const double _frictionConstantDefault = 0.0;

        /// <summary>
        /// Solidary with the before element?
        /// </summary>
        private bool _solidaryWithPreviousElement;

        /// <summary>
        /// Counter shared with both Lite classes, whose constructors run this one, so creating a
        /// decorator also consumes a number.
        /// </summary>
        private static long Number;
        private double _mass;
        private ToolTipElementLinearMass _toolTipButton;

        #endregion

        #region CTor

        /// <summary>
        /// Constructor
        /// </summary>
        public LinearMass()
            : base()
        {
            Title = "Linear_Mass";
            _name = Title + (Number++).ToString();
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/LinearMass.png", UriKind.RelativeOrAbsolute);

            _mass = _massDefault;
            _frictionCoefficient = _frictionCoefficientDefault;
            _frictionConstant = _frictionConstantDefault;
            // Going through the property runs its setter, which resets the friction coefficient
            // from 0.1 to 0 and calls UpdateElement. A new mass therefore starts solidary and
            // without its own friction.
            IsSolidaryWithPreviousElement = true;


            if (Resources.LinearMassKp != "") setFormulaeOfKp(Resources.Kp + " = " + Resources.LinearMassKp);
            _toolTipButton = new ToolTipElementLinearMass();

            _minStabilityratio = 100.0;
            _maxStabilityratio = 150.0;

        }

        #endregion

        #region Public Properties

        public ToolTipElementLinearMass ToolTipElement
        {
            get
            {
                return _toolTipButton;
            }
        }

        public override string Name
        {
            get
            {
                return _name;
            }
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
        /// Negative input stores 0. The value is copied into _linearMass for gravity and friction
        /// in the base TransformTorque, and CalculateMyInertia returns it as the inertia.
        /// </summary>
        [Units(UnitsTypes.mass, UnitsActions.simple)]
        public double Mass
        {
            get
            {
                return _mass;
            }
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
                    _linearMass = _mass;
                    RaisePropertyChanged(() => Mass);
                    UpdateElement();
                }
            }
        }

        /// <summary>
        /// Stored in the shared _externalTorque and added unchanged to every output sample; unlike
        /// the other setters, it is not clamped.
        /// </summary>
        [Units(UnitsTypes.force, UnitsActions.simple)]
        public double ExternalForce
        {
            get
            {
                return _externalTorque;
            }
            set
            {
                if (_externalTorque != value)
                {
                    _externalTorque = value;
                    RaisePropertyChanged(() => ExternalForce);
                    UpdateElement();
                }
            }
        }

        [Units(UnitsTypes.force, UnitsActions.simple)]
        public double FrictionConstant
        {
            get
            {
                return _frictionConstant;
            }
            // Negative input stores 0, and while the element is solidary any input ends as 0.
            set
            {
                if (_frictionConstant != value)
                {
                    if (value < 0.0)
                    {
                        _frictionConstant = 0.0;
                    }
                    else
                    {
                        _frictionConstant = value;
                    }
                    if (IsSolidaryWithPreviousElement)
                    {
                        _frictionConstant = 0.0;
                    }
                    RaisePropertyChanged(() => FrictionConstant);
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
            // Clamped to 0..1, so 1.5 stores 1.0, and then forced to 0 while the element is
            // solidary.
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
                    if (IsSolidaryWithPreviousElement)
                    {
                        _frictionCoefficient = 0.0;
                    }

                    RaisePropertyChanged(() => FrictionCoefficient);
                    UpdateElement();
                }
            }
        }

        public double Inclination
        {
            get
            {
                return _inclination;

            }
            // Clamped to −90..90 degrees. While solidary, the previous element's
            // UpdatePreviousIfSolidary overwrites it with its own inclination.
            set
            {
                if (_inclination != value)
                {
                    if (value < -90.0)
                    {
                        _inclination = -90.0;
                    }
                    else if (value > 90.0)
                    {
                        _inclination = 90.0;
                    }
                    else
                    {
                        _inclination = value;
                    }
                    RaisePropertyChanged(() => Inclination);
                    UpdateElement();
                }
            }
        }

        public bool IsSolidaryWithPreviousElement
        {
            get
            {
                return _solidaryWithPreviousElement;
            }

            // There is no equality check, so every assignment runs. The flag is stored first
            // because both friction setters read it: turning it on makes them store 0, and turning
            // it off restores 0.1 and 0. Each inner setter can call UpdateElement on its own
            // before the final call.
            set
            {
                _solidaryWithPreviousElement = value;
                if (_solidaryWithPreviousElement)
                {
                    FrictionCoefficient = 0.0;
                    FrictionConstant = 0.0;
                }
                else
                {
                    FrictionCoefficient = _frictionCoefficientDefault;
                    FrictionConstant = _frictionConstantDefault;
                }

                RaisePropertyChanged(() => IsSolidaryWithPreviousElement);
                UpdateElement();
            }
        }

        #endregion
        #region Protected Methods

        /// <summary>
        /// For a linear element, the inertia is the mass itself.
        /// </summary>
        protected override double CalculateMyInertia()
        {
            return _mass;
        }
      

        public override void updateObjectToNewVersion(ElementsBase newObject)
        {
            //Must come afte the new versions has been deserialized
            base.updateObjectToNewVersion(newObject);

            //make properties update
            _toolTipButton = new ToolTipElementLinearMass();

        } 
        #endregion
    }


    /// <summary>
    /// Decorator for a lite property grid. Name, Mass, FrictionCoefficient and ToolTipElement are
    /// read from and written to the LinearMass in _parent, while other members use this object's
    /// own fields. Its constructor still runs LinearMass's constructor and takes a name number.
    /// </summary>
    [Serializable]
    public class LiteLinearMass : LinearMass
    {

        public LiteLinearMass()
        {
        }

        public ToolTipElementLinearMass ToolTipElement
        {
            get
            {
                return (_parent as LinearMass).ToolTipElement;
            }

        }

        /// <summary>
        /// Forwards to the parent and raises the notification on every set, with no change test.
        /// </summary>
        public override string Name
        {
            get
            {
                return _parent.Name;
            }
            set
            {
                _parent.Name = value;

                RaisePropertyChanged(() => Name);
            }
        }

       /// <summary>
       /// new hides LinearMass.Mass, so code holding this object as a LinearMass reads and writes
       /// the decorator's own mass, not the parent's. _parent must be a LinearMass; otherwise the
       /// cast gives null and access throws.
       /// </summary>
       [Units(UnitsTypes.mass, UnitsActions.simple)]
        new public double Mass
        {
            get
            {

                return (_parent as LinearMass).Mass;
            }
            set
            {
                (_parent as LinearMass).Mass = value;
                RaisePropertyChanged(() => Mass);
            }
        }

        new public double FrictionCoefficient
        {
            get
            {
                return (_parent as LinearMass).FrictionCoefficient;
            }
            set
            {
                (_parent as LinearMass).FrictionCoefficient = value;
                RaisePropertyChanged(() => FrictionCoefficient);
            }
        }

        /// <summary>
        /// After the base call, the parent's inclination is copied through this object's own
        /// setter, which clamps it and calls UpdateElement on the decorator.
        /// </summary>
        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            base.createDecoratorForLitePropertyGrid(parent);
            this.Inclination = (_parent as LinearMass).Inclination;
        }

    }

    /// <summary>
    /// Same forwarding as LiteLinearMass, with Name, Mass and FrictionCoefficient marked ReadOnly
    /// for a property grid. Code can still call the setters, which forward to the parent.
    /// </summary>
    [Serializable]
    public class LiteLinearMassR88LEA : LinearMass
    {

        public LiteLinearMassR88LEA()
        {
        }

        public ToolTipElementLinearMass ToolTipElement
        {
            get
            {
                return (_parent as LinearMass).ToolTipElement;
            }

        }

        [System.ComponentModel.ReadOnly(true)]
        public override string Name
        {
            get
            {
                return _parent.Name;
            }
            set
            {
                _parent.Name = value;

                RaisePropertyChanged(() => Name);
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        [Units(UnitsTypes.mass, UnitsActions.simple)]
        new public double Mass
        {
            get
            {

                return (_parent as LinearMass).Mass;
            }
            set
            {
                (_parent as LinearMass).Mass = value;
                RaisePropertyChanged(() => Mass);
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        new public double FrictionCoefficient
        {
            get
            {
                return (_parent as LinearMass).FrictionCoefficient;
            }
            set
            {
                (_parent as LinearMass).FrictionCoefficient = value;
                RaisePropertyChanged(() => FrictionCoefficient);
            }
        }

        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            base.createDecoratorForLitePropertyGrid(parent);
            // Reads the inclination from the parent argument rather than from the _parent field.
            this.Inclination = (parent as LinearMass).Inclination;
        }
    }

}
