using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using vMailO365BackupMigration;
using vMailO365BackupMigration.Upload;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace vMailO365BackupMigration.Tests
{
    /// <summary>
    /// The upload wizard as the program opens it, with its data folder (ApplicationData, through
    /// XDG_CONFIG_HOME) and the mailbox in a temporary folder, driven through its own controls.
    /// </summary>
    public sealed class Wizard : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N"));
        public UploadOSTFile Form;

        public Wizard()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Directory.CreateDirectory(DataFolder);
        }

        public string DataFolder { get { return Path.Combine(Root, "config", "IXRENIX"); } }
        public string Mailbox { get { return Path.Combine(Root, "mailbox"); } }

        public static string TestData(string file)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "shared", "testdata")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return Path.Combine(dir, "shared", "testdata", file);
        }

        public Wizard Open()
        {
            Form = Program.CreateWizard(new Uri(Mailbox).AbsoluteUri);
            Form.Show();
            Application.DoEvents();
            return this;
        }

        /// <summary>
        /// Closes the wizard and opens it again on the same data folder and mailbox, as a new run
        /// of the program does.
        /// </summary>
        public Wizard Reopen()
        {
            Close();
            return Open();
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public int Step { get { return Get<TabControl>("dotNetBarTabControl1").SelectedIndex; } }

        /// <summary>
        /// Clicks the button and returns the text of the first message box it shows, closing it;
        /// null when none was shown.
        /// </summary>
        public string Click(string button)
        {
            string message = null;
            Timer closer = new Timer { Interval = 50 };
            closer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToList())
                {
                    message = message ?? (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Close();
                }
            };
            closer.Start();
            Get<Button>(button).PerformClick();
            closer.Stop();
            return message;
        }

        /// <summary>
        /// STEP-1 with a new file: Next reads it.
        /// </summary>
        public string Read(string file)
        {
            Get<TextBox>("textBoxSource").Text = file;
            return Click("buttonMigrate");
        }

        /// <summary>
        /// STEP-2: Next uploads the checked folders; returns when the upload has ended, which
        /// enables Finish again.
        /// </summary>
        public void Upload()
        {
            Get<Button>("buttonFinish").Enabled = false;
            Click("button2");
            Stopwatch time = Stopwatch.StartNew();
            while (!Get<Button>("buttonFinish").Enabled)
            {
                if (time.Elapsed.TotalMinutes > 3)
                {
                    throw new TimeoutException("The upload did not end");
                }
                Wait(20);
            }
        }

        /// <summary>
        /// Lets the wizard's UI thread run for this long.
        /// </summary>
        public void Wait(int milliseconds)
        {
            Stopwatch time = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            while (time.ElapsedMilliseconds < milliseconds);
        }

        public TreeNode Node(string path)
        {
            return Get<TreeView>("treeView1").Nodes.Find(path.Replace('\\', Path.DirectorySeparatorChar), true).Single();
        }

        /// <summary>
        /// Unchecks every folder by ticking and unticking the store's top node, then checks this one.
        /// </summary>
        public void CheckOnly(string path)
        {
            TreeNode top = Node("Top of Personal Folders\\");
            top.Checked = true;
            top.Checked = false;
            Node(path).Checked = true;
        }

        /// <summary>
        /// Before Open: snap.db lists a file read in an earlier run.
        /// </summary>
        public void AddEarlierFile(string path, string name)
        {
            Query("snap.db", "CREATE TABLE IF NOT EXISTS FileInfo (SERVICEID INTEGER,FilePath VARCHAR(500),FileName VARCHAR(200),Status VARCHAR(200),PRIMARY KEY(SERVICEID AUTOINCREMENT))");
            Query("snap.db", "INSERT INTO FileInfo (FilePath,FileName) VALUES (@p0,@p1)", path, name);
        }

        /// <summary>
        /// The rows of a query on one of the wizard's databases; values are given as @p0, @p1…
        /// </summary>
        public List<object[]> Query(string database, string sql, params object[] values)
        {
            List<object[]> rows = new List<object[]>();
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + Path.Combine(DataFolder, database) + ";Version=3;"))
            {
                connection.Open();
                SQLiteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                for (int index = 0; index < values.Length; index++)
                {
                    command.Parameters.AddWithValue("@p" + index, values[index]);
                }
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        public string[] MailboxFiles(string folder, string pattern)
        {
            string path = Path.Combine(Mailbox, folder);
            return Directory.Exists(path) ? Directory.GetFiles(path, pattern) : new string[0];
        }

        void Close()
        {
            if (!Form.IsDisposed)
            {
                Form.Close();
                Form.Dispose();
            }
            Application.DoEvents();
        }

        public void Dispose()
        {
            if (Form != null)
            {
                Close();
            }
            SQLiteConnection.ClearAllPools();
            Directory.Delete(Root, true);
        }
    }
}
