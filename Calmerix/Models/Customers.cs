/*
 * Defines the customer record, a sample list of customers, and the property-grid editor used for
 * Customer values. The Editor attribute on Customer ties the type to CustomerEditor, which shows
 * the customer's Name in a read-only text box beside a "..." button. Clicking the button opens a
 * CustomerView over a CustomerVM built from the DeepClone result of the current value. Only a
 * dialog result of true writes that object back to the property. Customers is an
 * ObservableCollection filled with four fixed entries on construction, so bound lists see them
 * immediately.
 */
namespace Calmerix.Models
{
    using Calmerix.Models;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
    using System.Windows;
    using Xceed.Wpf.Toolkit.PropertyGrid;
    using Calmerix.ViewModels;
    using Calmerix.Views;
    using Calmerix.Helpers;
    using System.Windows.Data;
    using System.Windows.Controls;
    using Xceed.Wpf.Toolkit;

    [Serializable]
    [Editor(typeof(CustomerEditor), typeof(CustomerEditor))]
    public class Customer
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Company { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string Mail { get; set; }

        public Customer(string id, string name, string company, string phone, string address, string mail)
        {
            Id = id;
            Name = name;
            Company = company;
            Phone = phone;
            Address = address;
            Mail = mail;
        }

        /// <summary>
        /// Returns Name, so lists and combo boxes that display the object show the customer's name;
        /// a null Name gives null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    [Serializable]
    public class Customers : ObservableCollection<Customer>
    {
        /// <summary>
        /// Every new Customers instance starts with the same four entries, with Ids 001 to 004; Add
        /// does not check for duplicates.
        /// </summary>
        public Customers()
        {
            Add(new Customer("001", "Alex Rivera", "Abcd", "000000001", "12 North Third Street, Apartment 45", "Alex@abcd.example"));
            Add(new Customer("002", "Sam Porter", "Abcd", "000000002", "34 West Fifth Street, Apartment 67", "Sam@abcd.example"));
            Add(new Customer("003", "Jordan Lee", "Abcd", "000000003", "56 East Seventh Street, Apartment 89", "Jordan@abcd.example"));
            Add(new Customer("004", "Robin Hale", "Abcd", "000000004", "78 South Ninth Street, Apartment 10", "Robin@abcd.example"));
        }
    }

    public class CustomerEditor : ITypeEditor
    {
        private TextBox tb;
        private PropertyItem PropertyItem;

        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            // Kept for bt_Click, which casts it to CustomPropertyItem to read and replace Value.
            PropertyItem = propertyItem;
            DockPanel _container = new DockPanel();
            _container.LastChildFill = true;
            Button bt = new Button();
            bt.Content = "...";
            bt.Click += bt_Click;
            DockPanel.SetDock(bt, Dock.Right);
            _container.Children.Add(bt); tb = new TextBox();
            // The binding set below replaces this text with the bound Value.Name.
            tb.Text = "xyz";
            _container.Children.Add(tb);

            // The path Value.Name is resolved on the property item, so the text follows whichever
            // Customer is assigned to Value.
            Binding myBinding = new Binding("Value.Name");
            myBinding.Source = propertyItem;
            myBinding.ValidatesOnExceptions = true;
            myBinding.ValidatesOnDataErrors = true;
            myBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(tb, TextBox.TextProperty, myBinding);
            tb.IsReadOnly = true;


            return _container;
        }

        private void bt_Click(object sender, RoutedEventArgs e)
        {
            CustomerView cusview = new CustomerView();


            CustomPropertyItem t = (CustomPropertyItem)PropertyItem;
            var cusobj = t.Value as Customer;
            var cus = cusobj.DeepClone() as Customer;
            CustomerVM vm = new CustomerVM(cus);
            cusview.DataContext = vm;
            try
            {
                var result = cusview.ShowDialog();
                // The condition is true only when the dialog returns true; a false or null result
                // leaves t.Value unchanged, and the edited object is discarded.
                if (result.GetValueOrDefault() && result.HasValue)
                {
                    t.Value = cus;
                }
            }
            catch (Exception err)
            {
                // The custom OK label applies only while the manager is registered, so Register
                // and Unregister bracket the single Show call.
                System.Windows.Forms.MessageBoxManager.OK = Strings.PE_OK;
                System.Windows.Forms.MessageBoxManager.Register();
                System.Windows.Forms.MessageBox.Show(Strings.Error + Environment.NewLine + err.Message, Strings.Error,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                System.Windows.Forms.MessageBoxManager.Unregister();
            }

        }
    }
}
