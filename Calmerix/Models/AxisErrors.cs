using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace Calmerix.Models
{
    /// <summary>
    /// All errors for axis components
    /// </summary>
    public enum AxisErrors
    {
        /// <summary>
        /// The values are implicit, so ERROR_AXIS_OK is 0 and the default; inserting a member
        /// shifts every later value.
        /// </summary>
        [Display(Name = "ERROR_AXIS_OK", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis errors")]
        ERROR_AXIS_OK,                                          // OK: Not error


        [Display(Name = "INTERNAL_ERROR", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis errors")]
        INTERNAL_ERROR,                                         // A ocurrido un error del tipo general interno del sistema

        [Display(Name = "MORE_THAN_ONE_MOTOR", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis errors")]
        MORE_THAN_ONE_MOTOR,                                    // Solo puede haber una sola unidad tipo motor por elje

        [Display(Name = "MORE_THAN_ONE_PROFILE", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis errors")]
        MORE_THAN_ONE_PROFILE,                                  // Solo puede no haber mas de un tipo perfil

        [Display(Name = "MORE_THAN_ONE_CARRIATGE", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis errors")]
        MORE_THAN_ONE_CARRIATGE,                                // Solo puede no haber mas de un tipo carro

        [Display(Name = "ERROR_REMOVING_ELEMENT_STILL_HAS_CONNECTIONS", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis errors")]
        ERROR_REMOVING_ELEMENT_STILL_HAS_CONNECTIONS,           // El elemento que queremos eliminar aun tiene conexiones. Error interno de diseño

        /// <summary>
        /// This is the general connection error; the members after it give the specific reasons.
        /// </summary>
        [Display(Name = "ELEMENTS_CAN_NOT_BE_CONNETED", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis errors")]
        ELEMENTS_CAN_NOT_BE_CONNETED,                           // Error generico no se puede realizar la conexion entre estos elementos. 

        [Display(Name = "ELEMENT_CAN_NOT_BE_CONNECTED_WITH_PROFILE_ON_END", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis errors")]
        ELEMENT_CAN_NOT_BE_CONNECTED_WITH_PROFILE_ON_END,       // No se puede anadir un perfil al final de una secuencia mecanica

        [Display(Name = "ELEMENT_CAN_NOT_BE_CONNECTED_WITH_PROFILE_WITH_MUCH_INSTRUCTIONS", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis errors")]
        ELEMENT_CAN_NOT_BE_CONNECTED_WITH_PROFILE_WITH_MUCH_INSTRUCTIONS,   // No hay mas instrucciones de motor disponibles

        /// <summary>
        /// Only one pinion may drive the axis, and the carriage requires it.
        /// </summary>
        [Display(Name = "ELEMENT_CAN_NOT_BE_CONNECTED_WITH_MOVING_PINION_IN_AXIS", ResourceType = typeof(Resources.StringResources))]
        [Description("Axis errors")]
        ELEMENT_CAN_NOT_BE_CONNECTED_WITH_MOVING_PINION_IN_AXIS, // Solo puede haber un unico pi-p para mover el eje. y es requerido por el carro
    }
}
