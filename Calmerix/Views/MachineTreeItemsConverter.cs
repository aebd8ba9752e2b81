using System;
using System.Globalization;
using System.Windows.Data;
using Calmerix.Models;

namespace Calmerix.Views
{
    /// <summary>
    /// The items under a machine in the project tree: its axes, then its robots, each list as it
    /// changes.
    /// </summary>
    public class MachineTreeItemsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var machine = value as Machine;
            return machine == null ? null : new CompositeCollection
            {
                new CollectionContainer { Collection = machine.Axes },
                new CollectionContainer { Collection = machine.Robots }
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
