using System;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.Excel;
using Bramelor.UI;

namespace Bramelor.Interconnect.Demo
{
	/// <summary>
	/// Shows the progress and step name an Excel service reports through the adapter while it runs,
	/// and lets the user stop it: Cancel raises the adapter's cancel flag, which the service polls.
	/// </summary>
	public class CancelExcelOperationForm : Form
	{
		private readonly CLabel _stepName = new CLabel();
		private readonly CProgressBar _progress = new CProgressBar();
		private readonly CButton _cancel = new CButton();
		private readonly Timer _timer = new Timer();
		private readonly object _sync = new object();
		private ExcelAdapter _adapter;
		private bool _stoped;
		private bool _closeOnShown;

		public CancelExcelOperationForm()
		{
			Text = "Bramelor Rate Processing Kit";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(360, 96);
			_stepName.SetBounds(12, 12, 336, 18);
			_progress.SetBounds(12, 34, 336, 18);
			_cancel.SetBounds(258, 60, 90, 25);
			_cancel.Text = "Cancel";
			_cancel.Click += (sender, e) =>
			{
				_adapter.CancelCurrentOperation = true;
				lock (_sync) _stoped = true;
				Close();
			};
			Controls.AddRange(new Control[] { _stepName, _progress, _cancel });
			_timer.Interval = 200;
			_timer.Tick += (sender, e) =>
			{
				_stepName.Text = _adapter.StepNameCurrentOperation;
				_progress.Value = Math.Max(0, Math.Min(100, _adapter.ProgressCurrentOperation));
			};
		}

		public void Initialize(Bramelor.Excel.Interop.Application application, ExcelAdapter adapter)
		{
			_adapter = adapter;
		}

		/// <summary>
		/// True once the dialog is closed or stopped, and while it is not up yet; asked before the
		/// dialog is up, it closes as soon as it shows, so the caller need not close it.
		/// </summary>
		public bool Stoped
		{
			get
			{
				lock (_sync)
				{
					if (!IsHandleCreated && !_stoped)
						_closeOnShown = true;
					return _stoped || _closeOnShown;
				}
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			_timer.Start();
			lock (_sync)
			{
				if (_closeOnShown)
					Close();
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			_timer.Stop();
			lock (_sync) _stoped = true;
			base.OnFormClosed(e);
		}
	}
}
