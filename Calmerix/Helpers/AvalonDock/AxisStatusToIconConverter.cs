using System;
using System.Windows.Data;
using Calmerix.Models;


namespace Calmerix.Helpers.AvalonDock
{
    [ValueConversion(typeof(AxisStatus), typeof(System.Uri))]
    public class AxisStatusToIconConverter : IValueConverter
    {
        /// <summary>
        /// Returns a BitmapImage despite the Uri in the attribute. Only AxisStatus.Axis_Ok gets the OK
        /// icon; every other status gets the not-OK one. A null value throws on unboxing.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if ((AxisStatus)value == AxisStatus.Axis_Ok)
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
