/*
 * Holds the motor and load revolution counts of a reduction and keeps Ratio as motor over load,
 * recomputing it whenever either count changes. Each count stays between 1 and 10000: an input
 * below 1 becomes 1, and an input above 10000 falls back to the default of 10. Ratio can also be
 * set directly and keeps that value until a count changes.
 */
using Microsoft.VisualBasic;
using Calmerix.Helpers;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Windows;

namespace Calmerix.AxisElements
{
    [Serializable]
    [Editor(typeof(RatioEditor), typeof(RatioEditor))]
    public class ReductRatio : NotificationObject
    {
        double _loadRev;
        double _motorRev;
        double _ratioRev;
        /// <summary>
        /// These fallbacks are used at construction and for counts above 10000.
        /// </summary>
        double _loadRevDefault = 10;
        double _motorRevDefault = 10;

        /// <summary>
        /// Starts at 10 over 10, so Ratio begins at 1.
        /// </summary>
        public ReductRatio()
        {
            _loadRev = _loadRevDefault;
            _motorRev = _motorRevDefault;
            UpdateRatio();
        }

        [NotifyParentProperty(true)]
        [LocalizedDisplayNameAttribute("LoadRevolutions", UnitsTypes.Ratio, typeof(Properties.AxisElements))]
        public double LoadRevolutions
        {
            get
            {
                return _loadRev;
            }
            set
            {
                if (_loadRev != value)
                {
                    // For example, 0.5 becomes 1, and 20000 becomes 10 rather than 10000.
                    if (value < 1)
                    {
                        _loadRev = 1d;
                    }
                    else if (value > 10000)
                    {
                        _loadRev = _loadRevDefault;
                    }
                    else
                    {
                        _loadRev = value;
                    }
                    // Ratio is updated and notified before this count is; motor 30 over load 10
                    // gives 3.
                    UpdateRatio();
                    RaisePropertyChanged(() => LoadRevolutions);
                }
            }
        }

        [NotifyParentProperty(true)]
        [LocalizedDisplayNameAttribute("MotorRevolutions", UnitsTypes.Ratio, typeof(Properties.AxisElements))]
        public double MotorRevolutions
        {
            get
            {
                return _motorRev;
            }
            set
            {
                if (_motorRev != value)
                {
                    if (value < 1)
                    {
                        _motorRev = 1d;
                    }
                    else if (value > 10000)
                    {
                        _motorRev = _motorRevDefault;
                    }
                    else
                    {
                        _motorRev = value;
                    }
                    UpdateRatio();
                    RaisePropertyChanged(() => MotorRevolutions);
                }
            }
        }

        [NotifyParentProperty(true)]
        [System.ComponentModel.Browsable(false)]
        public double Ratio
        {
            get
            {
                return _ratioRev;
            }
            set
            {
                // A directly assigned value is not range-checked, and the next count change
                // overwrites it.
                if (_ratioRev != value)
                {
                    _ratioRev = value;
                    RaisePropertyChanged(() => Ratio);
                }
            }
        }

        /// <summary>
        /// Neither count can drop below 1, so the division never divides by zero.
        /// </summary>
        public void UpdateRatio()
        {
            Ratio = (_motorRev / _loadRev);
        }
    }
}
