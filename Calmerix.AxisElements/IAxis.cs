namespace Calmerix.AxisElements
{
    /// <summary>
    /// An axis, as the elements see it: a carriage holds the axis that rides on it.
    /// </summary>
    public interface IAxis
    {
    }
}
