/*
 * Property-grid editor for a file path. It shows the bound Value in a read-only text box beside a
 * "..." button that opens an image file picker, and a chosen file that can be opened is written
 * back to the property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Microsoft.Win32;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
using System;

namespace Calmerix.Helpers
{
    public class UriChooserEditor : ITypeEditor
    {
        /// <summary>
        /// Holds the text box from the latest ResolveEditor call, which the click handler writes
        /// to. An instance used for several items writes to the newest one.
        /// </summary>
        private TextBox tb;

        public FrameworkElement ResolveEditor(Xceed.Wpf.Toolkit.PropertyGrid.PropertyItem propertyItem)
        {
            var panel = new DockPanel();
            panel.LastChildFill = true;

            Button bt = new Button
            {
                Content=@"...",
            };

            bt.Click += bt_Click_uri;

            // The button is docked right and added first, so LastChildFill gives the text box the
            // remaining width.
            DockPanel.SetDock(bt, Dock.Right);
            panel.Children.Add(bt);

            tb = new TextBox()
            {
                Text="xyz",
                IsReadOnly = true
            };
            panel.Children.Add(tb);

            // This binding replaces the "xyz" placeholder with the property's Value.
            var uriBinding = new Binding ("Value")
            {
                Source = propertyItem,
                ValidatesOnExceptions = true,
                ValidatesOnDataErrors = true,
                Mode = (propertyItem.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay)
            };
            BindingOperations.SetBinding(tb, TextBox.TextProperty, uriBinding);

            return panel;
        }
        private void bt_Click_uri(object sender, RoutedEventArgs e)
        {
            // The dialog starts in an Images folder under the common program files directory and
            // lists only the image extensions in the filter.
            OpenFileDialog ofd = new OpenFileDialog() { Multiselect = false,
                InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles) + @"\OMRON\MotorSizingTool\Images",
                Filter = "Image files (*.jpg, *.jpeg, *.jpe, *.jfif, *.png, *.BMP) | *.jpg; *.jpeg; *.jpe; *.jfif; *.png; *.BMP" };
            if(ofd.ShowDialog() == true)
            {
                try
                {
                    // Opening the file checks that it can be read; any failure is shown in a
                    // message box. The file is closed again at once.
                    var file = ofd.OpenFile();
                    if(file != null)
                    {
                        file.Dispose();
                        tb.Text = ofd.FileName;
                        BindingExpression be = tb.GetBindingExpression(TextBox.TextProperty);
                        // A TextBox text binding normally updates its source on lost focus, so the
                        // new path is pushed to the property explicitly here.
                        be.UpdateSource();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Strings.ErrorReadFile + ex.Message);
                }
            }

        }
    }
}
