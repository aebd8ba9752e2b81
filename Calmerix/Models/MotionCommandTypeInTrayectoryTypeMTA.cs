/*
 * Two trajectory types; _mcPolynomial3 is 0, the default value.
 */
namespace Calmerix.Models
{
    public enum MotionCommandTypeInTrayectoryTypeMTA
    {
        _mcPolynomial3,
        _mcRBT_ModifiedSine
    }
}
