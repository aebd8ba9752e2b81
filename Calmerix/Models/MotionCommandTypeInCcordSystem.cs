/*
 * Two coordinate-system choices; _mcRBT_MCS is 0 and the default.
 */
namespace Calmerix.Models
{
    public enum MotionCommandTypeInCcordSystem
    {
        _mcRBT_MCS,
        _mcRBT_UCS
    }
}
