/*
 * Two choices: Winder is zero and Unwinder is one by default.
 */
namespace Calmerix.AxisElements
{
    public enum WinderUnwinderType
    {
        Winder,
        Unwinder
    };
}
