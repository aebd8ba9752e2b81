using System;
using System.ComponentModel;
using System.Linq;

namespace Calmerix.Helpers
{
    /// <summary>
    /// Property-grid wrapper of a model: it shows the model's own properties, and each of its
    /// descriptors reads and writes the model whether it is handed the wrapper or the model.
    /// </summary>
    public class DynamicViewModel : CustomTypeDescriptor
    {
        private readonly object _model;

        /// <summary>
        /// The base descriptor is the model's own, so everything not overridden here, such as
        /// attributes and events, comes from the model.
        /// </summary>
        public DynamicViewModel(object model)
            : base(TypeDescriptor.GetProvider(model).GetTypeDescriptor(model))
        {
            _model = model;
        }

        /// <summary>
        /// The name the property grid shows for the wrapped model.
        /// </summary>
        public string Title { get; set; }

        public override string GetClassName()
        {
            // Without a Title the model's own class name shows.
            return Title ?? base.GetClassName();
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            var properties = TypeDescriptor.GetProperties(_model, attributes).Cast<PropertyDescriptor>();
            // Each model property is wrapped, so a grid that passes this wrapper as the component
            // still reaches the model.
            return new PropertyDescriptorCollection(properties.Select(p => (PropertyDescriptor)new ModelPropertyDescriptor(p)).ToArray());
        }

        public override object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every property belongs to the model, whichever descriptor asks.
            return _model;
        }

        private sealed class ModelPropertyDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor _inner;

            public ModelPropertyDescriptor(PropertyDescriptor inner)
                : base(inner)
            {
                _inner = inner;
            }

            private static object Model(object component)
            {
                // Any other component, the model included, is passed on unchanged.
                return component is DynamicViewModel wrapper ? wrapper._model : component;
            }

            public override Type ComponentType => _inner.ComponentType;
            public override bool IsReadOnly => _inner.IsReadOnly;
            public override Type PropertyType => _inner.PropertyType;
            public override bool CanResetValue(object component) => _inner.CanResetValue(Model(component));
            public override object GetValue(object component) => _inner.GetValue(Model(component));
            public override void ResetValue(object component) => _inner.ResetValue(Model(component));
            public override void SetValue(object component, object value) => _inner.SetValue(Model(component), value);
            public override bool ShouldSerializeValue(object component) => _inner.ShouldSerializeValue(Model(component));
        }
    }
}
