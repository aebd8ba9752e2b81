using Calmerix.Helpers;
using Calmerix.Views;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
using Calmerix.AxisElements.Properties;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// Axis property editor for slave axis inertia
    /// </summary>
    public class SlaveInertiaEditor : ITypeEditor
    {
        Label label;
        PropertyItem PropertyItem;

        /// <summary>
        /// Wire inertia editor
        /// </summary>
        /// <param name="propertyItem"></param>
        /// <returns></returns>
        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            PropertyItem = propertyItem;

            // Create the container grid
            DockPanel Panel = new DockPanel();
            Panel.LastChildFill = true;

            // Slave inertia element
            label = new Label();
            // This text holds until the binding below is set and is replaced as soon as the
            // binding resolves.
            label.Content = "xyz";

            Panel.Children.Add(label);


            // Bind the grid data to the selected element properties
            var binding = new Binding("Value.TotalInertia");
            // The source is the PropertyItem rather than the element, so the path starts at
            // "Value"; when the selected element changes, the label follows without the editor
            // being rebuilt.
            binding.Source = PropertyItem;
            binding.Converter = new InertiaValueConverter();
            binding.ValidatesOnExceptions = true;
            binding.ValidatesOnDataErrors = true;
            // OneWay because the total inertia is computed from the axis and is only shown; the
            // converter only has to convert in one direction, model to view.
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(label, ContentControl.ContentProperty, binding);



            return Panel;
        }

    }


    /// <summary>
    /// Summary description for ToolTipEditor.
    /// </summary>
    public class ToolTipEditor : ITypeEditor
    {

        // Module help tip window instance
        Window dlg = new System.Windows.Window();


        /// <summary>
        /// Open the module help tip window for the specific 
        /// Axis Element object
        /// </summary>
        /// <param name="propertyItem"></param>
        /// <returns></returns>
        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            DockPanel panel = new DockPanel();
            panel.LastChildFill = false;
            Button b = new Button();
            // The label comes from the localized resources, so its width follows the language;
            // docking it to the left keeps the button at its natural width instead of stretching
            // across the cell.
            b.Content = Properties.AxisElements.HelpString;
            b.Click += this.bt_Click;
            DockPanel.SetDock(b, Dock.Left);
            panel.Children.Add(b);
            return panel;
        }

        /// <summary>
        /// Factory design pattern.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_Click(object sender, RoutedEventArgs e)
        {

            // Initialize the dialog
            dlg = FactoryOfViews();
            // The window is a shared singleton, so the handler is taken off before it is attached
            // again and each click leaves one.
            dlg.Closing -= new System.ComponentModel.CancelEventHandler(DataWindow_Closing);
            dlg.Closing += new System.ComponentModel.CancelEventHandler(DataWindow_Closing);
           

            // Set dialog visibility
            try
            {
                // Topmost keeps the help window above the property grid's host window, which would
                // otherwise cover it after focus returns there.
                dlg.Topmost = true;
                dlg.Show();

            }
            catch (Exception ex)
            {
                // Show the message box.
                System.Windows.Forms.MessageBoxManager.OK = Properties.AxisElements.PE_OK;
                // The button text is replaced only while the message box is shown; Register and
                // Unregister bracket that one call so other message boxes keep their default
                // labels.
                System.Windows.Forms.MessageBoxManager.Register();
                System.Windows.Forms.MessageBox.Show(Properties.AxisElements.IC_ErrorString + System.Environment.NewLine + ex.Message,
                    Properties.AxisElements.IC_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                System.Windows.Forms.MessageBoxManager.Unregister();
            }
        }

        /// <summary>
        /// Cancel the dlg closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DataWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The window is never closed, only hidden, because FactoryOfViews returns a shared
            // singleton instance; closing it would leave later clicks calling Show on a closed
            // window, which throws.
            e.Cancel = true;

            // Just hide the dlg window to avoid the issue of not be able to close it when we 
            // execute the close command
            dlg.Visibility = System.Windows.Visibility.Hidden; // Set visibility to hidden
        }

        /// <summary>
        /// Factory method. By default it is null. It has to be overloaded in each editor.
        /// </summary>
        /// <returns>
        /// A Window based on the current selected element
        /// </returns>
        public virtual Window FactoryOfViews()
        {
           // The base class has no view, so a bare ToolTipEditor returns null and the button click
           // fails at dlg.Closing before the try block; each element editor must override this
           // method.
           return null;
        }

    }

    // Implementation of factory for each element
    public class ToolTipEditorRackPinion : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            // Each element returns its own singleton view, so repeated clicks show the same window
            // again, along with whatever it last displayed.
            return ToolTipViewRackPinion.SingletonInstance();
        }
    }

    public class ToolTipEditorPinionRack : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewPinionRack.SingletonInstance();
        }
    }

    public class ToolTipEditorPinionRackMovingPinion : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewPinionRackMovingPinion.SingletonInstance();
        }
    }

    public class ToolTipEditorMechanicalCam : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewMechanicalCam.SingletonInstance();
        }
    }

    public class ToolTipEditorBallScrew : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewBallScrew.SingletonInstance();
        }
    }

    public class ToolTipEditorNutRotating : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewNutRotating.SingletonInstance();
        }
    }

    public class ToolTipEditorBeltConveyor : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewBeltConveyor.SingletonInstance();
        }
    }

    public class ToolTipEditorRollFeed : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewRollFeed.SingletonInstance();
        }
    }
    public class ToolTipEditorSuspension : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewSuspension.SingletonInstance();
        }
    }

    public class ToolTipEditorWinderUnwinder : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewWinderUnwinder.SingletonInstance();
        }
    }

    public class ToolTipEditorCrank : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewCrank.SingletonInstance();
        }
    }

    public class ToolTipEditorReductionGear : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewReductionGear.SingletonInstance();
        }
    }

    public class ToolTipEditorGear : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewGear.SingletonInstance();
        }
    }

    public class ToolTipEditorBeltTransmission : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewBeltTransmission.SingletonInstance();
        }
    }

    public class ToolTipEditorCylinderLoad : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewCylinderLoad.SingletonInstance();
        }
    }

    public class ToolTipEditorEccentric : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewEccentric.SingletonInstance();
        }
    }

    public class ToolTipEditorRotationalBlock : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewRotationalBlock.SingletonInstance();
        }
    }

    public class ToolTipEditorLinearMass : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewLinearMass.SingletonInstance();
        }
    }

    public class ToolTipEditorBalancer : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewBalancer.SingletonInstance();
        }
    }

    public class ToolTipEditorAxisCarrier : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewAxisCarrier.SingletonInstance();
        }
    }

    public class ToolTipEditorLever : ToolTipEditor
    {
        public override Window FactoryOfViews()
        {
            return ToolTipViewLever.SingletonInstance();
        }
    }


    /// <summary>
    /// Axis mass/mass inertia property editor
    /// </summary>
    public class MassEditor : ITypeEditor
    {
        TextBox tb;
        PropertyItem PropertyItem;

        /// <summary>
        /// Mass editor
        /// </summary>
        /// <param name="propertyItem"></param>
        /// <returns></returns>
        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            PropertyItem = propertyItem;

            // Create the container grid
            DockPanel Panel = new DockPanel();
            Panel.LastChildFill = true;

            // Create the textbox
            TextBox libTextBox = new TextBox();
            libTextBox.Text = "xyz";

            Panel.Children.Add(libTextBox);
            tb = libTextBox;

            // Bind the grid data to the selected element properties
            var binding = new Binding("Value");
            binding.Source = propertyItem;
            binding.ValidatesOnExceptions = true;
            binding.ValidatesOnDataErrors = true;
            // TwoWay so that a typed mass is written back through MassValueConverter's
            // ConvertBack; a bad entry raises an exception that ValidatesOnExceptions turns into a
            // validation error on the text box instead of a crash.
            binding.Mode = BindingMode.TwoWay;
            binding.Converter = new MassValueConverter();

            

            BindingOperations.SetBinding(libTextBox, TextBox.TextProperty, binding);


            return Panel;
        }


    }



    /// <summary>
    /// Axis property editor for slave axis longitude
    /// </summary>
    public class SlaveLongitudeEditor : ITypeEditor
    {
        Label label;
        PropertyItem PropertyItem;

        /// <summary>
        /// Wire longitude editor
        /// </summary>
        /// <param name="propertyItem"></param>
        /// <returns></returns>
        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            PropertyItem = propertyItem;

            // Create the container grid
            DockPanel Panel = new DockPanel();
            Panel.LastChildFill = true;

            // Slave longitude element
            label = new Label();
            label.Content = "xyz";

            Panel.Children.Add(label);


            // Bind the grid data to the selected element properties
            var binding = new Binding("Value");
            binding.Source = PropertyItem;
            binding.ValidatesOnExceptions = true;
            binding.ValidatesOnDataErrors = true;

            // A Label cannot take input, so although this binding is TwoWay, nothing is ever
            // written back; the length is effectively shown as read-only.
            binding.Mode = BindingMode.TwoWay;
            binding.Converter = new LongitudeValueConverter();
            

            BindingOperations.SetBinding(label, ContentControl.ContentProperty, binding);


            return Panel;
        }

    }


    /// <summary>
    /// Axis ratio property editor
    /// </summary>
    public class RatioEditor : ITypeEditor
    {
        TextBox tb;
        PropertyItem PropertyItem;

        /// <summary>
        /// Ratio editor
        /// </summary>
        /// <param name="propertyItem"></param>
        /// <returns></returns>
        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            PropertyItem = propertyItem;

            // Create the container grid
            DockPanel Panel = new DockPanel();
            Panel.LastChildFill = true;

            // Create the textbox
            TextBox libTextBox = new TextBox();
            libTextBox.Text = "xyz";
            // The grey background marks the box as not editable, matching the IsReadOnly setting
            // below.
            libTextBox.Background = Brushes.Gainsboro;

            Panel.Children.Add(libTextBox);
            tb = libTextBox;

            // Bind the grid data to the selected element properties
            var binding = new Binding("Value.Ratio");
            binding.Source = propertyItem;
            binding.ValidatesOnExceptions = true;
            binding.ValidatesOnDataErrors = true;
            // The ratio is derived from the element, so it is bound one way and never written back
            // from the text box.
            binding.Mode = BindingMode.OneWay;
            // Shows at least one decimal and at most four, e.g. 3 shows as "3.0" and 2.456789 as
            // "2.4568".
            binding.StringFormat = "{0:0.0###}";
            
            BindingOperations.SetBinding(libTextBox, TextBox.TextProperty, binding);

            //read only
            tb.IsReadOnly = true;

            return Panel;
        }
        
    }

}
