namespace Calmerix.AxisElements
{
    /// <summary>
    /// Single_Axis is pinned to 0, so it is the default(AxisRole) value of any unset field.
    /// </summary>
    public enum AxisRole
    {
        Single_Axis = 0,
        X_Axis,
        Y_Axis,
        Z_Axis,
        U_Axis,
        Unavailable,

        // The roles of axes stacked on carriages, level by level, as the program names them.
        AXIS_ROLE_UNDEF = Single_Axis,
        AXIS_ROLE_UNIT = X_Axis,
        AXIS_ROLE_STANDARD = Y_Axis,
        AXIS_ROLE_FEEDER = Z_Axis,
        AXIS_ROLE_DISPENSER = U_Axis,
        AXIS_ROLE_CARRIAGE_OR_PRESS_UNDEF = Unavailable
    };
}
