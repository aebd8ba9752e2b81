namespace Calmerix.Models
{
    /// <summary>
    /// Enum that reflects the three possible
    /// states of a connected objects.
    /// Mta: Represents a Machine trajectory.
    /// Slc: Represents a Synchronize Linear Conveyor.
    /// So:  Represents a Synchronize Out.
    /// 
    /// The enum is composed by 
    /// TO_FROM
    /// since the direction of the connection is important.
    /// So the connection between the different
    /// objects, means a type of interpolation.
    /// </summary>
    public enum Combinations
    {

        /// <summary>
        /// Mta to Mta
        /// </summary>
        Mta_Mta, // 0

        /// <summary>
        /// Mta to Slc
        /// </summary>
        Mta_Slc, // 1

        /// <summary>
        /// Slc to Mta
        /// </summary>
        Slc_Mta, // 2

        /// <summary>
        /// Slc to Slc
        /// </summary>
        Slc_Slc, // 3

        /// <summary>
        /// Slc to So
        /// </summary>
        Slc_So, // 4

        /// <summary>
        /// So to Mta
        /// </summary>
        So_Mta, // 5

        /// <summary>
        /// So to Slc
        /// </summary>
        So_Slc, // 6
        UNKNOWN
    };
}
