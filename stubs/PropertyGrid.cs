// Stand-in for the property-grid types of the Xceed WPF toolkit (not served by a registry here):
// the grid, the editor interface, the item that an editor binds to, and the attribute that marks
// an expandable object. Each item reads and writes its property of the selected object, and follows its change notices. The grid
// lists the browsable properties of its selected object, one row each: the editor that the
// property's EditorAttribute names, a check box, a list of the enum's values, or a text box that
// converts through the property's type converter.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Xceed.Wpf.Toolkit.PropertyGrid
{
    public class PropertyItem : INotifyPropertyChanged
    {
        private readonly object _instance;

        public PropertyItem(object instance, PropertyDescriptor descriptor)
        {
            _instance = instance;
            PropertyDescriptor = descriptor;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public PropertyDescriptor PropertyDescriptor { get; }

        public Type PropertyType => PropertyDescriptor.PropertyType;

        public bool IsReadOnly => PropertyDescriptor.IsReadOnly;

        public object Value
        {
            get { return PropertyDescriptor.GetValue(_instance); }
            set
            {
                PropertyDescriptor.SetValue(_instance, value);
                Refresh();
                Edited?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised when the value was changed through the item, not by the object itself.
        /// </summary>
        internal event EventHandler Edited;

        internal void Refresh()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
        }
    }

    public class CustomPropertyItem : PropertyItem
    {
        public CustomPropertyItem(object instance, PropertyDescriptor descriptor)
            : base(instance, descriptor)
        {
        }
    }

    public class PropertyGrid : ContentControl
    {
        public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register(
            nameof(SelectedObject), typeof(object), typeof(PropertyGrid), new PropertyMetadata(null, (d, e) => ((PropertyGrid)d).Build()));

        public object SelectedObject
        {
            get { return GetValue(SelectedObjectProperty); }
            set { SetValue(SelectedObjectProperty, value); }
        }

        /// <summary>
        /// Raised after the value of a property was changed in the grid.
        /// </summary>
        public event EventHandler PropertyValueChanged;

        private readonly List<PropertyItem> _items = new List<PropertyItem>();
        private INotifyPropertyChanged _observed;

        /// <summary>
        /// The rows follow the change notices of the object shown, so a value that another value
        /// drives is shown as it changes.
        /// </summary>
        private void ObservedChanged(object sender, PropertyChangedEventArgs e)
        {
            foreach (PropertyItem item in _items)
                item.Refresh();
        }

        private void Build()
        {
            var rows = new Grid();
            rows.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            rows.ColumnDefinitions.Add(new ColumnDefinition());
            object target = SelectedObject;
            if (_observed != null)
                _observed.PropertyChanged -= ObservedChanged;
            _items.Clear();
            _observed = ((target as ICustomTypeDescriptor)?.GetPropertyOwner(null) ?? target) as INotifyPropertyChanged;
            if (_observed != null)
                _observed.PropertyChanged += ObservedChanged;
            if (target != null)
            {
                foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(target))
                {
                    if (!descriptor.IsBrowsable)
                        continue;
                    var item = new CustomPropertyItem(target, descriptor);
                    item.Edited += (s, e) => PropertyValueChanged?.Invoke(this, EventArgs.Empty);
                    _items.Add(item);
                    rows.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    var label = new TextBlock { Text = descriptor.DisplayName, Margin = new Thickness(2, 2, 8, 2) };
                    FrameworkElement editor = Editor(item);
                    editor.Margin = new Thickness(2);
                    Grid.SetRow(label, rows.RowDefinitions.Count - 1);
                    Grid.SetRow(editor, rows.RowDefinitions.Count - 1);
                    Grid.SetColumn(editor, 1);
                    rows.Children.Add(label);
                    rows.Children.Add(editor);
                }
            }
            Content = new ScrollViewer { Content = rows };
        }

        private static FrameworkElement Editor(PropertyItem item)
        {
            var attribute = item.PropertyDescriptor.Attributes[typeof(EditorAttribute)] as EditorAttribute;
            Type editorType = attribute == null ? null : Type.GetType(attribute.EditorTypeName);
            if (editorType != null && typeof(Editors.ITypeEditor).IsAssignableFrom(editorType))
                return ((Editors.ITypeEditor)Activator.CreateInstance(editorType)).ResolveEditor(item);
            var binding = new Binding(nameof(PropertyItem.Value)) { Source = item, ValidatesOnExceptions = true, Mode = item.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay };
            FrameworkElement editor;
            if (item.PropertyType == typeof(bool))
            {
                editor = new CheckBox { IsEnabled = !item.IsReadOnly };
                editor.SetBinding(CheckBox.IsCheckedProperty, binding);
            }
            else if (item.PropertyType.IsEnum)
            {
                editor = new ComboBox { ItemsSource = Enum.GetValues(item.PropertyType), IsEnabled = !item.IsReadOnly };
                editor.SetBinding(ComboBox.SelectedItemProperty, binding);
            }
            else
            {
                editor = new TextBox { IsReadOnly = item.IsReadOnly };
                binding.Converter = new TextConverter(item.PropertyDescriptor.Converter);
                editor.SetBinding(TextBox.TextProperty, binding);
            }
            return editor;
        }

        private sealed class TextConverter : IValueConverter
        {
            private readonly TypeConverter _converter;

            public TextConverter(TypeConverter converter)
            {
                _converter = converter;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return _converter.ConvertToString(null, culture, value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return _converter.ConvertFromString(null, culture, (string)value);
            }
        }
    }
}

namespace Xceed.Wpf.Toolkit.PropertyGrid.Editors
{
    public interface ITypeEditor
    {
        FrameworkElement ResolveEditor(PropertyItem propertyItem);
    }
}

namespace Xceed.Wpf.Toolkit.PropertyGrid.Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    public class ExpandableObjectAttribute : Attribute
    {
    }
}
