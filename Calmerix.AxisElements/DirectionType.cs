/*
 * Direction values numbered zero to two, with Unknown as the last.
 */
namespace Calmerix.AxisElements
{
    public enum DirectionType
    {
        Right_to_Left,
        Left_to_Right,
        Unknown
    };
}
