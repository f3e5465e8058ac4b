namespace vMailO365BackupMigration
{
    /// <summary>
    /// Only named as a property type by the upload wizard.
    /// </summary>
    public class AccessParameters
    {
    }
}
