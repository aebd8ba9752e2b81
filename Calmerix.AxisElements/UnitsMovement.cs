/*
 * Movement units: Rotary is zero and Linear is one.
 */
namespace Calmerix.AxisElements
{
    public enum UnitsMovement
    {
        Rotary = 0,
        Linear
    };
}
