namespace Calmerix.Models
{
    using Calmerix.Helpers;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// A point of a robot's path: the move that reaches it, with its load and time. The moves
    /// (absolute, synchronised with a conveyor, leaving a conveyor) derive from it.
    /// </summary>
    [Serializable]
    public class PointXYZ : NotificationObject
    {
        protected UInt32 _numConveyor;

        /// <summary>
        /// How many conveyors the robot can follow.
        /// </summary>
        [Browsable(false)]
        public UInt32 NumOfConveyors { get; set; } = 2;

        /// <summary>
        /// The move that leads to this point and the move that leaves it.
        /// </summary>
        [Browsable(false)]
        public Combinations AvailablePointCombination { get; set; } = Combinations.UNKNOWN;

        /// <summary>
        /// The time the move takes [ms].
        /// </summary>
        [Browsable(false)]
        public UInt32 PointCycleTime { get; set; }

        /// <summary>
        /// The load that the robot carries on this move [kg].
        /// </summary>
        [Category("Inputs")]
        [DisplayName("LOAD [kg]")]
        public double Load { get; set; }

        /// <summary>
        /// Set when the buffer and transition modes do not suit the moves around the point.
        /// </summary>
        [Browsable(false)]
        public bool IsBadConfigurationTransitionFilter { get; set; }
    }
}
