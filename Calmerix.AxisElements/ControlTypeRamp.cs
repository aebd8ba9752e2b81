/*
 * Three ramp control choices, numbered zero to two in declared order.
 */
namespace Calmerix.AxisElements
{
    public enum ControlTypeRamp
    {
        Final_Position,
        Final_Speed,
        Acceleration
    };
}
