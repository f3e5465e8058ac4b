/*
 * Tests step two, where Upload clicks button2 and keeps the UI thread running until Finish is
 * enabled again. The stub mailbox is a folder tree under the temporary root, with one file per
 * saved item: .eml for mails and .txt for other items. The tests check per-folder file counts, the
 * rows and statuses in the per-file database, embedded messages, repeat uploads, the 30-item cap,
 * the two cleanup options, and how CreateFolder maps source paths onto mailbox folders.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;
using MimeKit;
using Xunit;

namespace vMailO365BackupMigration.Tests
{
    public class UploadTests
    {
        [Fact]
        public void NextUploadsTheCheckedFoldersToTheMailbox()
        {
            using (Wizard wizard = new Wizard().Open())
            {
                wizard.Read(Wizard.TestData("Outlook.pst"));
                wizard.Upload();
                // Upload returns as soon as Finish is enabled; this keeps the UI thread running
                // for 2.5 more seconds before the step and labels are read.
                wizard.Wait(2500);
                Assert.Equal(2, wizard.Step);
                Assert.Equal("Saving process has been completed successfully", wizard.Get<Label>("toolStripStatusL1").Text);
                // The 8 Inbox mails, 6 Sent Items mails, one appointment and one contact checked
                // below add up to these 16.
                Assert.Equal("16", wizard.Get<Label>("labelSuccess").Text);
                Assert.Equal(8, wizard.MailboxFiles("Inbox", "*.eml").Length);
                Assert.Equal(6, wizard.MailboxFiles("Sent Items", "*.eml").Length);
                string appointment = File.ReadAllText(Assert.Single(wizard.MailboxFiles("Calendar", "*.txt")));
                Assert.Contains("Subject: Weekly meeting", appointment);
                Assert.Contains("Start: 2011-06-22T05:30:00", appointment);
                Assert.Contains("End: 2011-06-22T06:00:00", appointment);
                Assert.Contains("Location: Room 5", appointment);
                string contact = File.ReadAllText(Assert.Single(wizard.MailboxFiles("Contacts", "*.txt")));
                Assert.Contains("DisplayName: Saqib Razzaq", contact);
                // A contact's dictionary entries are written as Name[Key]: value, and the address
                // shows as Name <Address> because a name is set.
                Assert.Contains("EmailAddresses[EmailAddress1]: Saqib Razzaq <saqib.razzaq@xp.local>", contact);
                Assert.Equal(new[] { "Success" }, wizard.Query("Outlook.pst.db", "SELECT DISTINCT Status FROM MessageTable").Select(row => row[0]));
                Assert.Equal(16, wizard.Query("Outlook.pst.db", "SELECT * FROM MessageTable").Count);
                Assert.Equal(4, wizard.Query("Outlook.pst.db", "SELECT FolderEnteryID FROM FolderTable WHERE length(FolderEnteryID) = 48").Count);
            }
        }

        [Fact]
        public void AMailsAttachedMessagesAreUploadedWithIt()
        {
            using (Wizard wizard = new Wizard().Open())
            {
                wizard.Read(Wizard.TestData("Outlook.pst"));
                // CheckOnly leaves Inbox as the only checked folder, so the mailbox holds Inbox
                // mails alone.
                wizard.CheckOnly("Top of Personal Folders\\Inbox\\");
                wizard.Upload();
                MimeMessage[] mails = wizard.MailboxFiles("Inbox", "*.eml").Select(file => MimeMessage.Load(file)).ToArray();
                MimeMessage files = mails.Single(message => message.Subject == "Multiple attachments");
                // Only MimePart attachments are compared, which leaves embedded messages out; the
                // names are sorted because attachment order is not asserted.
                Assert.Equal(new[] { "Blue hills.jpg", "Sunset.jpg", "text file.txt" }, files.Attachments.OfType<MimePart>().Select(part => part.FileName).OrderBy(name => name));
                MimeMessage mail = mails.Single(message => message.Subject == "this message contains embedded MSG");
                MessagePart[] attached = mail.Attachments.OfType<MessagePart>().ToArray();
                // Embedded messages must arrive as MessagePart attachments that carry their own
                // subject, a sender and a non-empty text body.
                Assert.Equal(new[] { "message 1", "message 2" }, attached.Select(part => part.Message.Subject).OrderBy(subject => subject));
                Assert.All(attached, part => Assert.NotEmpty(part.Message.From));
                Assert.All(attached, part => Assert.False(string.IsNullOrEmpty(part.Message.TextBody)));
            }
        }

        [Fact]
        public void UploadingTheSameFileAgainUploadsNothingNew()
        {
            using (Wizard wizard = new Wizard().Open())
            {
                wizard.Read(Wizard.TestData("Outlook.pst"));
                wizard.Upload();
                // This returns the wizard to tab index 0 without closing it, so the second Read
                // works on the same Outlook.pst.db.
                wizard.Click("buttonNewProccess");
                Assert.Equal(0, wizard.Step);
                wizard.Read(Wizard.TestData("Outlook.pst"));
                wizard.Upload();
                // The counts match the first run, so reading and uploading the same file again
                // adds no mailbox files and no MessageTable rows.
                Assert.Equal(8, wizard.MailboxFiles("Inbox", "*.eml").Length);
                Assert.Single(wizard.MailboxFiles("Calendar", "*.txt"));
                Assert.Equal(16, wizard.Query("Outlook.pst.db", "SELECT * FROM MessageTable").Count);
            }
        }

        [Fact]
        public void AFolderUploadsAtMostThirtyItems()
        {
            using (Wizard wizard = new Wizard().Open())
            {
                wizard.Read(Wizard.TestData("enron.pst"));
                wizard.CheckOnly("Top of Personal Folders\\lokay-m\\MLOKAY (Non-Privileged)\\Personal\\");
                wizard.Upload();
                // The mailbox path mirrors the source path below the store's top node, with
                // forward slashes.
                Assert.Equal(30, wizard.MailboxFiles("lokay-m/MLOKAY (Non-Privileged)/Personal", "*.eml").Length);
                Assert.Equal(47, wizard.Query("enron.pst.db", "SELECT * FROM MessageTable").Count);
                // The folder yields 47 MessageTable rows, but only 30 are marked Success, which
                // matches the 30 files in the mailbox folder.
                Assert.Equal(30, wizard.Query("enron.pst.db", "SELECT * FROM MessageTable WHERE Status = 'Success'").Count);
            }
        }

        [Fact]
        public void TheCleanupsUploadAgainAndEmptyTheTargetFolder()
        {
            using (Wizard wizard = new Wizard().Open())
            {
                for (int run = 0; run < 3; run++)
                {
                    // checkBoxCleanLocal is ticked from the second run on, and checkBoxCleanServer
                    // only on the third.
                    wizard.Get<CheckBox>("checkBoxCleanLocal").Checked = run > 0;
                    wizard.Get<CheckBox>("checkBoxCleanServer").Checked = run > 1;
                    wizard.Read(Wizard.TestData("Outlook.pst"));
                    wizard.CheckOnly("Top of Personal Folders\\Inbox\\");
                    wizard.Upload();
                    // Run 0 uploads 8 mails. Run 1, with the local cleanup, uploads them again
                    // beside the first 8, giving 16. Run 2 adds the server cleanup, which empties
                    // Inbox before uploading, giving 8 again.
                    Assert.Equal(run == 1 ? 16 : 8, wizard.MailboxFiles("Inbox", "*.eml").Length);
                    wizard.Click("buttonNewProccess");
                }
            }
        }

        [Fact]
        public void CreateFolderMapsTheSourcePathToTheMailbox()
        {
            using (Wizard wizard = new Wizard().Open())
            {
                // CreateFolder is private, so it is reached by reflection; it takes a source path
                // and a folder class.
                MethodInfo createFolder = wizard.Form.GetType().GetMethod("CreateFolder", BindingFlags.NonPublic | BindingFlags.Instance);
                // Team contacts with class IPF.Note, Inbox/Calendar with no class, and Task list
                // under IPM_SUBTREE land in Contacts, Calendar and Tasks, all at the mailbox's top
                // level, as the listing below confirms.
                Assert.Equal("Contacts", ((Folder)createFolder.Invoke(wizard.Form, new object[] { "/Top of Personal Folders/Team contacts", "IPF.Note" })).DisplayName);
                Assert.Equal("Calendar", ((Folder)createFolder.Invoke(wizard.Form, new object[] { "/Top of Personal Folders/Inbox/Calendar", "" })).DisplayName);
                Assert.Equal("Tasks", ((Folder)createFolder.Invoke(wizard.Form, new object[] { "/IPM_SUBTREE/Task list", "IPF.Note" })).DisplayName);
                // A deeper path keeps its parent: Projects/Journal becomes Journal under a
                // Projects folder, and the class IPF.Journal is stored as IPF.Activity.
                Folder sub = (Folder)createFolder.Invoke(wizard.Form, new object[] { "/Root - Mailbox/IPM_SUBTREE/Projects/Journal", "IPF.Journal" });
                Assert.Equal("Journal", sub.DisplayName);
                Assert.Equal("IPF.Activity", sub.FolderClass);
                // exservices is the form's ExchangeService; listing MsgFolderRoot must give
                // exactly these four names in this order, so neither Root - Mailbox nor
                // IPM_SUBTREE is created as a folder.
                FindFoldersResults top = wizard.Form.exservices.FindFolders(new FolderId(WellKnownFolderName.MsgFolderRoot, null), new FolderView(10));
                Assert.Equal(new[] { "Calendar", "Contacts", "Projects", "Tasks" }, top.Select(folder => folder.DisplayName));
                // The Projects folder made for the path takes the class of the Journal folder
                // below it.
                Assert.Equal("IPF.Activity", top.Single(folder => folder.DisplayName == "Projects").FolderClass);
            }
        }
    }
}
