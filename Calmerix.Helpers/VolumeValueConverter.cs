using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Calmerix.Helpers
{
    /// <summary>
    /// Markup extension and value converter for volume, shared through a static singleton.
    /// </summary>
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    public class VolumeValueConverter : MarkupExtension, IValueConverter
    {
        public VolumeValueConverter()
        {
            // Only the first parameterless construction registers itself, and ProvideValue always
            // returns that one.
            if (Instance == null)
                Instance = this;
        }
        /// <summary>
        /// This overload never sets Instance.
        /// </summary>
        public VolumeValueConverter(string aux)
        {

        }
        public static VolumeValueConverter Instance { get; private set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Without a parameterless construction yet, this instance serves.
            return Instance ?? this;
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converts twice, first to choose a format by magnitude and then to format the value.
            string parameterFormat = GlobalParams.ParameterFormatSelection(UnitsConverter.ConvertUnits(value, UnitsTypes.Volume));
            return String.Format(culture, parameterFormat, UnitsConverter.ConvertUnits(value, UnitsTypes.Volume));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                return UnitsConverter.ConvertBackUnits(System.Convert.ToDouble(value as string, culture), UnitsTypes.Volume);
            }
            catch (FormatException)
            {
                // Unparsable or out-of-range text is refused: no value goes back to the source,
                // and the binding reports a conversion error.
                return DependencyProperty.UnsetValue;
            }
            catch (OverflowException)
            {
                return DependencyProperty.UnsetValue;
            }
        }

    }
}
