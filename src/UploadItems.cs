namespace vMailO365BackupMigration
{
    /// <summary>
    /// One message of the folder being uploaded, with its MessageTable status.
    /// </summary>
    public class UploadItems
    {
        public string MessageEntryId { get; set; }
        public string FolderEntryId { get; set; }
        public string Status { get; set; }
    }
}
