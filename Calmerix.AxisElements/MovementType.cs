/*
 * Movement kinds, from Rotational at zero up to Only_MotorProfile at four.
 */
namespace Calmerix.AxisElements
{
    public enum MovementType
    {
        Rotational = 0,
        Linear,
        Indiferent,
        No_Movement,
        Only_MotorProfile
    };
}
