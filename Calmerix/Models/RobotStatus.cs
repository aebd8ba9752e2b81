using System.ComponentModel.DataAnnotations;
using System.ComponentModel;


namespace Calmerix.Models
{
    /// <summary>
    /// Define all sstatus of a robot
    /// </summary>
    public enum RobotStatus
   {
        /// <summary>
        /// Robot_OK is set to 0 so it is the default; Robot_KO follows as 1.
        /// </summary>
        [Display(Name = "Robot_OK", ResourceType = typeof(Resources.StringResources))]
        [Description("Robot status")]
       /// <summary>
       /// Robot_OK
       /// </summary>
        Robot_OK = 0,

        [Display(Name = "Robot_KO", ResourceType = typeof(Resources.StringResources))]
        [Description("Robot status")]
       /// <summary>
       /// Robot_KO
       /// </summary>
        Robot_KO
    }
}
