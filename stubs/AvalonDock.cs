// Stand-in for the docking layout of AvalonDock (not served by a registry here): the panes are
// plain WPF panels, so a tool window can be hidden or moved into a new group of panes, without
// floating or docking by the user.
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.AvalonDock.Layout
{
    /// <summary>
    /// A tool window: its content, shown or hidden.
    /// </summary>
    public class LayoutAnchorable : ContentControl
    {
        public new bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
    }

    /// <summary>
    /// A pane that holds a tool window, taken from wherever it was.
    /// </summary>
    public class LayoutAnchorablePane : ContentControl
    {
        public LayoutAnchorablePane(LayoutAnchorable anchorable)
        {
            if (anchorable.Parent is Panel panel)
                panel.Children.Remove(anchorable);
            else if (anchorable.Parent is ContentControl host)
                host.Content = null;
            Content = anchorable;
        }
    }

    /// <summary>
    /// Panes side by side or one above the other, of the width given.
    /// </summary>
    public class LayoutAnchorablePaneGroup : StackPanel
    {
        public GridLength DockWidth
        {
            get { return new GridLength(Width); }
            set { Width = value.Value; }
        }
    }

    /// <summary>
    /// The panel that holds the groups of panes.
    /// </summary>
    public class LayoutPanel : DockPanel
    {
    }
}
