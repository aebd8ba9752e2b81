/*
 * Exposes a reduced belt conveyor property set that reads and writes through to a parent
 * BeltConveyor held in _parent, instead of using its own inherited fields. Each forwarded property
 * casts _parent with "as", so _parent must be a BeltConveyor; otherwise the cast yields null and
 * the access throws. createDecoratorForLitePropertyGrid applies the Lite defaults to the parent,
 * making the slave pulley the same object as the drive. It also subscribes UpdateInertia so the
 * drive and slave rows refresh together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    [Serializable]
    public class LiteBeltConveyor : BeltConveyor
    {
        public LiteBeltConveyor() : base() { }
        #region Properties

        /// <summary>
        /// The parent's tooltip is shown, not the one this instance built in its own constructor.
        /// </summary>
        public new ToolTipElementBeltConveyor ToolTipElement { get { return (_parent as BeltConveyor).ToolTipElement; } }
        public override string Name
        {
            // The name lives only on the parent; this instance's inherited _name is left unused by
            // this property.
            get { return _parent.Name; }
            set
            {
                _parent.Name = value;
                this.RaisePropertyChanged(() => Name);
            }
        }

        [Units(UnitsTypes.InertiaMoment, UnitsActions.SetAutomatic)]
        public new Inertia DrivePulleyInertia
        {
            get { return (_parent as BeltConveyor).DrivePulleyInertia; }
            set
            {
                // The grid rows follow the new drive pulley from here on.
                DrivePulleyInertia.PropertyChanged -= UpdateInertia;
                (_parent as BeltConveyor).DrivePulleyInertia = value;
                (_parent as BeltConveyor).DrivePulleyInertia.CopyTo((_parent as BeltConveyor).SlavePulleyInertia);
                // The subscription moves to the parent's new drive object. Before this, the new
                // drive was passed to CopyTo with the parent's slave as target, keeping the slave
                // tied to the drive.
                DrivePulleyInertia.PropertyChanged += UpdateInertia;
                // Null event arguments are fine here, since UpdateInertia ignores its arguments.
                UpdateInertia(this, null);
            }
        }

        [Units(UnitsTypes.InertiaMoment, UnitsActions.SetAutomatic)]
        public new SlaveLiteInertia SlavePulleyInertia
        {
            // A new SlaveLiteInertia wrapping the current drive is built on every read, so the
            // slave row always reflects the drive.
            get { return new SlaveLiteInertia(this.DrivePulleyInertia); }
        }

        [Units(UnitsTypes.Mass, UnitsActions.SetManual)]
        public new double BeltMass
        {
            // The parent's setter does the clamping; negative masses are stored there as 0.
            get { return (_parent as BeltConveyor).BeltMass; }
            set
            {
                (_parent as BeltConveyor).BeltMass = value;
                this.RaisePropertyChanged(() => BeltMass);
            }
        }

        public new double FrictionCoefficient
        {
            get { return (_parent as BeltConveyor).FrictionCoefficient; }
            set
            {
                (_parent as BeltConveyor).FrictionCoefficient = value;
                this.RaisePropertyChanged(() => FrictionCoefficient);
            }
        }

        [Units(UnitsTypes.ForceForMass, UnitsActions.SetManual)]
        public new double FrictionConstant
        {
            get { return (_parent as BeltConveyor).FrictionConstant; }
            set
            {
                (_parent as BeltConveyor).FrictionConstant = value;
                this.RaisePropertyChanged(() => FrictionConstant);
            }
        }

        #endregion
        /// <summary>
        /// Runs the base decorator setup first, then writes the Lite defaults into the parent.
        /// These defaults are a zero friction constant, 100 percent efficiencies, and the drive
        /// pulley object assigned as the slave, so one object then backs both pulleys.
        /// </summary>
        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            base.createDecoratorForLitePropertyGrid(parent);
            //Belt Conveyor Defaults for Lite
            (_parent as BeltConveyor).FrictionConstant = 0;
            (_parent as BeltConveyor).SlavePulleyInertia = (_parent as BeltConveyor).DrivePulleyInertia;
            (_parent as BeltConveyor).TransmissionEfficiencyBrake = 100;
            (_parent as BeltConveyor).TransmissionEfficiencyMotor = 100;
            // Inclination is not forwarded, so the parent's value is copied into this instance's
            // own field through the inherited clamping setter.
            Inclination = (_parent as BeltConveyor).Inclination;
            // Subscribes to the current drive object; the DrivePulleyInertia setter moves the
            // subscription when the drive is replaced.
            DrivePulleyInertia.PropertyChanged += UpdateInertia;
        }

        /// <summary>
        /// Both rows are raised because the slave value is derived from the drive.
        /// </summary>
        private void UpdateInertia(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(() => DrivePulleyInertia);
            this.RaisePropertyChanged(() => SlavePulleyInertia);
        }
    }
}
