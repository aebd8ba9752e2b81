using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Calmerix.Helpers
{
    /// <summary>
    /// Markup extension and value converter for inertia. XAML use and code use share the first
    /// instance ever built as a static singleton.
    /// </summary>
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    public class InertiaValueConverter : MarkupExtension, IValueConverter
    {
        public InertiaValueConverter()
        {
            // Only the first parameterless construction registers itself. Later instances are
            // discarded, because ProvideValue always hands back that first one.
            if (Instance == null)
                Instance = this;
        }
        /// <summary>
        /// This overload leaves Instance untouched, so creating one never sets or replaces the
        /// shared converter.
        /// </summary>
        public InertiaValueConverter(string aux)
        {

        }
        public static InertiaValueConverter Instance { get; private set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Without a parameterless construction yet, this instance serves.
            return Instance ?? this;
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is converted once to pick a format for its size. It is converted again for
            // output.
            string parameterFormat = GlobalParams.ParameterFormatSelection(UnitsConverter.ConvertUnits(value, UnitsTypes.Inertia));
            return String.Format(culture, parameterFormat, UnitsConverter.ConvertUnits(value, UnitsTypes.Inertia));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            try
            {
                return UnitsConverter.ConvertBackUnits(System.Convert.ToDouble(value as string, culture), UnitsTypes.Inertia);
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
