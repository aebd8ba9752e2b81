using Calmerix.AxisElements;
using Calmerix.Helpers;
using Calmerix.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calmerix.ViewModels
{

    /// <summary>
    /// Serializable model pairing an axis's name and link ID with display settings and the time,
    /// speed and power series from the axis's motor output profile.
    /// </summary>
    [Serializable]
    public class LinkedProfileModel : NotificationObject
    {
        private double _timeShift;
        private double _timeToShow;
        private bool _isVisible;

        public LinkedProfileModel(Axis axis, int _linkId)
        {
            _timeToShow = 1;
            _isVisible = true;


            Name = axis.Name;
            LinkID = _linkId;

            // Only items whose immediate base type is Motor match; a Motor subclass derived
            // through another class does not, and without a match the three lists stay null.
            if (axis.Items.Any(c => c.GetType().BaseType == typeof(Motor)))
            {
                // The first matching item becomes the integrated motor, and its profile fills the
                // lists right away.
                IntegratedMotor = axis.Items.First(c => c.GetType().BaseType == typeof(Motor)) as ElementsBase;
                UpdateListOfValues(IntegratedMotor);
            }

        }
        public int LinkID { get; set; }
        public string Name { get; set; }
        public ElementsBase IntegratedMotor { get; set; }
        public double TimeShift
        {
            get
            {
                return _timeShift;
            }
            set
            {
                if (_timeShift != value)
                {
                    // Negative shifts clamp to zero: setting -2.5 stores 0. The inequality check
                    // runs before clamping, so with a stored 0, setting -3 still raises a change
                    // notification.
                    if (value < 0)
                    {
                        _timeShift = 0;
                    }
                    else
                    {
                        _timeShift = value;
                    }
                    RaisePropertyChanged(() => TimeShift);
                }
            }
        }
        public double TimeToShow
        {
            get
            {
                return _timeToShow;
            }
            set
            {
                if (_timeToShow != value)
                {
                    _timeToShow = value;
                    RaisePropertyChanged(() => TimeToShow);
                }
            }
        }
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;
                    RaisePropertyChanged(() => IsVisible);
                }
            }
        }
        public List<double> TimeList { get; set; }
        public List<double> SpeedList { get; set; }
        public List<double> PowerList { get; set; }
        


        /// <summary>
        /// The three lists are assigned by reference from the motor's output profile, so later
        /// changes to those profile lists show up here without another call.
        /// </summary>
        public void UpdateListOfValues(ElementsBase motor)
        {
            TimeList = motor.OutProfile.Time;
            SpeedList = motor.OutProfile.Speed;
            PowerList = motor.OutProfile.Power;
        }

    }
}
