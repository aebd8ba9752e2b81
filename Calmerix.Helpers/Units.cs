/*
 * Marks a property with a unit type and a unit action, both fixed by the constructor; the action
 * defaults to All when omitted.
 */
using System;
using System.Linq;

namespace Calmerix.Helpers
{
    /// <summary>
    /// Atributo para unidades.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class Units : Attribute
    {

        public Units(UnitsTypes unitType, UnitsActions action = UnitsActions.All)
        {
            UnitType = unitType;
            UnitAction = action;
        }
        /// <summary>
        /// Private setters keep these values read-only outside this class after construction.
        /// </summary>
        public UnitsTypes UnitType { get; private set; }

        public UnitsActions UnitAction { get; private set; }
    }

}
