namespace Calmerix.ViewModels
{
    /// <summary>
    /// The message and caption of a wait window.
    /// </summary>
    public class WaitWindowVM : BaseViewModel
    {
        public WaitWindowVM(string text, string caption)
        {
            Text = text;
            Caption = caption;
        }

        public string Text { get; private set; }

        public string Caption { get; private set; }
    }
}
