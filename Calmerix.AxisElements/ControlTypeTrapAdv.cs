/*
 * Two ControlTypeTrapAdv choices: Time is zero and Rate is one.
 */
namespace Calmerix.AxisElements
{
    public enum ControlTypeTrapAdv
    {
        Time, 
        Rate
    };
}
