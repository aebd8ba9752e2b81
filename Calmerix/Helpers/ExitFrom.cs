/*
 * Plain three-member enum with default values 0 to 2, no attributes.
 */
namespace Calmerix.Helpers
{
    public enum ExitFrom
    {
        From_MainWindow,
        From_ChangeLanguage,
        From_MigrationLiteToFull            
    }
}
