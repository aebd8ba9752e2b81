using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// An element of an axis chain. The chain runs from the motor on the left to the load on the
    /// right: NextElement is the neighbour on the load side, PreviousElement the neighbours on the
    /// motor side. The Profile that gives the motion sits at the right end of the chain, or at the
    /// left end in front of the motor.
    /// Each element holds the motion on its load side (InProfile, shared with the OutProfile of
    /// its NextElement) and on its motor side (OutProfile). An update carries the motion from the
    /// profile through the chain, accumulates the inertia, and carries the torque from the load
    /// back to the motor.
    /// </summary>
    [Serializable]
    public abstract class ElementsBase : CommonElementBase
    {
        protected string _name;
        protected double _mass;
        protected double ad;
        protected double ac;
        protected double _externalTorque;
        /// <summary>
        /// The element's own inertia, seen at its motor side (a mass for linear input).
        /// </summary>
        protected double calculatedInertia;
        /// <summary>
        /// The element's own inertia plus everything on its load side, seen at its motor side.
        /// </summary>
        protected double accumulatedDownInertia;
        /// <summary>
        /// The element's own inertia plus everything on its motor side, seen at its motor side.
        /// </summary>
        protected double accumulatedUpInertia;
        protected double _minStabilityratio;
        protected double _maxStabilityratio;
        protected int max_num_of_Previous_Elements = int.MaxValue;

        private ElementsBase _nextElement;
        private readonly List<ElementsBase> _previousElement = new List<ElementsBase>();
        private string _formulaeOfJ = "";
        private string _formulaeOfJSecundary = "";
        private string _formulaeOfKp = "";
        /// <summary>
        /// The Lite element that stands for this one in the chain, once it is decorated.
        /// </summary>
        private ElementsBase _decorator;

        #region Properties

        [Browsable(false)]
        public MovementType InputMovementType { get; protected set; }

        /// <summary>
        /// The load-to-rotor inertia ratios between which the element stays stable to control;
        /// the inertia criterion of the axis reads them from its load element.
        /// </summary>
        [Browsable(false)]
        public double MinStabilityRatio { get { return _minStabilityratio; } }

        [Browsable(false)]
        public double MaxStabilityRatio { get { return _maxStabilityratio; } }

        [Browsable(false)]
        public MovementType OutputMovementType { get; protected set; }

        [Browsable(false)]
        public ElementsBase NextElement
        {
            get { return _nextElement; }
        }

        [Browsable(false)]
        public List<ElementsBase> PreviousElement
        {
            get { return _previousElement; }
        }

        /// <summary>
        /// How far the element lies from the top left corner of the diagram.
        /// </summary>
        [Browsable(false)]
        public double DistanceTopLeftCorner
        {
            get { return Math.Sqrt(Left * Left + Top * Top); }
        }

        #endregion

        #region Linking

        /// <summary>
        /// Links next on the load side of this element. It is refused when this element already
        /// has a next one, when next takes no more feeding elements, or when the movement that
        /// this element gives is not the one that next takes.
        /// </summary>
        public bool SetNextElement(ElementsBase next)
        {
            if (next == null || next == this || _nextElement != null)
                return false;
            if (next._previousElement.Count >= next.max_num_of_Previous_Elements)
                return false;
            bool fits = OutputMovementType == next.InputMovementType
                || OutputMovementType == MovementType.Indiferent || next.InputMovementType == MovementType.Indiferent
                || (next.InputMovementType == MovementType.Only_MotorProfile && this is Profile);
            if (!fits)
                return false;

            _nextElement = next;
            next._previousElement.Add(this);
            InProfile = next.OutProfile;
            UpdateElement();
            return true;
        }

        public void ResetNextElement()
        {
            _nextElement = null;
            InProfile = new ProfileType();
            UpdateElement();
        }

        public void ResetPreviousElement()
        {
            _previousElement.Clear();
            UpdateElement();
        }

        /// <summary>
        /// Whether element lies on the load side of this one.
        /// </summary>
        public bool FindElement(ElementsBase element)
        {
            for (ElementsBase e = _nextElement; e != null; e = e._nextElement)
                if (e == element)
                    return true;
            return false;
        }

        /// <summary>
        /// The end of the chain in the given direction: Left follows the first motor-side
        /// neighbour, Right (and Backwards) the load side.
        /// </summary>
        public ElementsBase FindLastElement(DirectionType direction)
        {
            ElementsBase e = this;
            if (direction == DirectionType.Right_to_Left)
            {
                while (e._previousElement.Count > 0)
                    e = e._previousElement[0];
            }
            else
            {
                while (e._nextElement != null)
                    e = e._nextElement;
            }
            return e;
        }

        /// <summary>
        /// The first element of the type from which an update in the given direction comes: one on
        /// the load side for Right_to_Left, one on the motor side for Left_to_Right.
        /// </summary>
        protected ElementsBase FindElementType(Type type, DirectionType direction)
        {
            if (direction == DirectionType.Right_to_Left)
            {
                for (ElementsBase e = _nextElement; e != null; e = e._nextElement)
                    if (type.IsInstanceOfType(e))
                        return e;
                return null;
            }
            foreach (ElementsBase previous in _previousElement)
            {
                if (type.IsInstanceOfType(previous))
                    return previous;
                ElementsBase found = previous.FindElementType(type, direction);
                if (found != null)
                    return found;
            }
            return null;
        }

        #endregion

        #region Update

        /// <summary>
        /// Recomputes the element. Unknown (a change of this element) recomputes its whole chain
        /// from the end that the motion comes from. Right_to_Left: the motion comes from the load
        /// side; the element computes its motor side, then hands on to its motor-side neighbours.
        /// Left_to_Right: the motion comes from a profile in front of the motor; the element
        /// computes its load side and hands on to its load-side neighbour, whose torque it then
        /// carries back.
        /// </summary>
        public virtual void UpdateElement(DirectionType directionOfTheUpdate = DirectionType.Unknown)
        {
            if (_decorator != null)
            {
                _decorator.UpdateElement(directionOfTheUpdate);
                return;
            }
            if (_parent is ElementsBase parent)
                CopyParameters(parent, this);

            if (directionOfTheUpdate == DirectionType.Unknown)
            {
                ElementsBase first = FindLastElement(DirectionType.Right_to_Left);
                if (first is Profile && first._nextElement != null)
                    first.UpdateElement(DirectionType.Left_to_Right);
                else
                    FindLastElement(DirectionType.Left_to_Right).UpdateElement(DirectionType.Right_to_Left);
                return;
            }

            calculatedInertia = CalculateMyInertia();
            if (directionOfTheUpdate == DirectionType.Right_to_Left)
            {
                if (_nextElement != null)
                    InProfile = _nextElement.OutProfile;
                OutProfile.Time.Clear();
                OutProfile.Time.AddRange(InProfile.Time);
                TransformKinematicProfileWithDirection(DirectionType.Right_to_Left, InProfile, OutProfile);
                CalculateInertiaAndTorque();
                foreach (ElementsBase previous in _previousElement.ToList())
                    previous.UpdateElement(DirectionType.Right_to_Left);
            }
            else
            {
                if (_previousElement.Count > 0)
                    OutProfile = _previousElement[0].InProfile;
                InProfile.Time.Clear();
                InProfile.Time.AddRange(OutProfile.Time);
                TransformKinematicProfileWithDirection(DirectionType.Left_to_Right, OutProfile, InProfile);
                if (_nextElement != null)
                    _nextElement.UpdateElement(DirectionType.Left_to_Right);
                CalculateInertiaAndTorque();
            }
        }

        private void CalculateInertiaAndTorque()
        {
            TransformInertiaToOwn();
            // The open end of the chain carries no load of its own.
            while (InProfile.Torque.Count < InProfile.Time.Count)
                InProfile.Torque.Add(0.0);
            while (InProfile.Power.Count < InProfile.Time.Count)
                InProfile.Power.Add(0.0);
            OutProfile.Torque.Clear();
            OutProfile.Power.Clear();
            TransformTorque();
            OutProfile.RmsTorque = GlobalCalc.RMS_Calcul(OutProfile.Torque, OutProfile.Time);
        }

        /// <summary>
        /// The element's own inertia seen at its motor side.
        /// </summary>
        protected virtual double CalculateMyInertia()
        {
            return 0.0;
        }

        /// <summary>
        /// An inertia on the load side of the element, seen at its motor side.
        /// </summary>
        protected virtual double TransformInertia(double inertia)
        {
            return inertia;
        }

        /// <summary>
        /// The factor from motor-side to load-side position for Left_to_Right, and back for any
        /// other direction.
        /// </summary>
        protected virtual double TransformPosition(DirectionType directionOfTheUpdate)
        {
            return 1.0;
        }

        /// <summary>
        /// Fills Dest's position, speed and acceleration from Origin's, scaled by TransformPosition
        /// in the direction of the update. Dest's time is already Origin's.
        /// </summary>
        protected virtual void TransformKinematicProfileWithDirection(DirectionType directionOfTheUpdate, ProfileType Origin, ProfileType Dest)
        {
            double factor = TransformPosition(directionOfTheUpdate);
            Dest.Position.Clear();
            Dest.Position.AddRange(Origin.Position.Select(x => x * factor));
            Dest.Speed.Clear();
            Dest.Speed.AddRange(Origin.Speed.Select(x => x * factor));
            Dest.Acceleration.Clear();
            Dest.Acceleration.AddRange(Origin.Acceleration.Select(x => x * factor));
        }

        /// <summary>
        /// Accumulates the inertia seen at the element's motor side: down, its own and everything
        /// on its load side; up, its own and everything on its motor side.
        /// </summary>
        protected virtual void TransformInertiaToOwn()
        {
            accumulatedDownInertia = calculatedInertia + (_nextElement != null ? TransformInertia(_nextElement.accumulatedDownInertia) : 0.0);
            accumulatedUpInertia = calculatedInertia + _previousElement.Sum(p => p.InertiaUpSeenAtLoadSide());
        }

        private double InertiaUpSeenAtLoadSide()
        {
            double up = CalculateMyInertia() + _previousElement.Sum(p => p.InertiaUpSeenAtLoadSide());
            double factor = TransformInertia(1.0);
            return factor != 0.0 ? up / factor : 0.0;
        }

        /// <summary>
        /// Builds OutProfile's torque and power from InProfile's load: the load torque carried
        /// through the position factor plus the element's own inertia times its acceleration.
        /// </summary>
        protected virtual void TransformTorque()
        {
            double factor = TransformPosition(DirectionType.Left_to_Right);
            double myInertia = CalculateMyInertia();
            for (int i = 0; i < InProfile.Time.Count; i++)
            {
                double torque = InProfile.Torque[i] * factor + myInertia * OutProfile.Acceleration[i] + _externalTorque;
                OutProfile.Torque.Add(torque);
                OutProfile.Power.Add(torque * OutProfile.Speed[i]);
            }
        }

        /// <summary>
        /// Hands a setting on to a load-side element that moves together with this one.
        /// </summary>
        protected virtual void UpdatePreviousIfSolidary()
        {
        }

        #endregion

        #region Formulae

        protected void setFormulaeOfJ(InertiaForms form)
        {
            _formulaeOfJ = FormulaOf(form);
        }

        /// <summary>
        /// An element whose inertia is given directly has no formula.
        /// </summary>
        protected void setFormulaeOfJ()
        {
            _formulaeOfJ = "";
        }

        protected void setFormulaeOfJSecundary(InertiaForms form)
        {
            _formulaeOfJSecundary = FormulaOf(form);
        }

        protected void setFormulaeOfKp(string formula)
        {
            _formulaeOfKp = formula;
        }

        public string getFormulaeOfJ()
        {
            return _formulaeOfJ ?? "";
        }

        public string getFormulaeOfJSecundary()
        {
            return _formulaeOfJSecundary ?? "";
        }

        public string getFormulaeOfKp()
        {
            return _formulaeOfKp ?? "";
        }

        /// <summary>
        /// The inertia of the forms that Inertia computes, for a mass m: a cylinder of diameters D
        /// and d at eccentricity e, a block of sides a and b.
        /// </summary>
        private static string FormulaOf(InertiaForms form)
        {
            switch (form)
            {
                case InertiaForms.Cylinder: return "m·(D² + d²)/8 + m·e²";
                case InertiaForms.Block: return "m·(a² + b²)/12 + m·e²";
                default: return "";
            }
        }

        #endregion

        #region Versions and Lite decorators

        /// <summary>
        /// Brings an element read from an older file up to this version: what the constructor
        /// alone sets (formulae, stability band, feeding limit) is taken from a new element.
        /// </summary>
        public virtual void updateObjectToNewVersion(ElementsBase newObject)
        {
            _formulaeOfJ = newObject._formulaeOfJ;
            _formulaeOfJSecundary = newObject._formulaeOfJSecundary;
            _formulaeOfKp = newObject._formulaeOfKp;
            _minStabilityratio = newObject._minStabilityratio;
            _maxStabilityratio = newObject._maxStabilityratio;
            max_num_of_Previous_Elements = newObject.max_num_of_Previous_Elements;
        }

        /// <summary>
        /// The Lite element takes the full element's settings and its place in the chain
        /// computations: the full element leaves its chain, and its updates go to this one.
        /// </summary>
        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            base.createDecoratorForLitePropertyGrid(parent);
            if (parent is ElementsBase element)
            {
                CopyParameters(element, this);
                element._nextElement = null;
                element._previousElement.Clear();
                element._decorator = this;
            }
        }

        /// <summary>
        /// The full element takes the decorator's place in the chain, with its links and its
        /// profiles, and computes again.
        /// </summary>
        public override CommonElementBase ReplaceByFullElement()
        {
            if (!(_parent is ElementsBase full))
                return base.ReplaceByFullElement();
            full._decorator = null;
            full._nextElement = _nextElement;
            full._previousElement.Clear();
            full._previousElement.AddRange(_previousElement);
            foreach (ElementsBase previous in _previousElement)
                previous._nextElement = full;
            if (_nextElement != null)
                _nextElement._previousElement[_nextElement._previousElement.IndexOf(this)] = full;
            full.InProfile = InProfile;
            full.OutProfile = OutProfile;
            base.ReplaceByFullElement();
            full.UpdateElement();
            return full;
        }

        /// <summary>
        /// Copies the settings of an element into its Lite decorator: every field of its own
        /// classes, and the base fields that hold settings rather than links, profiles or results.
        /// </summary>
        private static void CopyParameters(ElementsBase from, ElementsBase to)
        {
            const BindingFlags fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = from.GetType(); type != typeof(ElementsBase); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(fields))
                {
                    if (!typeof(Delegate).IsAssignableFrom(field.FieldType))
                        field.SetValue(to, field.GetValue(from));
                }
            }
            to._mass = from._mass;
            to.ad = from.ad;
            to.ac = from.ac;
            to._externalTorque = from._externalTorque;
        }

        #endregion
    }
}
