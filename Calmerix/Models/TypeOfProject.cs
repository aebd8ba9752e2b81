using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calmerix.Models
{
    /// <summary>
    /// Enum for show the type of project, Full or light
    /// </summary>
    public enum TypeOfProject
    {
        /// <summary>
        /// The values are fixed at 0 and 1 because WizardDialog compares against Lite to choose the
        /// start flow.
        /// </summary>
        [Display(Name = "Full_Project", ResourceType = typeof(Calmerix.Resources.StringResources))]
        [Description("Type of Project")]
        Full = 0,

        [Display(Name = "Light_Project", ResourceType = typeof(Calmerix.Resources.StringResources))]
        [Description("Type of Project")]
        Lite = 1
    }
}
