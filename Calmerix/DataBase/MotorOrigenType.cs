using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.Serialization;

namespace Calmerix.DataBase
{
    /// <summary>
    /// Type of motor origen. If this motor are Unknown (Motor created in a project and after this it has been deleted from data base)
    /// its will communicated to user
    /// </summary>
    public enum MotorOrigenType
    {
        /// <summary>
        /// EnumMember marks each value for data contract serialization, so renaming a member
        /// changes stored data.
        /// </summary>
        [Display(Name = "Motor is in OmronDatabase")]
        [Description("Motor origen type")]
        [EnumMember]
        OmronDatabase,

        [Display(Name = "Motor is does~not have genuine origen)")]
        [Description("Motor origen type")]
        [EnumMember]
        ThirdParty,

        /// <summary>
        /// Unknown marks a motor whose source is no longer known, such as one removed from the
        /// database after it was used in a project.
        /// </summary>
        [Display(Name = "Motor is originate from a external data base)")]
        [Description("Motor origen type")]
        [EnumMember]
        Unknown,
    }
}
