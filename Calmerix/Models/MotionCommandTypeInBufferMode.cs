/*
 * Six buffer modes, values 0 to 5 in declaration order.
 */
namespace Calmerix.Models
{
    public enum MotionCommandTypeInBufferMode
    {
        _mcAborting,
        _mcBuffered,
        _mcBlendingLow,
        _mcBlendingPrevious,
        _mcBlendingNext,
        _mcBlendingHigh
    }
}
