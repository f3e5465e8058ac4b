/*
 * Checks the HTML report that an upload writes as 1.html in the data folder. Rows splits it into
 * cells, so index 3 is the subject, 4 the source folder path and 5 the status. The report must
 * hold one row per uploaded item and must still be there after Finish closes the form.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace vMailO365BackupMigration.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// The report's rows, each as its cells: SNo, FileName, ItemNo, Subject, FolderPath, Status.
        /// </summary>
        static string[][] Rows(Wizard wizard)
        {
            // The pattern needs a <tr> followed by a <td> cell, and since . does not cross a line
            // break, each row must sit on one line; the greedy group runs to the last </td></tr>
            // on that line.
            return Regex.Matches(File.ReadAllText(Path.Combine(wizard.DataFolder, "1.html")), "<tr>\\s*<td>(.*)</td></tr>").Cast<Match>()
                .Select(row => Regex.Split(row.Groups[1].Value, "</td><td>")).ToArray();
        }

        [Fact]
        public void TheReportListsEveryUploadedItemWithItsSubjectAndStatus()
        {
            using (Wizard wizard = new Wizard().Open())
            {
                wizard.Read(Wizard.TestData("Outlook.pst"));
                wizard.Upload();
                string[][] rows = Rows(wizard);
                Assert.Equal(16, rows.Length);
                Assert.All(rows, row => Assert.Equal("Success", row[5]));
                Assert.Contains(rows, row => row[3] == "Weekly meeting" && row[4] == "/Top of Personal Folders/Calendar");
                // Two items share the subject HTML body, so subjects are not unique within the
                // report.
                Assert.Equal(2, rows.Count(row => row[3] == "HTML body"));
            }
        }

        [Fact]
        public void FinishKeepsTheRunsReport()
        {
            using (Wizard wizard = new Wizard().Open())
            {
                wizard.Read(Wizard.TestData("Outlook.pst"));
                wizard.Upload();
                wizard.Click("buttonFinish");
                // The form is disposed, yet 1.html keeps all 16 rows, so closing the wizard does
                // not remove the report.
                Assert.True(wizard.Form.IsDisposed);
                Assert.Equal(16, Rows(wizard).Length);
            }
        }
    }
}
