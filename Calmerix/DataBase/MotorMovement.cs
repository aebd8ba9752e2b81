/*
 * Enum of the two motor movement kinds, each tagged with a literal display name and a shared
 * description.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calmerix.DataBase
{
    /// <summary>
    /// Motor movement type
    /// </summary>
    public enum MotorMovement
    {
        /// <summary>
        /// No ResourceType is given, so Name is shown as literal text rather than looked up.
        /// </summary>
        [Display(Name = "Motor movement RotaryMovement")]
        [Description("Motor movement type")]
        Rotary,

        [Display(Name = "Motor movement LinearMovement")]
        [Description("Motor movement type")]
        Linear,
    }
}
