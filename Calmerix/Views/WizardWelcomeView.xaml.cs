/*
 * Code-behind for the welcome view; the constructor only loads the XAML markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calmerix.Views
{
    /// <summary>
    /// Interaction logic for WizardWelcomeView.xaml
    /// </summary>
    public partial class WizardWelcomeView : UserControl
    {
        public WizardWelcomeView()
        {
            this.InitializeComponent();
        }
    }
}
