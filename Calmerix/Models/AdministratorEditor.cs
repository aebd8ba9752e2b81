/*
 * Provides a property-grid editor for an Administrator-valued property: a read-only text box that
 * shows the value's Name, next to a "..." button. ResolveEditor builds the controls and stores the
 * property item in a field. The button's click handler later reads that same field to open an
 * AdministratorView on an AdministratorVM. The view model receives the DeepClone result rather
 * than the stored object, and the property's Value is replaced by that object only when the dialog
 * returns true. Exceptions thrown while the dialog runs are shown in a message box instead of
 * propagating.
 */
using System;
using System.Collections.Generic;
using Calmerix.Models;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
using System.Windows;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Calmerix.ViewModels;
using Calmerix.Views;
using Calmerix.Helpers;
using System.Windows.Data;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;

namespace Calmerix.Models
{
    public class AdministratorEditor : ITypeEditor
    {
        private TextBox tb;
        /// <summary>
        /// Stored by ResolveEditor so that bt_Click can later read and replace the property's
        /// Value.
        /// </summary>
        private PropertyItem PropertyItem;

        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            PropertyItem = propertyItem;
            DockPanel _container = new DockPanel();
            _container.LastChildFill = true;
            Button bt = new Button();
            bt.Content = "...";
            bt.Click += bt_Click;
            // The button is docked right and added before the text box, so LastChildFill gives all
            // remaining width to the text box.
            DockPanel.SetDock(bt, Dock.Right);
            _container.Children.Add(bt); tb = new TextBox();
            tb.Text = "xyz";
            _container.Children.Add(tb);

            Binding myBinding = new Binding("Value.Name");
            myBinding.Source = propertyItem;
            myBinding.ValidatesOnExceptions = true;
            myBinding.ValidatesOnDataErrors = true;
            // The binding is OneWay, so the box only reflects Value.Name and changes go through
            // the dialog.
            myBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(tb, TextBox.TextProperty, myBinding);
            tb.IsReadOnly = true;


            return _container;
        }

        private void bt_Click(object sender, RoutedEventArgs e)
        {
            AdministratorView administratorView = new AdministratorView();


            CustomPropertyItem t = (CustomPropertyItem)PropertyItem;
            var administratorObj = t.Value as Administrator;
            var administrator = administratorObj.DeepClone() as Administrator;
            var vm = new AdministratorVM(administrator);
            administratorView.DataContext = vm;
            try
            {
                var result = administratorView.ShowDialog();
                if (result.GetValueOrDefault() && result.HasValue)
                {
                    t.Value = administrator;
                }
            }
            catch (Exception err)
            {
                // The OK label is set and the manager is registered just around this one Show
                // call, then unregistered.
                System.Windows.Forms.MessageBoxManager.OK = Strings.PE_OK;
                System.Windows.Forms.MessageBoxManager.Register();
                System.Windows.Forms.MessageBox.Show(Strings.Error + Environment.NewLine + err.Message, Strings.Error,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                System.Windows.Forms.MessageBoxManager.Unregister();
            }

        }
    }
}
