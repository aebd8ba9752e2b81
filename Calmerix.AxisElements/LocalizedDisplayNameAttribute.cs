using System;
using System.ComponentModel;
using System.Resources;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// A display name read from a resource by its key, followed by the symbol of the unit that
    /// the settings choose for the property's quantity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Event)]
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly string _key;
        private readonly UnitsTypes _unitType;
        private readonly Type _resourceType;

        public LocalizedDisplayNameAttribute(string key, UnitsTypes unitType, Type resourceType)
        {
            _key = key;
            _unitType = unitType;
            _resourceType = resourceType;
        }

        public override string DisplayName
        {
            get
            {
                var resources = new ResourceManager(_resourceType);
                string name = resources.GetString(_key) ?? _key;
                string symbol = UnitsConverter.GetUnitSymbol(_unitType);
                return symbol == "" ? name : name + " [" + symbol + "]";
            }
        }
    }
}
