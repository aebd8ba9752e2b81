/*
 * Three supply types, each with a resource-keyed display name and a null description.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calmerix.Models
{
    public   enum SupplyType
    {
        /// <summary>
        /// Lookups go by the Name string, which need not match the member name, as here.
        /// </summary>
        [Display(Name = "Supply_Type_110_240", ResourceType = typeof(Calmerix.Resources.StringResources))]
        [Description(null)]
        AC_100to240V,

        [Display(Name = "Supply_Type_DC_24V", ResourceType = typeof(Calmerix.Resources.StringResources))]
        [Description(null)]
        DC_24V,

        [Display(Name = "Others", ResourceType = typeof(Calmerix.Resources.StringResources))]
        [Description(null)]
        Other
    }
}
