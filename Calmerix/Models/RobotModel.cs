/*
 * Eleven robot model identifiers with default values 0 to 10; CR_UGD4MINI_NR is the default.
 */
namespace Calmerix.Models
{
    /// <summary>
    /// Defines the available robot models
    /// </summary>
    public enum RobotModel
    {
        CR_UGD4MINI_NR,
        CR_UGD4MINI_R,
        CR_UGD4_NR,
        CR_UGD4_R,
        CR_UGD4XL_NR,
        CR_UGD4XL_R,
        CR_UGD4XXL_NR,
        CR_UGD4XXL_R,
        R6Y30110S03067NJ5,
        R6Y31110L03067NJ5,
        R6Y31110H03067NJ5
    }
}
