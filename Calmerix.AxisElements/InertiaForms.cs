/*
 * Shape choices Cylinder, Block and Other, numbered zero to two in order.
 */
namespace Calmerix.AxisElements
{
    public enum InertiaForms
    {
        Cylinder,
        Block,
        Other
    };
}
