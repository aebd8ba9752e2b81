/*
 * Passes a bound value through, in both directions, only when it is one of the six document
 * view-model types. Any other value, null included, yields Binding.DoNothing.
 */
using Calmerix.ViewModels;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Calmerix.Helpers.AvalonDock
{
    class ActiveDocumentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is AxisDocumentViews || value is PlotsViewsModel || value is RobotDocumentViews || value is MachineDocumentViews || value is PlotsViewsRobot || value is PowerSupplyDocumentViews)
            {
                return value;
            }
            else
            {
                // Binding.DoNothing leaves the binding target as it is, so a value of any other
                // type never replaces the current one.
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is AxisDocumentViews || value is PlotsViewsModel || value is RobotDocumentViews || value is MachineDocumentViews || value is PlotsViewsRobot || value is PowerSupplyDocumentViews)
            {
                return value;
            }
            else
            {
                return Binding.DoNothing;
            }
        }
    }
}
