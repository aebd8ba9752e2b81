/*
 * Two stop kinds; _mcSyncStop is 0, the default value.
 */
namespace Calmerix.Models
{
    public enum MotionCommandTypeInSyncTopType
    {
        _mcSyncStop,
        _mcRBT_ImmediateStop
    }
}
