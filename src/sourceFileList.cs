/*
 * Holds the list of target-mailbox folders an upload wrote to.
 */
using System.Collections.Generic;

namespace vMailO365BackupMigration
{
    public class sourceFileList
    {
        public List<clsFolderList> FolderList { get; set; }
    }
}
