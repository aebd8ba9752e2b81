using System.Windows;

namespace Calmerix.Views
{
    /// <summary>
    /// Interação lógica para ControllerModelView.xam
    /// </summary>
    public partial class ControllerModelView : Window
    {
        /// <summary>
        /// The window's layout and bindings come from its XAML markup.
        /// </summary>
        public ControllerModelView()
        {
            InitializeComponent();
        }
    }
}
