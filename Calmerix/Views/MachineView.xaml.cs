/*
 * A machine view that takes keyboard focus when it loads and when something is dragged over it. It
 * collapses the ExpanderLink expander when a mouse button is released outside it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Calmerix.ViewModels;

namespace Calmerix.Views
{
    /// <summary>
    /// Interaction logic for MachineView.xaml
    /// </summary>
    public partial class MachineView
    {
        public MachineView()
        {
            InitializeComponent();
            Focusable = true;
            // Focus is requested on Loaded, once the control is in the visual tree, rather than in
            // the constructor.
            Loaded += KeyboardFocusEvent;
        }

        private void KeyboardFocusEvent(object sender, RoutedEventArgs e)
        {
            // Exceptions here are swallowed, so a failed focus attempt does not interrupt loading.
            try
            {
                Keyboard.Focus(this);
            }
            catch (Exception)
            {
                // fails sometimes for reasons I don't understand
            }
        }

        private void DesignerCanvas_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Drop_DragEnter(object sender, DragEventArgs e)
        {
            // Focusable is set again so the focus call can still succeed if it was switched off
            // after construction.
            Focusable = true;
            Keyboard.Focus(this);
            e.Handled = true;
        }

        private void UserControl_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // The source may be a content element such as a text Run, which is not a Visual. In
            // that case the cast gives null and the expander stays as it is.
            Visual v = e.OriginalSource as Visual;
            if (v != null)
            {
                // For example, releasing the mouse over a button elsewhere collapses the expander,
                // while releasing it inside the expander, or on any Border, leaves it open.
                if (!(v.IsDescendantOf(ExpanderLink)) && !(v is System.Windows.Controls.Border))
                {
                    ExpanderLink.IsExpanded = false;
                }
            }
        }

       
    }
}
