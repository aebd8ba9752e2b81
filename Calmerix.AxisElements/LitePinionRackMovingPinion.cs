/*
 * Wraps a pinion-rack moving pinion held in _parent for a lighter property grid. Name,
 * ToolTipElement, PinionInertia and FrictionCoefficient read and write the parent's values, and
 * each setter raises a change notification for this wrapper. createDecoratorForLitePropertyGrid
 * runs the base setup, then sets both parent transmission efficiencies to 95 and copies the
 * parent's Inclination here.
 */
using Calmerix.Helpers;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

namespace Calmerix.AxisElements
{
    [Serializable()]
    public class LitePinionRackMovingPinion : PinionRackMovingPinion
    {
        #region Properties
        public LitePinionRackMovingPinion()
        {
        }

        /// <summary>
        /// Unlike the two properties below, this casts without a null check, so _parent must be a
        /// PinionRackMovingPinion when it is read.
        /// </summary>
        public ToolTipElementPinionRackMovingPinion ToolTipElement { get { return (_parent as PinionRackMovingPinion).ToolTipElement; } }

        public override string Name
        {
            get
            {
                return _parent.Name;
            }

            set
            {
                _parent.Name = value;
                RaisePropertyChanged(() => this.Name);
            }
        }

        [Units(UnitsTypes.MomentOfInertia, UnitsActions.None)]
        public ProxyInertia PinionInertia
        {
            get
            {
                // When _parent is not a PinionRackMovingPinion, the getter gives null and the
                // setter stores nothing but still raises the notification.
                return _parent as PinionRackMovingPinion != null ? (_parent as PinionRackMovingPinion).PinionInertia : null;
            }

            set
            {
                if (_parent as PinionRackMovingPinion != null) (_parent as PinionRackMovingPinion).PinionInertia = value;
                RaisePropertyChanged(() => this.PinionInertia);
            }
        }

        public double FrictionCoefficient
        {
            get
            {
                // Falls back to 0.0 when _parent is not a PinionRackMovingPinion.
                return _parent as PinionRackMovingPinion != null ? (_parent as PinionRackMovingPinion).FrictionCoefficient : 0.0;
            }

            set
            {
                if (_parent as PinionRackMovingPinion != null) (_parent as PinionRackMovingPinion).FrictionCoefficient = value;
                RaisePropertyChanged(() => this.FrictionCoefficient);
            }
        }
        #endregion Properties


        #region Methods
        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            base.createDecoratorForLitePropertyGrid(parent);

            (_parent as PinionRackMovingPinion).TransmissionEfficiencyBrake = 95;
            (_parent as PinionRackMovingPinion).TransmissionEfficiencyMotor = 95;
            // Copies the parent's Inclination into this element's own Inclination.
            Inclination = (_parent as PinionRackMovingPinion).Inclination;
        }
        #endregion Methods
    }
}
