using System;

namespace Calmerix.Helpers
{
    public static class DynamicViewModelFactory
    {
        /// <summary>
        /// The property-grid wrapper of the type given (a DynamicViewModel) around an item,
        /// shown under the title given.
        /// </summary>
        public static object CreateDynamicInstance(object item, Type wrapperType, string title)
        {
            var wrapper = (DynamicViewModel)Activator.CreateInstance(wrapperType, item);
            wrapper.Title = title;
            return wrapper;
        }
    }
}
