namespace vMailO365BackupMigration
{
    public class Product
    {
        /// <summary>
        /// The title every message box of the wizard shows.
        /// </summary>
        public string pd_title { get; set; }
    }
}
