using System;
using Calmerix.Helpers;

namespace Calmerix.ViewModels
{
    /// <summary>
    /// Base of the view models: properties notify their views by name, () => Property.
    /// </summary>
    [Serializable]
    public class BaseViewModel : NotificationObject
    {
    }
}
