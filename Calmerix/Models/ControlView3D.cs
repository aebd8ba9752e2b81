namespace Calmerix.Models
{
    /// <summary>
    /// Used to manipulate camera action
    /// </summary>
    public enum ControlView3D
    {
        /// <summary>
        /// Stoped
        /// </summary>
        Stop,

        /// <summary>
        /// Play
        /// </summary>
        Play,
        
        /// <summary>
        /// Paused
        /// </summary>
        Pause,

        /// <summary>
        /// Rewind
        /// </summary>
        Rewind,

        /// <summary>
        /// Fast forward
        /// </summary>
        Ffwd
    };
}
