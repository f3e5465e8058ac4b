using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace vMailO365BackupMigration
{
    /// <summary>
    /// Modal progress dialog. Once shown it runs DoWork on a background thread, shows the progress
    /// the work reports, and closes itself when the work ends: ShowDialog returns OK when it ended,
    /// Cancel when it set e.Cancel, and Abort when it threw, with the exception in Result.Error.
    /// </summary>
    public class ProgressForm : Form
    {
        public delegate void DoWorkEventHandler(ProgressForm sender, DoWorkEventArgs e);

        public event DoWorkEventHandler DoWork;

        public RunWorkerCompletedEventArgs Result { get; private set; }

        private Label labelProgress = new Label();
        private ProgressBar progressBar = new ProgressBar();
        private BackgroundWorker worker = new BackgroundWorker();

        public ProgressForm()
        {
            Text = "Please wait";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 76);
            labelProgress.SetBounds(12, 12, 396, 20);
            progressBar.SetBounds(12, 40, 396, 20);
            Controls.Add(labelProgress);
            Controls.Add(progressBar);
            worker.DoWork += delegate (object sender, DoWorkEventArgs e)
            {
                if (DoWork != null)
                {
                    DoWork(this, e);
                }
            };
            worker.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                Result = e;
                DialogResult = e.Error != null ? DialogResult.Abort : e.Cancelled ? DialogResult.Cancel : DialogResult.OK;
            };
            Shown += delegate { worker.RunWorkerAsync(); };
        }

        public void SetProgress(string message)
        {
            Report(null, message);
        }

        /// <summary>
        /// percent is kept within the bar's 0 to 100.
        /// </summary>
        public void SetProgress(int percent, string message)
        {
            Report(percent, message);
        }

        private void Report(int? percent, string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate { Report(percent, message); });
                return;
            }
            if (percent.HasValue)
            {
                progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, percent.Value));
            }
            labelProgress.Text = message;
        }
    }
}
