// Stands in for the host's progress dialog (TELTATRO.AppKit.ProgressDialog).
// Working replacement: a log box and a progress bar; the BackgroundJob runs on a background thread
// once the dialog shows, and the dialog closes with OK when the job ends, Cancel when it was aborted.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	public class ProgressDialog : Dialog
	{
		readonly TextBox mLog = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
		readonly ProgressBar mProgress = new ProgressBar { Dock = DockStyle.Top, Height = 12 };

		public ProgressDialog()
		{
			Text = StringManager.Get(typeof(ProgressDialog), 0, "Progress");
			ClientSize = new Size(440, 200);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ControlBox = false;
			ShowInTaskbar = false;
			Controls.Add(mLog);
			Controls.Add(mProgress);
		}

		public event EventHandler BackgroundJob;
		public Thread BackgroundThread { get; private set; }
		public override TextBox LogBox { get { return mLog; } }
		public override ProgressBar ProgressBar { get { return mProgress; } }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			BackgroundThread = new Thread(RunJob) { IsBackground = true };
			BackgroundThread.Start();
		}

		void RunJob()
		{
			DialogResult result = DialogResult.Cancel;
			try {
				BackgroundJob?.Invoke(this, EventArgs.Empty);
				result = DialogResult.OK;
			}
			catch (ThreadAbortException) {
				Thread.ResetAbort();
			}
			catch (Exception ex) {
				OnUIThread(() => UA.ReportException(ex.Message));
			}
			OnUIThread(() => DialogResult = result);
		}

		public void Log(string category, LogEntry entry) { new ExecContext(this).LogStandard(entry.Message); }

		public void SetProgress(int value, int maximum) { new ExecContext(this).SetProgress(value, maximum); }

		public void IncProgress(int step) { new ExecContext(this).IncProgress(step); }

		void OnUIThread(Action action)
		{
			if (IsHandleCreated)
				ExecContext.OnUI(this, action);
		}
	}
}
