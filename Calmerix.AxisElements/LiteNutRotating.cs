/*
 * Exposes a reduced property set for a rotating-nut screw element that reads and writes through to
 * a parent NutRotating held in _parent. Each forwarded property casts _parent with "as", so
 * _parent must be a NutRotating before any of them is used. The parent's own setters do the
 * clamping and call UpdateElement. This class only re-raises its own PropertyChanged.
 * createDecoratorForLitePropertyGrid sets the Lite efficiency defaults on the parent and copies
 * the parent's inclination locally.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.DataAnnotations;
using Calmerix.Helpers;
using System.Security.Permissions;

namespace Calmerix.AxisElements
{
    [Serializable]
    public class LiteNutRotating : NutRotating
    {
        public LiteNutRotating() : base() { }
        #region Properties

        /// <summary>
        /// The parent's tooltip is returned.
        /// </summary>
        public new ToolTipElementNutRotating ToolTipElement { get { return (_parent as NutRotating).ToolTipElement; } }
        public override string Name
        {
            get { return _parent.Name; }
            set
            {
                // Only the parent stores the name.
                _parent.Name = value;
                this.RaisePropertyChanged(() => Name);
            }
        }

        [Units(UnitsTypes.InertiaMoment, UnitsActions.SetAutomatic)]
        public new Inertia ScrewInertia
        {
            get { return (_parent as NutRotating).ScrewInertia; }
            set
            {
                (_parent as NutRotating).ScrewInertia = value;
                this.RaisePropertyChanged(() => ScrewInertia);
            }
        }

        [Units(UnitsTypes.InertiaMoment, UnitsActions.SetAutomatic)]
        public new Inertia NutOuterInertia
        {
            get { return (_parent as NutRotating).NutOuterInertia; }
            set
            {
                (_parent as NutRotating).NutOuterInertia = value;
                this.RaisePropertyChanged(() => NutOuterInertia);
            }
        }

        [Units(UnitsTypes.Length, UnitsActions.SetManual)]
        public new double ScrewPitch
        {
            get { return (_parent as NutRotating).ScrewPitch; }
            set
            {
                (_parent as NutRotating).ScrewPitch = value;
                this.RaisePropertyChanged(() => ScrewPitch);
            }
        }

        public new double FrictionCoefficient
        {
            get { return (_parent as NutRotating).FrictionCoefficient; }
            set
            {
                (_parent as NutRotating).FrictionCoefficient = value;
                this.RaisePropertyChanged(() => FrictionCoefficient);
            }
        }
        #endregion

        /// <summary>
        /// After base setup, the Lite defaults fix both efficiencies at 95 on the parent.
        /// Inclination is not forwarded, so the parent's value is copied into this instance's own
        /// field.
        /// </summary>
        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            base.createDecoratorForLitePropertyGrid(parent);
            // Nut Rotating Defaults for Lite
            (_parent as NutRotating).TransmissionEfficiencyBrake = 95;
            (_parent as NutRotating).TransmissionEfficiencyMotor = 95;
            Inclination = (_parent as NutRotating).Inclination;
        }
    }
}
