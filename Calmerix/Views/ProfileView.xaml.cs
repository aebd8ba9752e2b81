using System.Windows;

namespace Calmerix.Views
{
    /// <summary>
    /// The dialog that edits the instructions of a profile.
    /// </summary>
    public partial class ProfileView : Window
    {
        public ProfileView()
        {
            InitializeComponent();
        }
    }
}
