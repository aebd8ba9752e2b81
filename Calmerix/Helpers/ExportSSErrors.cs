/*
 * Three-member result code; EXPORT_OK is 0, so it is the default.
 */
namespace Calmerix.Helpers
{
    public enum ExportSSErrors
    {
        EXPORT_OK,
        ERROR_NULL_PROJECT,
        ERROR
    }
}
