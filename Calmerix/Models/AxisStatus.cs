/*
 * Enumerates the states an axis check can report, from Axis_Ok (0) to
 * Axis_Link_Required_with_PowerSupply (12), each with a localized display name and a shared
 * description. Each Display Name is a key into Resources.StringResources, so the key must exist
 * there for the text to resolve. The explicit numbers fix each member's integer no matter how the
 * members are ordered in the source.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;


namespace Calmerix.Models
{
    /// <summary>
    /// Define all states of a axis
    /// </summary>
    public enum AxisStatus
    {
        /// <summary>
        /// Zero is also default(AxisStatus), so a field that was never set reads as Axis_Ok.
        /// </summary>
        [Display(Name = "Axis_Ok", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis status")]
        Axis_Ok = 0,

        [Display(Name = "Axis_No_Connection_Between_Motor_And_Profile", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis status")]
        Axis_No_Connection_Between_Motor_And_Profile = 1,

        [Display(Name = "Axis_Connection_Mismatche", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis status")]
        Axis_Connection_Mismatche = 2,

        [Display(Name = "Axis_More_Than_One_Motor_Defined", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis status")]
        Axis_More_Than_One_Motor_Defined = 3,

        [Display(Name = "Axis_More_Than_One_Profile_Defined", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis status")]
        Axis_More_Than_One_Profile_Defined = 4,

        [Display(Name = "Axis_No_Motor_Defined", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis status")]
        Axis_No_Motor_Defined = 5,

        [Display(Name = "Axis_No_Mechanical_Elements_Defined", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis status")]
        Axis_No_Mechanical_Elements_Defined = 6,

        [Display(Name = "Axis_No_Profile_Defined", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis status")]
        Axis_No_Profile_Defined = 7,

        [Display(Name = "Axis_No_Motor_Selected", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis status")]
        Axis_No_Motor_Selected = 8,

        [Display(Name = "Axis_No_Drive_Selected", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis status")]
        Axis_No_Drive_Selected = 9,

        /// <summary>
        /// Marks an axis whose own checks may pass while something beneath it reports a non-ok
        /// state.
        /// </summary>
        [Display(Name = "Axis_Sons_not_Ok", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis status")]
        Axis_Sons_not_Ok = 10,

        [Display(Name = "Axis_Empty", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis status")]
        Axis_Empty = 11,

        /// <summary>
        /// Highest value in use; a new member needs a number not already taken, because two names
        /// sharing a number compare as equal.
        /// </summary>
        [Display(Name = "Axis_Link_Required_with_PowerSupply", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis status")]
        Axis_Link_Required_with_PowerSupply = 12

    }
}
