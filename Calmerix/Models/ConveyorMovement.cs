namespace Calmerix.Models
{
    /// <summary>
    /// Define all posible movements with respect to the MCSc
    /// positive direction from A to B. 
    /// </summary>
    public enum ConveyorMovement
    {

        /// <summary>
        /// Machine Conveyor don't move
        /// </summary>
        No_move,

        /// <summary>
        /// The movement of the machine conveyor is from A to B
        /// </summary>
        A_to_B,
        
        /// <summary>
        /// The movement of the machine conveyor is from B to A
        /// </summary>
        B_to_A
    };
}
