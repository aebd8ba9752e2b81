/*
 * Three directions; _mcNoDirection is 0, so it is the default.
 */
namespace Calmerix.Models
{
    public enum MotionCommandTypeInDirection
    {
        _mcNoDirection,
        _mcPositiveDirection,
        _mcNegativeDirection
    }
}
