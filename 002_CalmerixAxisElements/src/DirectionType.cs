namespace Calmerix.AxisElements
{
    /// <summary>
    /// Unknown is last (2), so an unset field defaults to Right_to_Left, not Unknown.
    /// </summary>
    public enum DirectionType
    {
        Right_to_Left,
        Left_to_Right,
        Unknown,

        // Walking directions: Left goes towards the motor, Right and Backwards towards the load.
        Left = Right_to_Left,
        Right = Left_to_Right,
        Backwards = Left_to_Right
    };
}
