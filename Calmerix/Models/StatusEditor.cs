/*
 * Builds the property grid cell for an axis status as a small icon beside the status text, both
 * read from the grid item's value.
 */
namespace Calmerix.Models
{
    using Calmerix.Helpers.AvalonDock;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Xceed.Wpf.Toolkit.PropertyGrid;
    using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

    /// <summary>
    /// Property grid editor for an axis status: its icon and its name, read only.
    /// </summary>
    public class StatusEditor : ITypeEditor
    {
        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            DockPanel panel = new DockPanel();
            Image icon = new Image { Width = 16, Height = 16, Margin = new Thickness(0, 0, 4, 0) };
            // The one-way binding keeps the icon in step with the status without letting the
            // editor write back; the converter turns the status into an image.
            BindingOperations.SetBinding(icon, Image.SourceProperty, new Binding("Value") { Source = propertyItem, Converter = new AxisStatusToIconConverter(), Mode = BindingMode.OneWay });
            panel.Children.Add(icon);
            // The text shows the value's string form and, as the panel's last child, fills the
            // remaining width.
            TextBlock text = new TextBlock();
            BindingOperations.SetBinding(text, TextBlock.TextProperty, new Binding("Value") { Source = propertyItem, Mode = BindingMode.OneWay });
            panel.Children.Add(text);
            return panel;
        }
    }
}
