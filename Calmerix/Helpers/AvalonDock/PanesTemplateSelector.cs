/*
 * Maps each of six document view-model types to its own settable DataTemplate, testing the types
 * in a fixed order and leaving anything else to the base selector.
 */
using Calmerix.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Calmerix.Helpers.AvalonDock
{
    class PanesTemplateSelector : DataTemplateSelector
    {
        public PanesTemplateSelector()
        {
        }

        public DataTemplate AxisViewTemplate
        { 
            get; 
            set;
        }

        public DataTemplate PlotsViewTemplate { get; set; }

        public DataTemplate PlotsViewRobotTemplate { get; set; }
        public DataTemplate RobotViewTemplate { get; set; }

        public DataTemplate MachineViewTemplate { get; set; }
        public DataTemplate PowerSupplyViewTemplate { get; set; }
        

        /// <summary>
        /// The first matching type wins. A template property left unset returns null for its type,
        /// the same result the base DataTemplateSelector gives for unknown items.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is AxisDocumentViews)
            {
                return AxisViewTemplate;
            }
            else if (item is PlotsViewsModel)
            {
                return PlotsViewTemplate;
            }
            else if (item is PlotsViewsRobot)
            {
                // PlotsViewsRobot is tested before RobotDocumentViews; this order matters only if
                // one of these types derives from the other.
                return PlotsViewRobotTemplate;
            }
            else if (item is RobotDocumentViews)
            {
                return RobotViewTemplate;
            }
            else if (item is MachineDocumentViews)
            {
                return MachineViewTemplate;
            }
            else if (item is PowerSupplyDocumentViews)
            {
                return PowerSupplyViewTemplate;
            }
            else
            {
                return base.SelectTemplate(item, container);
            }
        }
    }
}
