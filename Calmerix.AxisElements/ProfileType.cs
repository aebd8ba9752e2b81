using System;
using System.Collections.Generic;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// The motion and load at one side of an element, sample by sample, in SI: time [s], position
    /// [m or rad], speed, acceleration, torque [N·m or N] and power [W], and the RMS of the
    /// torque.
    /// </summary>
    [Serializable]
    public class ProfileType
    {
        public List<double> Time { get; set; } = new List<double>();
        public List<double> Position { get; set; } = new List<double>();
        public List<double> Speed { get; set; } = new List<double>();
        public List<double> Acceleration { get; set; } = new List<double>();
        public List<double> Torque { get; set; } = new List<double>();
        public List<double> Power { get; set; } = new List<double>();
        public double RmsTorque { get; set; }
    }
}
