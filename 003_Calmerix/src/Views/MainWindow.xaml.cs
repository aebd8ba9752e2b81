using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout;
using Calmerix.ViewModels;



namespace Calmerix.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {

        /// <summary>
        /// Sets the localization culture to en-GB for the whole application at startup.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-GB");
            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = ci;
            this.Closing += MyWindow_Closing;
        }

        /// <summary>
        /// Closing is always cancelled, so this window can never be closed by the user.
        /// </summary>
        private void MyWindow_Closing(object sender, CancelEventArgs e)
        {
            //cancela a operacao de fecho
            e.Cancel = true;
        }


        public void setVisibilityOfAnchorableToolBoxAxis(bool value)
        {
            AnchorableAxisToolBox.IsVisible = value;
            // Hiding the axis toolbox re-docks the machine toolbox in a new horizontal group 140
            // units wide; showing it adds nothing back.
            if (!value)
            {
                LayoutAnchorablePaneGroup lap = new LayoutAnchorablePaneGroup();
                lap.Orientation = System.Windows.Controls.Orientation.Horizontal;
                lap.DockWidth = new GridLength(140);
                lap.Children.Add(new LayoutAnchorablePane(AnchorableControlMachineToolBox));
                xceedPanel.Children.Add(lap);

            }
        }



    }
}
