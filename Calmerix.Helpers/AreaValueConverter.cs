using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Calmerix.Helpers
{
    /// <summary>
    /// Markup extension and value converter for area, shared through a static singleton.
    /// </summary>
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    public class AreaValueConverter : MarkupExtension, IValueConverter
    {
        public AreaValueConverter()
        {
            // Only the first parameterless construction registers itself, and ProvideValue always
            // returns that one.
            if (Instance == null)
                Instance = this;
        }
        /// <summary>
        /// This overload never sets Instance.
        /// </summary>
        public AreaValueConverter(string aux)
        {

        }
        public static AreaValueConverter Instance { get; private set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Without a parameterless construction yet, this instance serves.
            return Instance ?? this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converts twice, first to choose a format by magnitude and then to format the value.
            string parameterFormat = GlobalParams.ParameterFormatSelection(UnitsConverter.ConvertUnits(value, UnitsTypes.Area));
            return String.Format(culture, parameterFormat, UnitsConverter.ConvertUnits(value, UnitsTypes.Area));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                return UnitsConverter.ConvertBackUnits(System.Convert.ToDouble(value as string, culture), UnitsTypes.Area);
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
