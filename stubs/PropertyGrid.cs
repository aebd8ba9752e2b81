// Stand-in for the property-grid types of the Xceed WPF toolkit (not served by a registry here):
// the editor interface, the item that an editor binds to, and the attribute that marks an
// expandable object. Each item reads and writes its property of the selected object.
using System;
using System.ComponentModel;
using System.Windows;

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
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            }
        }
    }

    public class CustomPropertyItem : PropertyItem
    {
        public CustomPropertyItem(object instance, PropertyDescriptor descriptor)
            : base(instance, descriptor)
        {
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
