/*
 * Code-behind that only loads its XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace Calmerix.Views
{
    public partial class WizardView : UserControl
    {
        public WizardView()
        {
            this.InitializeComponent();
        }
    }
}
