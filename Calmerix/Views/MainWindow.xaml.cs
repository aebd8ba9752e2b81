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
        /// Closing the window runs File > Exit, which asks to save and ends the program; the
        /// close itself is cancelled, so a cancelled exit leaves the window open.
        /// </summary>
        private void MyWindow_Closing(object sender, CancelEventArgs e)
        {
            //cancela a operacao de fecho
            e.Cancel = true;
            (DataContext as MainWindowViewModel)?.Menu_Exit_Project.Execute(null);
        }


        /// <summary>
        /// Dragging a toolbox item carries it to a diagram, where it is added.
        /// </summary>
        private void ToolBoxItem_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var element = sender as FrameworkElement;
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed && element?.DataContext is DiagramDesigner.Helpers.ToolBoxData data)
                DragDrop.DoDragDrop(element, data, DragDropEffects.Copy);
        }

        private void ProjectTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            (DataContext as MainWindowViewModel)?.SelectedItemChangedCommand.Execute(e.NewValue);
        }

        private void ProjectTree_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            object item = (sender as TreeView)?.SelectedItem;
            if (item != null)
                (DataContext as MainWindowViewModel)?.OpenTabViewCommand.Execute(item);
        }

        private void PropertyGrid_PropertyValueChanged(object sender, System.EventArgs e)
        {
            (DataContext as MainWindowViewModel)?.PropertyValueChangedCommand.Execute(null);
        }

        public void setVisibilityOfAnchorableToolBoxAxis(bool value)
        {
            AnchorableAxisToolBox.IsVisible = value;
            // Hiding the axis toolbox re-docks the machine toolbox, once, in a new horizontal group
            // 140 units wide; showing it adds nothing back.
            if (!value && !(AnchorableControlMachineToolBox.Parent is LayoutAnchorablePane))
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
