/*
 * Wraps a RackPinion held in _parent: each overridden property reads and writes that parent, then
 * raises its own change notice, so a bound grid refreshes while the values stay on the parent. The
 * decorator method loads the parent with fixed defaults and copies its inclination here.
 */
using System;
using System.ComponentModel;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    [Serializable]
    public class LiteRackPinion : RackPinion
    {
        /// <summary>
        /// base() runs the RackPinion constructor, so each wrapper still draws a name from that
        /// class's counter.
        /// </summary>
        public LiteRackPinion()
            : base()
        {
        }

        public override ToolTipElementRackPinion ToolTipElement
        {
            get { return (_parent as RackPinion).ToolTipElement; }
        }

        public override string Name
        {
            get { return _parent.Name; }
            set { 
                _parent.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        [Units(UnitsTypes.Inertia, UnitsActions.Inout)]
        public override Inertia PinionInertia
        {
            get { return (_parent as RackPinion).PinionInertia; }
            set
            {
                (_parent as RackPinion).PinionInertia = value;
                RaisePropertyChanged(() => PinionInertia);
            }
        }

        [Units(UnitsTypes.Weigth, UnitsActions.Text)]
        public override double RackMass
        {
            get { return (_parent as RackPinion).RackMass; }
            set
            {
                (_parent as RackPinion).RackMass = value;
                RaisePropertyChanged(() => RackMass);
            }
        }

        [ReadOnly(true)]
        public override double FrictionCoefficient
        {
            get { return (_parent as RackPinion).FrictionCoefficient; }
            set
            {
                (_parent as RackPinion).FrictionCoefficient = value;
                RaisePropertyChanged(() => FrictionCoefficient);
            }
        }

        /// <summary>
        /// After the base call, writes efficiencies of 95, friction 0.1 and rack mass 1 through the
        /// parent's setters, which clamp and update it.
        /// </summary>
        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            base.createDecoratorForLitePropertyGrid(parent);

            (_parent as RackPinion).TransmissionEfficiencyBrake = 95;
            (_parent as RackPinion).TransmissionEfficiencyMotor = 95;

            (_parent as RackPinion).FrictionCoefficient = 0.1;
            (_parent as RackPinion).RackMass = 1f;

            // Inclination has no override here, so this stores the value on this object through
            // the inherited clamping setter.
            Inclination = (_parent as RackPinion).Inclination;
        }
    }
}
