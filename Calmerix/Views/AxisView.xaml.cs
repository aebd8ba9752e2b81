using System.Windows.Controls;
using Calmerix.DataBase;
using Calmerix.ViewModels;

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

        /// <summary>
        /// A motor picked in the list is pre-selected. A list that the document fills again drops
        /// the grid's selection for a moment, which leaves the chosen motor as it is.
        /// </summary>
        private void MotorGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0 && DataContext is AxisDocumentViews doc && doc.PreSelectedItemMotor != e.AddedItems[0])
                doc.PreSelectedItemMotor = (databaseMotorCommon)e.AddedItems[0];
        }
    }
}
