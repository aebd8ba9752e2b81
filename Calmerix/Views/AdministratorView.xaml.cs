using System.Windows;

namespace Calmerix.Views
{
    /// <summary>
    /// Interação lógica para AdministratorView.xam
    /// </summary>
    public partial class AdministratorView : Window
    {
        /// <summary>
        /// The window's layout and bindings come from its XAML markup.
        /// </summary>
        public AdministratorView()
        {
            InitializeComponent();
        }
    }
}
