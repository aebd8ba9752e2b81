using System;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// Base class for elements that take linear motion in and give rotation out. The motor side
    /// is linear, so the settings and the force calculation are those of a linear element.
    /// </summary>
    [Serializable]
    public abstract class LinearRotationalElement : LinearLinearElement
    {
        public LinearRotationalElement()
            : base()
        {
            Category = "Linear_Rotational";
            InputMovementType = MovementType.Linear;
            OutputMovementType = MovementType.Rotational;
        }
    }
}
