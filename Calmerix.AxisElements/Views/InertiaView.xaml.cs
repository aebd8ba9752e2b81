using System.Windows;

namespace Calmerix.AxisElements.Views
{
    /// <summary>
    /// The inertia calculator dialog; OK keeps the values edited.
    /// </summary>
    public partial class InertiaView : Window
    {
        public InertiaView()
        {
            InitializeComponent();
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
