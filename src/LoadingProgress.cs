namespace vMailO365BackupMigration
{
    /// <summary>
    /// Only named as a field type by the upload wizard.
    /// </summary>
    public class LoadingProgress
    {
    }
}
