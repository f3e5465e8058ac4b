/*
 * Tests step one of the wizard, where Read types a path into textBoxSource and clicks Next,
 * returning the text of any message box shown. A readable PST moves to tab index 1 with its folder
 * tree checked, records the file in snap.db and creates a per-file database. An unreadable file
 * shows the reader's message and leaves the wizard at index 0. Checking a folder node cascades to
 * its subfolders.
 */
using System.IO;
using Xunit;

namespace vMailO365BackupMigration.Tests
{
    public class ReadTests
    {
        [Fact]
        public void NextReadsTheFileIntoACheckedFolderTreeAndRegistersIt()
        {
            using (Wizard wizard = new Wizard().Open())
            {
                string pst = Wizard.TestData("Outlook.pst");
                // Null means no message box appeared, so a readable file must pass without any
                // warning.
                Assert.Null(wizard.Read(pst));
                Assert.Equal(1, wizard.Step);
                Assert.True(wizard.Node("Top of Personal Folders\\Inbox\\SubInbox\\").Checked);
                Assert.True(wizard.Node("Top of Personal Folders\\Contacts\\").Checked);
                // The store's top node must hold all 14 of its folders as direct children.
                Assert.Equal(14, wizard.Node("Top of Personal Folders\\").Nodes.Count);
                // Assert.Single fails if the read added more than one FileInfo row; SQLite returns
                // the first AUTOINCREMENT key as the long 1L.
                object[] file = Assert.Single(wizard.Query("snap.db", "SELECT SERVICEID, FilePath, FileName FROM FileInfo"));
                Assert.Equal(new object[] { 1L, pst, "Outlook.pst" }, file);
                // The per-file database takes the PST's file name with .db appended, in the same
                // data folder as snap.db.
                Assert.Single(wizard.Query("Outlook.pst.db", "SELECT name FROM sqlite_master WHERE name='MessageTable'"));
            }
        }

        [Fact]
        public void AFileThatIsNotAPstShowsTheReadersMessageAndStaysOnStepOne()
        {
            using (Wizard wizard = new Wizard().Open())
            {
                string message = wizard.Read(Wizard.TestData("README.md"));
                Assert.StartsWith("The file is not a readable Outlook PST or OST file", message);
                Assert.Equal(0, wizard.Step);
            }
        }

        [Fact]
        public void UncheckingAFolderUnchecksItsSubfolders()
        {
            using (Wizard wizard = new Wizard().Open())
            {
                wizard.Read(Wizard.TestData("Outlook.pst"));
                wizard.Node("Top of Personal Folders\\Inbox\\").Checked = false;
                Assert.False(wizard.Node("Top of Personal Folders\\Inbox\\SubInbox\\").Checked);
                Assert.True(wizard.Node("Top of Personal Folders\\Sent Items\\").Checked);
                // Checking the parent again rechecks the subfolder, so the cascade works in both
                // directions.
                wizard.Node("Top of Personal Folders\\Inbox\\").Checked = true;
                Assert.True(wizard.Node("Top of Personal Folders\\Inbox\\SubInbox\\").Checked);
            }
        }
    }
}
