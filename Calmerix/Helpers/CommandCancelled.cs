namespace Calmerix.Helpers
{
    /// <summary>
    /// Enum used for manage each action when user cancell execution of command
    /// </summary>
    public enum CommandCancelled
    {
        /// <summary>
        /// None, value 0, is the default and means nothing was cancelled.
        /// </summary>
        None,
        IsCancelledFirstWindow,
        IsCancelledSecondWindow
    }
}
