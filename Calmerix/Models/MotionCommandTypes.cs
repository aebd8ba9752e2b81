namespace Calmerix.Models
{
    /// <summary>
    /// Object that defines some
    /// global enumerations.
    /// All items are used for define the
    /// our interno Types.
    /// </summary>
    public enum MotionCommandTypes
    {
        /// <summary>
        /// Move the robot to the absolute position.
        /// </summary>
        MoveTimeAbsolute,

        /// <summary>
        /// Synchronize with the Conveyor.
        /// </summary>
        SyncLinearConveyor,

        /// <summary>
        /// Define the Sync Out status.
        /// </summary>
        SyncOut
    }
}
