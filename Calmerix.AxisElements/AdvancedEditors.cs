/*
 * Supplies PropertyGrid editors that show a fixed list of AxisElements strings in a ComboBox and
 * store the user's choice as the selected list position, not the text. Each ResolveEditor call
 * fills its list, builds the ComboBox and binds its SelectedIndex two-way to the property item's
 * Value. The stored number therefore depends only on the order the strings are added.
 */
namespace Calmerix.AxisElements
{
    using Properties;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

    public class ParamsEditor : ITypeEditor
    {
        List<string> _paramsList = new List<string>();

	    public FrameworkElement ResolveEditor(Xceed.Wpf.Toolkit.PropertyGrid.PropertyItem propertyItem)
        {
		    // List order defines the stored codes: a Value of 0 selects Position, 3 selects Torque
		    // and 5 selects Other.
		    _paramsList.Add(AxisElements.Position);
            _paramsList.Add(AxisElements.Speed);
            _paramsList.Add(AxisElements.Acceleration);
            _paramsList.Add(AxisElements.Torque);
            _paramsList.Add(AxisElements.Power);
            _paramsList.Add(AxisElements.Other);
		
		    ComboBox comboBox = new ComboBox();
		    comboBox.ItemsSource = _paramsList;
		
		    Binding binding = new Binding("Value");
		    binding.Source = propertyItem;
		    // Exceptions thrown while writing Value, and errors the source reports through
		    // IDataErrorInfo, are shown as validation errors on the ComboBox.
		    binding.ValidatesOnExceptions = true;
		    binding.ValidatesOnDataErrors = true;
		    // Binding SelectedIndex rather than SelectedItem keeps the property an integer, so
		    // reordering these Add calls changes the meaning of saved values.
		    BindingOperations.SetBinding(comboBox, ComboBox.SelectedIndexProperty, binding);
	    return comboBox;
    }
}

    public class ParamsEditorLite : ITypeEditor
    {
        List<string> _paramsList = new List<string>();

	    public FrameworkElement ResolveEditor(Xceed.Wpf.Toolkit.PropertyGrid.PropertyItem propertyItem)
        {
		    // The order differs from ParamsEditor, so a Value of 1 means Position here but Speed
		    // there.
		    _paramsList.Add(AxisElements.Speed);
            _paramsList.Add(AxisElements.Position);
            _paramsList.Add(AxisElements.Acceleration);
		
		    ComboBox comboBox = new ComboBox();
		    comboBox.ItemsSource = _paramsList;
		
		    Binding binding = new Binding("Value");
		    binding.Source = propertyItem;
		    binding.ValidatesOnExceptions = true;
		    binding.ValidatesOnDataErrors = true;
		    BindingOperations.SetBinding(comboBox, ComboBox.SelectedIndexProperty, binding);
	    return comboBox;
    }
}

    public class SidesEditor : ITypeEditor
    {
        List<string> _sidesList = new List<string>();

	    public FrameworkElement ResolveEditor(Xceed.Wpf.Toolkit.PropertyGrid.PropertyItem propertyItem)
        {
		    // Index 0 is the input side and 1 the output side.
		    _sidesList.Add(AxisElements.InputLenghtDescription);
            _sidesList.Add(AxisElements.OutputLenghtDescription);
		
		    ComboBox comboBox = new ComboBox();
		    comboBox.ItemsSource = _sidesList;
		
		    Binding binding = new Binding("Value");
		    binding.Source = propertyItem;
		    binding.ValidatesOnExceptions = true;
		    binding.ValidatesOnDataErrors = true;
		    BindingOperations.SetBinding(comboBox, ComboBox.SelectedIndexProperty, binding);
	    return comboBox;
    }
}
}
