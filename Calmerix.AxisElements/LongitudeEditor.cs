/*
 * Builds a property-grid editor that is a single text box in a DockPanel, bound two-way to the
 * item's Value through LongitudeValueConverter, with exceptions and data errors shown as
 * validation errors.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
    public class LongitudeEditor : ITypeEditor
    {
        #region Properties

        TextBox tb;
        PropertyItem PropertyItem;

        #endregion

        #region public methods

        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            //Create DockPanel
            PropertyItem = propertyItem;
            DockPanel dockPanel = new DockPanel();
            dockPanel.LastChildFill = true;

            tb = new TextBox();
            tb.Text = @"xyz";
            dockPanel.Children.Add(tb);
            
            // The path "Value" is resolved against the PropertyItem set as Source below, so typing
            // edits the property value directly, converted in both directions by
            // LongitudeValueConverter.
            Binding binding = new Binding("Value");

            binding.Source = propertyItem;
            binding.ValidatesOnExceptions = true;
            binding.ValidatesOnDataErrors = true;
            binding.Mode = BindingMode.TwoWay;
            binding.Converter = new LongitudeValueConverter();
            tb.SetBinding(TextBox.TextProperty, binding);
            
            return dockPanel;
        }
      

        #endregion

    }
}
