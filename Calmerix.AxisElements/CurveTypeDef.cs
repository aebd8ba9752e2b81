namespace Calmerix.AxisElements
{
    /// <summary>
    /// This is the different Profile types available by the system
    /// </summary>
    public enum CurveTypeDef
    {
        /// <summary>
        /// Values run 0 to 6 in order; append new members to keep stored numbers stable.
        /// </summary>
        Constant = 0,
        Trapezoidal,
        Triangular,
        Ramp,
        Import_CAM,
        Brake,
        Trapezoidal_advanced
    };
}
