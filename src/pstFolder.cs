using System.Windows.Forms;

namespace vMailO365BackupMigration
{
    /// <summary>
    /// One folder of the source file, with the tree node whose check state says whether it is
    /// uploaded.
    /// </summary>
    public class pstFolder
    {
        public Aspose.Email.Storage.Pst.FolderInfo folderInfo { get; set; }
        public bool Itemchecked { get; set; }
        public string FolderEntryId { get; set; }
        public TreeNode treeNode { get; set; }
    }
}
