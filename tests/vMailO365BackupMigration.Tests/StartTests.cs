/*
 * Checks what opening the wizard does before any file is read: snap.db gains its three tables, and
 * files from earlier runs are listed, with the first one selected. A second test shows that a
 * failing worker in the progress dialog ends the dialog instead of throwing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace vMailO365BackupMigration.Tests
{
    public class StartTests
    {
        [Fact]
        public void OpeningCreatesTheSnapshotTablesAndListsEarlierFiles()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.AddEarlierFile("||data||old.pst", "old.pst");
                wizard.Open();
                Assert.Equal(3, wizard.Query("snap.db", "SELECT name FROM sqlite_master WHERE name IN ('FileInfo','FolderInfo','LoginInfo')").Count);
                ListView earlier = wizard.Get<ListView>("listView2");
                // The row stored as ||data||old.pst is shown as \data\old.pst, so the list
                // rewrites the stored path before showing it.
                Assert.Equal("\\data\\old.pst", Assert.Single(earlier.Items.Cast<ListViewItem>()).SubItems[1].Text);
                Assert.True(earlier.Items[0].Selected);
                Assert.Equal(0, wizard.Step);
            }
        }

        [Fact]
        public void TheProgressDialogAbortsWithTheErrorOfWorkThatThrew()
        {
            ProgressForm progress = new ProgressForm();
            progress.DoWork += delegate { throw new InvalidOperationException("unreadable"); };
            // The exception from DoWork does not escape ShowDialog; the dialog returns Abort and
            // keeps the exception in Result.Error.
            Assert.Equal(DialogResult.Abort, progress.ShowDialog());
            Assert.Equal("unreadable", progress.Result.Error.Message);
        }
    }
}
