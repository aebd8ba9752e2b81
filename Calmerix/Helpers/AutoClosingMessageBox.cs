using System;
using System.Windows.Threading;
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
            // Show is non-modal, so this returns at once; the window closes itself once the
            // timeout, in milliseconds, has passed.
            var window = new WaitWindow { DataContext = waitWindowVM };
            window.Show();
            var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(timeout) };
            timer.Tick += (sender, e) => { timer.Stop(); window.Close(); };
            timer.Start();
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
