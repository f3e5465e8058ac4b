/*
 * Tests the checkBoxLoadSnap path of step one, where Next opens a file listed from an earlier run
 * instead of a typed path. Reopen disposes the form and builds a new one over the same data
 * folder. The folder selection saved during the first upload is therefore the only thing that can
 * bring the two unchecked folders back. An empty list, or a listed file that no longer exists,
 * leaves the wizard at tab index 0.
 */
using System.Windows.Forms;
using Xunit;

namespace vMailO365BackupMigration.Tests
{
    public class RestoreTests
    {
        [Fact]
        public void ReopeningAnEarlierFileRestoresItsFolderSelection()
        {
            using (Wizard wizard = new Wizard().Open())
            {
                wizard.Read(Wizard.TestData("Outlook.pst"));
                wizard.Node("Top of Personal Folders\\Sent Items\\").Checked = false;
                wizard.Node("Top of Personal Folders\\Drafts\\").Checked = false;
                wizard.Upload();
                wizard.Reopen();
                wizard.Get<CheckBox>("checkBoxLoadSnap").Checked = true;
                // Null means the earlier file loaded without any message box.
                Assert.Null(wizard.Click("buttonMigrate"));
                Assert.Equal(1, wizard.Step);
                Assert.False(wizard.Node("Top of Personal Folders\\Sent Items\\").Checked);
                Assert.False(wizard.Node("Top of Personal Folders\\Drafts\\").Checked);
                Assert.True(wizard.Node("Top of Personal Folders\\Inbox\\SubInbox\\").Checked);
                Assert.True(wizard.Node("Top of Personal Folders\\Calendar\\").Checked);
            }
        }

        [Fact]
        public void LoadingAnEarlierFileWithNoneSelectedStaysOnStepOne()
        {
            using (Wizard wizard = new Wizard().Open())
            {
                // In a fresh data folder no earlier file is listed, so Next does nothing and shows
                // no message.
                wizard.Get<CheckBox>("checkBoxLoadSnap").Checked = true;
                Assert.Null(wizard.Click("buttonMigrate"));
                Assert.Equal(0, wizard.Step);
            }
        }

        [Fact]
        public void AnEarlierFileThatIsGoneIsReportedAndStaysOnStepOne()
        {
            using (Wizard wizard = new Wizard())
            {
                // This must come before Open, because the earlier files are listed when the form
                // is built.
                wizard.AddEarlierFile("/gone/mail.pst", "mail.pst");
                wizard.Open();
                wizard.Get<CheckBox>("checkBoxLoadSnap").Checked = true;
                // The message is the stored path followed by fixed text that ends in a space.
                Assert.Equal("/gone/mail.pst File does not exist this location ", wizard.Click("buttonMigrate"));
                Assert.Equal(0, wizard.Step);
            }
        }
    }
}
