using System.Windows;

namespace Calmerix.Views
{
    /// <summary>
    /// A window that shows a message while something runs.
    /// </summary>
    public partial class WaitWindow : Window
    {
        public WaitWindow()
        {
            InitializeComponent();
        }
    }
}
