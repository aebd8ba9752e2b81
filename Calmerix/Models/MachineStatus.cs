/*
 * Four machine states numbered 0 to 3, each with a resource-keyed display name; the three non-ok
 * states tell whether the axes, the robots or the controller failed.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace Calmerix.Models
{
    /// <summary>
    /// Define all posible statuts of a maching
    /// </summary>
    public enum MachineStatus
    {
        /// <summary>
        /// Value 0 is the default, so an uninitialized MachineStatus reads as Machine_Ok.
        /// </summary>
        [Display(Name = "Machine_Ok", ResourceType = typeof(Resources.StringResources))]
        [Description("Machine status")]
        /// <summary>
        /// Machine_Ok
        /// </summary>
        Machine_Ok = 0,

        [Display(Name = "Machine_Axes_not_Ok", ResourceType = typeof(Resources.StringResources))]
        [Description("Machine status")]
        /// <summary>
        /// Machine_Axes_not_Ok
        /// </summary>
        Machine_Axes_not_Ok = 1,

        [Display(Name = "Machine_Robots_not_Ok", ResourceType = typeof(Resources.StringResources))]
        [Description("Machine status")]
        /// <summary>
        /// Machine_Robots_not_Ok
        /// </summary>
        Machine_Robots_not_Ok = 2,

        [Display(Name = "Machine_Controller_not_Ok", ResourceType = typeof(Resources.StringResources))]
        [Description("Machine status")]
        /// <summary>
        /// Machine_Controller_not_Ok
        /// </summary>
        Machine_Controller_not_Ok = 3
    }
}
