using System.Windows.Controls;

namespace Calmerix.Views
{
    /// <summary>
    /// The axis document: the element diagram, the motor, drive and accessory selection and the
    /// sizing results of an AxisDocumentViews.
    /// </summary>
    public partial class AxisView : UserControl
    {
        public AxisView()
        {
            InitializeComponent();
        }
    }
}
