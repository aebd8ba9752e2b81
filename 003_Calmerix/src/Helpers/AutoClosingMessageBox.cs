using Calmerix.ViewModels;
using Calmerix.Views;

namespace Calmerix.Helpers
{
    public class AutoClosingMessageBox
    {
        private string _caption;
        private AutoClosingMessageBox(string text, string caption, int timeout)
        {
            _caption = caption;
            var waitWindowVM = new WaitWindowVM(text, caption);
            // Show is non-modal, so this returns at once and leaves the window open.
            new WaitWindow { DataContext = waitWindowVM }.Show();
           
        }

        /// <summary>
        /// Building the instance opens the window; the caller gets no handle to it.
        /// </summary>
        public static void Show(string text, string caption, int timeout)
        {
            var messageBox = new AutoClosingMessageBox(text, caption, timeout);
        }
    }
}
