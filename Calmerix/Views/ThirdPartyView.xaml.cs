using System.Windows;

namespace Calmerix.Views
{
    /// <summary>
    /// The dialog that edits the third-party motors of the catalogue.
    /// </summary>
    public partial class ThirdPartyView : Window
    {
        public ThirdPartyView()
        {
            InitializeComponent();
        }
    }
}
