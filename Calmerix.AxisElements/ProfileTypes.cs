/*
 * Two profile enums in which the same names stand for different numbers.
 */
namespace Calmerix.AxisElements
{
    public  enum ProfileTypes
    {
        Position = 0,
        Speed,
        Acceleration,
        TorqueOrForce,
        Power,
        Other
    };

    /// <summary>
    /// Speed is zero here but one in ProfileTypes, so convert between the two by name rather than
    /// by number.
    /// </summary>
    public enum ProfileTypesLite
    {
        Speed,
        Position,
        Acceleration,
    };
}
