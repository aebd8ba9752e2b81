/*
 * Two profile sides: Motor_side is zero and Load_side is one.
 */
namespace Calmerix.AxisElements
{
    public enum ProfileSides
    {
        Motor_side = 0,
        Load_side
    };
}
