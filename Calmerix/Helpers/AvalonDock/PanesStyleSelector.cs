/*
 * Gives all six document view-model types the one AxisViewStyle and hands every other item to the
 * base StyleSelector.
 */
using Calmerix.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Calmerix.Helpers.AvalonDock
{
    class PanesStyleSelector : StyleSelector
    {
        public Style AxisViewStyle
        {
            get;
            set;
        }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is AxisDocumentViews || item is PlotsViewsModel || item is RobotDocumentViews || item is MachineDocumentViews || item is PlotsViewsRobot || item is PowerSupplyDocumentViews)
            {
                return AxisViewStyle;
            }
            else
            {
                // The base StyleSelector returns null, so such items keep their default style.
                return base.SelectStyle(item, container);
            }
        }
    }
}
