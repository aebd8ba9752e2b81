using System.Windows;

namespace Calmerix.Views
{
    /// <summary>
    /// Interação lógica para CustomerView.xam
    /// </summary>
    public partial class CustomerView : Window
    {
        /// <summary>
        /// The window's layout and bindings come from its XAML markup.
        /// </summary>
        public CustomerView()
        {
            InitializeComponent();
        }
    }
}
