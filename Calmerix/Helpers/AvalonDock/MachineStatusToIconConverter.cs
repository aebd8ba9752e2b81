using System;
using System.Windows.Data;
using Calmerix.Models;


namespace Calmerix.Helpers.AvalonDock
{
    [ValueConversion(typeof(MachineStatus), typeof(System.Uri))]
    public class MachineStatusToIconConverter : IValueConverter
    {
        /// <summary>
        /// Returns a BitmapImage despite the Uri in the attribute. Only MachineStatus.Machine_Ok gets the
        /// OK icon; every other status gets the not-OK one, the same images used for axes. A null
        /// value throws on unboxing.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if ((MachineStatus)value == MachineStatus.Machine_Ok)
            {
                Uri UriSource = new Uri(@"pack://application:,,,/Resources/Axis_Elements_Images/Axis_Ok.png", UriKind.RelativeOrAbsolute);
                System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage(UriSource);

                return image;
            }
            else
            {
                Uri UriSource = new Uri(@"pack://application:,,,/Resources/Axis_Elements_Images/Axis_No_Ok.png", UriKind.RelativeOrAbsolute);

                System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage(UriSource);
                return image;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
