/*
 * Supplies a property-grid editor for inertia values. The editor is a text box, bound two-way
 * through InertiaValueConverter to the item's TotalInertia, with a "..." button that opens an
 * InertiaView dialog. ResolveEditor must run before any click, because it stores the PropertyItem
 * that bt_Click reads. The dialog works on a clone of the inertia, and the clone is copied back
 * into the original only when the dialog returns true, so cancelling leaves the original
 * unchanged. The owning component's type name decides which dialog sections are visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;
using Xceed.Wpf.Toolkit.PropertyGrid;
using Calmerix.Helpers;


namespace Calmerix.AxisElements
{
    public class InertiaEditor : ITypeEditor
    {
        #region Properties

        TextBox tb;
        /// <summary>
        /// Set by ResolveEditor and read later by bt_Click, so the button handler depends on
        /// ResolveEditor having already run.
        /// </summary>
        PropertyItem PropertyItem;

        #endregion

        #region public methods

        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            //Create DockPanel
            PropertyItem = propertyItem;
            DockPanel dockPanel = new DockPanel();
            dockPanel.LastChildFill = true;


            //Create Button
            Button bt = new Button();
            bt.Content = "...";
            bt.Click += bt_Click;
            // The button is docked right and added first; with LastChildFill true, the text box
            // added after it fills the remaining width.
            DockPanel.SetDock(bt, Dock.Right);
            //Add Button
            dockPanel.Children.Add(bt);


            //Create TextBox binding
            tb = new TextBox();
            tb.Text = @"xyz";
            dockPanel.Children.Add(tb);
            Binding binding;
            // For these two owner type names the value is reached through associatedInertia before
            // TotalInertia, while every other owner binds TotalInertia on the value directly.
            if (PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("PinionRackMovingPinion") || PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LitePinionRackMovingPinion"))
                binding = new Binding("Value.associatedInertia.TotalInertia");
            else
                binding = new Binding("Value.TotalInertia");

            // With the PropertyItem as Source, the path starts at its Value property, and the
            // validation flags show converter or setter exceptions as validation errors on the
            // text box.
            binding.Source = PropertyItem;
            binding.Converter = new InertiaValueConverter();
            binding.ValidatesOnExceptions = true;
            binding.ValidatesOnDataErrors = true;
            binding.Mode = BindingMode.TwoWay;
            tb.SetBinding(TextBox.TextProperty, binding);
            return dockPanel;
        }

        private void bt_Click(object sender, RoutedEventArgs e)
        {
            Calmerix.AxisElements.Views.InertiaView inertiaWindow = new Calmerix.AxisElements.Views.InertiaView();
            
            Inertia inertia;

            // The cast expects a CustomPropertyItem, and any other PropertyItem type throws here,
            // outside the try block below.
            Xceed.Wpf.Toolkit.PropertyGrid.CustomPropertyItem csPropertyItem = ((Xceed.Wpf.Toolkit.PropertyGrid.CustomPropertyItem)PropertyItem);

            // get the propertyitem value.
            object value = csPropertyItem.Value;

            Calmerix.AxisElements.ViewModels.InertiaViewModel vm;
            // For a ProxyInertia property the wrapped associatedInertia is edited, and in both
            // branches Clone gives the dialog a working copy so the live object is untouched until
            // the dialog is accepted.
            if (PropertyItem.PropertyType == typeof(ProxyInertia))
            {
                

                inertia = (value as ProxyInertia).associatedInertia.Clone();

                vm = new Calmerix.AxisElements.ViewModels.InertiaViewModel(inertia);
                
            }
            else
            {
              
                inertia = (value as Inertia).Clone();

                vm = new Calmerix.AxisElements.ViewModels.InertiaViewModel(inertia);
               
            }

            // Visibility is chosen by owner type name. For example, LiteBallscrew hides the
            // eccentric section, both perimeters and the internal diameter, while
            // LiteWinderUnwinder hides only the eccentric section and the internal perimeter. Each
            // matched branch sets IsBlockVisible false, and names that match no branch keep the
            // view model's defaults.
            if (PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LiteBallscrew") || PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LiteNutRotating"))
            {
                vm.IsExccentricVisible = System.Windows.Visibility.Hidden;
                vm.IsExternalPerimeterVisible = System.Windows.Visibility.Hidden;
                vm.IsInternalPerimeterVisible = System.Windows.Visibility.Hidden;
                vm.IsInternalDiameterVisible = System.Windows.Visibility.Hidden;
                vm.IsBlockVisible = false;
            }
            else if (PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LiteGear") || PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LitePinionRack") || PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LitePinionRackMovingPinion"))
            {
                vm.IsExccentricVisible = System.Windows.Visibility.Hidden;
                vm.IsExternalPerimeterVisible = System.Windows.Visibility.Hidden;
                vm.IsInternalPerimeterVisible = System.Windows.Visibility.Hidden;
                vm.IsBlockVisible = false;
            }
            else if (PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LiteSuspension") || PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LiteBeltConveyor") || PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LiteBeltTransmission"))
            {
                vm.IsExccentricVisible = System.Windows.Visibility.Hidden;
                vm.IsInternalPerimeterVisible = System.Windows.Visibility.Hidden;
                vm.IsBlockVisible = false;
            }
            else if (PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LiteWinderUnwinder"))
            {
                vm.IsExccentricVisible = System.Windows.Visibility.Hidden;
                vm.IsInternalPerimeterVisible = System.Windows.Visibility.Hidden;
                vm.IsBlockVisible = false;
            }
            else if (PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LiteCylinderLoad") || PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LiteExcentric") || PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LiteLinearMass") || PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LiteRackPinion") || PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LiteRollFeed") || PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LiteRotationalBlock") || PropertyItem.PropertyDescriptor.ComponentType.Name.Equals("LiteReductionGear"))
            {
                vm.IsBlockVisible = false;
            }

            inertiaWindow.DataContext = vm;

            try
            {
                // ShowDialog returns bool?, so only true counts as accepted; false or null skip
                // the copy-back.
                if (inertiaWindow.ShowDialog() == true)
                {
                    if (PropertyItem.PropertyType == typeof(ProxyInertia))
                    {
                        // CopyTo writes the clone's values into the existing object, so the
                        // property grid keeps the same instance instead of getting a new one.
                        inertia.CopyTo((value as ProxyInertia).associatedInertia);      
                    }
                    else
                    {
                        inertia.CopyTo(value as Inertia);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog or the copy-back go to a message box; MessageBoxManager
                // is registered only around this call to apply the localized OK caption, then
                // unregistered.
                System.Windows.Forms.MessageBoxManager.OK = Calmerix.AxisElements.Properties.AxisElements.PE_OK;
                System.Windows.Forms.MessageBoxManager.Register();
                System.Windows.Forms.MessageBox.Show(Calmerix.AxisElements.Properties.AxisElements.IC_ErrorString + System.Environment.NewLine + ex.Message, Calmerix.AxisElements.Properties.AxisElements.IC_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                System.Windows.Forms.MessageBoxManager.Unregister();
            }
        }


        #endregion

    }
}
