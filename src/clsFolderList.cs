using System.Windows.Forms;

namespace vMailO365BackupMigration
{
    /// <summary>
    /// A folder of the target mailbox that an upload wrote to.
    /// </summary>
    public class clsFolderList
    {
        public Aspose.Email.Clients.Imap.ImapFolderInfo folderInfo { get; set; }
        public Microsoft.Exchange.WebServices.Data.Folder _ews_folderInfo { get; set; }
        public TreeNode TreeNode { get; set; }
        public string FullPath { get; set; }
    }
}
