/*
 * Lists the axis roles, from Single_Axis at zero to Unavailable at five.
 */
namespace Calmerix.AxisElements
{
    public enum AxisRole
    {
        Single_Axis = 0,
        X_Axis,
        Y_Axis,
        Z_Axis,
        U_Axis,
        Unavailable
    };
}
