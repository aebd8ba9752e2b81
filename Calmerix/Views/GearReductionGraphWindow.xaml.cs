/*
 * A window that shows a gear-reduction graph bound to the view model it is given. When it closes,
 * it clears the graph control's progress bar and turns off the cancel flag on that view model,
 * which it casts to AxisDocumentViews.
 */
using Calmerix.ViewModels;
using System.Windows;


namespace Calmerix.Views
{
    /// <summary>
    /// Interaction logic for GearReductionGraphWindow.xaml
    /// </summary>
    public partial class GearReductionGraphWindow 
    {
        private BaseViewModel VM;

        public GearReductionGraphWindow(BaseViewModel vm)
        {
            VM = vm;
            InitializeComponent();
            this.DataContext = VM;
        }
        private void GRUC_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
	
        }

        /// <summary>
        /// The cleanup runs before base.OnClosing raises the Closing event. This means it has
        /// already happened even if a handler cancels the close.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            GRUC.cleanProgressBar();
            (VM as AxisDocumentViews).Cancel_GBO_enable = false;
            base.OnClosing(e);
        }
    }
}
