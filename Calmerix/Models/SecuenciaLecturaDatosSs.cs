namespace Calmerix.Models
{
    /// <summary>
    /// Sequence of file data to load in the IHM
    /// </summary>
    public enum SecuenciaLecturaDatosSs
    {
        /// <summary>
        /// Title of cpu region
        /// </summary>
        TitleCPUTaskTime,

        /// <summary>
        /// Title number of points of robot tiems
        /// </summary>
        TitleNbrOfPoints,

        /// <summary>
        /// Title cycle time of robot
        /// </summary>
        TitleRobotCycleTime,

        /// <summary>
        /// Value of task cpu time
        /// </summary>
        ValueCPUTaskTime,

        /// <summary>
        /// Value of robot number of points time
        /// </summary>
        ValueNbrOfPoints,

        /// <summary>
        /// Value of robot cycle time
        /// </summary>
        ValueRobotCycleTime,

        /// <summary>
        /// Title of X position of robot
        /// </summary>
        TitleCartPosX,

        /// <summary>
        /// Title of Y position of robot
        /// </summary>
        TitleCartPosY,

        /// <summary>
        /// Title of Z position of robot
        /// </summary>
        TitleCartPosZ,

        /// <summary>
        /// Title of Rz rotation of robot
        /// </summary>
        TitleCartPosRz,

        /// <summary>
        /// Value of X position of robot
        /// </summary>
        ValueCartPosX,

        /// <summary>
        /// Value of y position of robot
        /// </summary>
        ValueCartPosY,

        /// <summary>
        /// Value of z position of robot
        /// </summary>
        ValueCartPosZ,

        /// <summary>
        /// Value of Rz position of robot
        /// </summary>
        ValueCartPosRz,

        /// <summary>
        /// Title of degrees m1 of robot
        /// </summary>
        TitleDegreesM1,

        /// <summary>
        /// Title of degrees m2 of robot
        /// </summary>
        TitleDegreesM2,

        /// <summary>
        /// Title of degrees m3 of robot
        /// </summary>
        TitleDegreesM3,

        /// <summary>
        /// Title of degrees Srot of robot
        /// </summary>
        TitleDegreesSrot,

        /// <summary>
        /// Value of degrees m1 of robot
        /// </summary>
        ValueDegreesM1,

        /// <summary>
        /// Value of degrees m2 of robot
        /// </summary>
        ValueDegreesM2,

        /// <summary>
        /// Value of degrees m3 of robot
        /// </summary>
        ValueDegreesM3,

        /// <summary>
        /// Value of degrees Srot of robot
        /// </summary>
        ValueDegreesSrot,

        /// <summary>
        /// Title of point number of robot
        /// </summary>
        TitlePointNbrLabel,

        /// <summary>
        /// Value of Number of robot
        /// </summary>
        ValuePointNbrLabel,

        /// <summary>
        /// Title of Tcp robot velocity 
        /// </summary>
        TitleTcpVelocity,

        /// <summary>
        /// Value of robot Tcp velocity
        /// </summary>
        ValueTcpVelocity,

        /// <summary>
        /// End symbol
        /// </summary>
        End
    }
}
