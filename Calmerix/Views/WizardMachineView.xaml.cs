using System.Windows.Controls;

namespace Calmerix.Views
{
    /// <summary>
    /// Interaction logic for WizardMachineView.xaml
    /// </summary>
    public partial class WizardMachineView : UserControl
    {
        /// <summary>
        /// This view has no code-behind logic; its text boxes and combo box are declared in the
        /// XAML.
        /// </summary>
        public WizardMachineView()
        {
            this.InitializeComponent();
        }
    }
}
