namespace Calmerix.Models
{
    /// <summary>
    /// Define the possible options of view 2D
    /// </summary>
    public enum TipeView2D
    {
        /// <summary>
        /// TopView
        /// </summary>
        TopView,
        
        /// <summary>
        /// FrontView
        /// </summary>
        FrontView,

        /// <summary>
        /// A front view in the specified axes direction
        /// </summary>
        AxisX,

        /// <summary>
        /// A front view in the specified axes direction
        /// </summary>
        AxisY,
        
        /// <summary>
        /// A front view in the specified axes direction
        /// </summary>
        AxisZ,

        /// <summary>
        /// Isometric view
        /// </summary>
        AxisXYZ
    };
}
