/*
 * Runs a caller-supplied DoWork handler on a BackgroundWorker behind a fixed modal dialog with a
 * progress bar, a status label and a cancel button. The worker starts once the form is shown, and
 * it receives the argument given to the constructor. The handler reports a percent and a string
 * through the worker and may poll for cancellation. On completion the form stores Result or Error
 * and sets DialogResult, which closes the dialog, so the caller reads those properties after
 * ShowDialog returns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BibliographicLint
{
    /// <summary>
    /// 作業を BackgroundWorker で実行し、進捗を表示するダイアログ。
    /// 完了で OK (Result)、キャンセルで Cancel、例外で Abort (Error) を返して閉じます。
    /// </summary>
    internal class ProgressForm : Form
    {
        private readonly BackgroundWorker backgroundWorker = new BackgroundWorker();
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly Label labelItem = new Label();
        private readonly Button buttonCancel = new Button();
        private readonly object m_argument;

        public object Result { get; private set; }
        public Exception Error { get; private set; }

        public ProgressForm(string caption, DoWorkEventHandler doWork, object argument)
        {
            m_argument = argument;
            this.Text = caption;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            // With no close box, the dialog closes only through the DialogResult set on
            // completion, and that includes the cancel path.
            this.ControlBox = false;
            this.ClientSize = new System.Drawing.Size(360, 105);
            labelItem.SetBounds(12, 10, 336, 20);
            progressBar.SetBounds(12, 36, 336, 20);
            buttonCancel.Text = "キャンセル";
            buttonCancel.SetBounds(273, 68, 75, 25);
            buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.Controls.AddRange(new Control[] { labelItem, progressBar, buttonCancel });

            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            // The caller's handler runs off the UI thread, so it must not touch controls. It
            // receives this worker as sender.
            backgroundWorker.DoWork += doWork;
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.Shown += new EventHandler(this.ProgressForm_Shown);
        }

        private void ProgressForm_Shown(object sender, EventArgs e)
        {
            // Starting here rather than in the constructor keeps completion from setting
            // DialogResult before the dialog is on screen.
            backgroundWorker.RunWorkerAsync(m_argument);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending. The DoWork handler must check it and set
            // e.Cancel; otherwise the run still ends with OK. Disabling the button allows only one
            // request.
            buttonCancel.Enabled = false;
            backgroundWorker.CancelAsync();
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressBar.Value throws outside its default range of 0 to 100, so reports are
            // clamped: 120 becomes 100 and -5 becomes 0.
            progressBar.Value = Math.Min(100, Math.Max(0, e.ProgressPercentage));
            // A UserState that is not a string gives null, which clears the label.
            labelItem.Text = e.UserState as string;
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is checked first, and Cancelled next, because reading e.Result after the work
            // threw or was cancelled raises an exception.
            if (e.Error != null)
            {
                this.Error = e.Error;
                this.DialogResult = DialogResult.Abort;
            }
            else if (e.Cancelled)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.Result = e.Result;
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
