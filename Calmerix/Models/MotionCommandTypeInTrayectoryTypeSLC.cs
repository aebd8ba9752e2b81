/*
 * Four members, 0 to 3; _mcBlendingHigh here is unrelated to BufferMode's.
 */
namespace Calmerix.Models
{
    public enum MotionCommandTypeInTrayectoryTypeSLC
    {
        _mcBlendingHigh,
        _mcFlatTraj,
        _mcFlatTrajModSine,
        _mcFlatTrajModConstVel
    }
}
