namespace Calmerix.Reports
{
    /// <summary>
    /// Enum to define the type of Chequeo to execute
    /// </summary>
    public enum AxisCheckType
    {
        /// <summary>
        /// Check the PartList
        /// </summary>
        PartList,

        /// <summary>
        /// Check the Graph
        /// </summary>
        Graphs,

        /// <summary>
        /// Check the Mechanical elements
        /// </summary>
        MecElements,

        /// <summary>
        /// Check the Display formulae
        /// </summary>
        DisplayFormulae,


        /// <summary>
        /// Check the Sizing results
        /// </summary>
        SizingResults
    }
}
