/*
 * Four robot templates, Template_1 to Template_4 with values 0 to 3, each labelled through a
 * StringResources key of the same name and a shared description.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calmerix.Models
{
    /// <summary>
    /// Defines the posible conections of a Robot
    /// </summary>
    public enum RobotTemplate
    {
        /// <summary>
        /// Template_1 is 0 and so the default for an unset RobotTemplate.
        /// </summary>
        [Display(Name = "Template_1", ResourceType = typeof(Resources.StringResources))]
        [Description("Robot template")]
        Template_1,

        [Display(Name = "Template_2", ResourceType = typeof(Resources.StringResources))]
        [Description("Robot template")]
        Template_2,

        [Display(Name = "Template_3", ResourceType = typeof(Resources.StringResources))]
        [Description("Robot template")]
        Template_3,

        [Display(Name = "Template_4", ResourceType = typeof(Resources.StringResources))]
        [Description("Robot template")]
        Template_4
    }
}
