using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Calmerix.Helpers
{
    /// <summary>
    /// Class that define the kind of serialization that we can apply.
    /// </summary>
    public enum SerializedFormat
    {
        /// <summary>
        /// The Display names are resource keys looked up in StringResources, not text shown as
        /// written.
        /// </summary>
        [Display(Name = "Binary_format", ResourceType = typeof(Calmerix.Resources.StringResources))]
        [Description(null)]
        Binary,

        [Display(Name = "Document_format", ResourceType = typeof(Calmerix.Resources.StringResources))]
        [Description(null)]
        Document
    }
}
