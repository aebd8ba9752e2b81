/*
 * Two import control choices, numbered zero and one in declared order.
 */
namespace Calmerix.AxisElements
{
    public enum ControlTypeImport
    {
        SlavePos_vs_Time,
        SlavePos_vs_MasterPos
    };
}
