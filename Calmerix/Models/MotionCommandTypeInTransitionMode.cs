/*
 * Three transition modes; _mcTMNone is 0 and therefore the default.
 */
namespace Calmerix.Models
{
    public enum MotionCommandTypeInTransitionMode
    {
        _mcTMNone,
        _mcTMStartHeight,
        _mcTMStartRemainingTime
    }
}
