/*
 * Wraps a CommonElementBase: the constructor hands it to DynamicViewModel and also stores it in a
 * private field, which is read and written only through a private property.
 */
using Calmerix.Helpers;

namespace Calmerix.AxisElements.ViewModels
{
    public class ElementsViewModel : DynamicViewModel
    {
        CommonElementBase element;

        public ElementsViewModel(CommonElementBase element) : base(element)
        {
            this.Element = element;
        }

        /// <summary>
        /// Wrapped element.
        /// </summary>
        private CommonElementBase Element
        {
            get { return element; }
            set { element = value; }
        }
    }
}
