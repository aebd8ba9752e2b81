using System.Windows;
using System.Windows.Controls;

namespace Calmerix.Views
{
    /// <summary>
    /// Interaction logic for WizardProjectView.xaml
    /// </summary>
    public partial class WizardProjectView : UserControl
    {
        /// <summary>
        /// This view has no code-behind logic; its project, author and customer fields are declared
        /// in the XAML.
        /// </summary>
        public WizardProjectView()
        {
            InitializeComponent();
        }
    }
}
