namespace Calmerix.Helpers
{
    /// <summary>
    /// Defines the enumeration of the several
    /// menu items for robot menu.
    /// </summary>
    public enum RobotMenuItems
    {
        /// <summary>
        /// Menu item to synchronize and simulate robot ghost.
        /// </summary>
        Item_RobotSynchronizeAndSimulate,

        /// <summary>
        /// Menu item to stop the Synchronization and simulation.
        /// </summary>
        Item_RobotStopSynchronizeAndSimulate,

        /// <summary>
        /// Menu item to save the DataPoints.
        /// </summary>
        Item_RobotSaveDataPoints,

        /// <summary>
        /// Menu item to import the a result file.
        /// </summary>
        Item_RobotImportFileResult
    }
}
