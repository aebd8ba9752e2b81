using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Calmerix.DataBase;
using Calmerix.ViewModels;
using Calmerix.Views;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

namespace Calmerix.Helpers
{
    /// <summary>
    /// The catalogue model of a controller, as a controller holds it: the model's code and its
    /// name.
    /// </summary>
    [Serializable]
    [Editor(typeof(ModelControllerEditor), typeof(ModelControllerEditor))]
    public class ModelController
    {
        public string Name { get; set; }

        public string Model { get; set; }

        /// <summary>
        /// The model of the catalogue with this code, or the first one.
        /// </summary>
        public static ModelController FromCatalogue(string model)
        {
            var catalogued = Catalogue.ControllerModels?.FirstOrDefault(x => x.Model == model) ?? Catalogue.ControllerModels?.FirstOrDefault();
            return new ModelController { Name = catalogued?.Name ?? "", Model = catalogued?.Model ?? "" };
        }

        public override string ToString()
        {
            return Model;
        }
    }

    /// <summary>
    /// Property grid editor: the model's code, and a button that opens the controller model
    /// dialog; the model chosen there replaces the controller's.
    /// </summary>
    public class ModelControllerEditor : ITypeEditor
    {
        private PropertyItem _propertyItem;

        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            _propertyItem = propertyItem;
            var container = new DockPanel { LastChildFill = true };
            var button = new Button { Content = "..." };
            button.Click += OnClick;
            DockPanel.SetDock(button, Dock.Right);
            container.Children.Add(button);
            var text = new TextBox { IsReadOnly = true };
            BindingOperations.SetBinding(text, TextBox.TextProperty, new Binding("Value.Model") { Source = propertyItem, Mode = BindingMode.OneWay });
            container.Children.Add(text);
            return container;
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            var current = _propertyItem.Value as ModelController;
            var copy = new ModelController { Name = current?.Name, Model = current?.Model };
            var view = new ControllerModelView { DataContext = new ModelControllerVM(copy) };
            if (view.ShowDialog() == true)
                _propertyItem.Value = ModelController.FromCatalogue(copy.Model);
        }
    }
}
