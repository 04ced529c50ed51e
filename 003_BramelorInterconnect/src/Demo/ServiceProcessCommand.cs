using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Bramelor.Application.Tests;
using Bramelor.Excel;

namespace Bramelor.Interconnect.Demo
{
	/// <summary>
	/// Runs one Excel rate service on a worker thread, as the mapping service's command does, and
	/// reports the service's result and messages as the progress payload object[]{status,
	/// List&lt;MessageItem&gt;} that ExcelServiceForm shows.
	/// </summary>
	internal class ServiceProcessCommand : AsyncCommand
	{
		public delegate int ServiceProcess(out List<MessageItem> messageList);

		ExcelAdapter _adapter;
		ServiceProcess _process;

		public ServiceProcessCommand(ExcelAdapter adapter, ServiceProcess process)
		{
			_adapter = adapter;
			_process = process;
		}

		/// <summary>
		/// Also raises the adapter's flag, which the running service polls.
		/// </summary>
		public override void CancelAsync()
		{
			base.CancelAsync();
			if (_adapter != null)
				_adapter.CancelCurrentOperation = true;
		}

		public override void Execute()
		{
			if (_asyncOperation != null)
				new Action(Process).BeginInvoke(null, null);
			else
				Process();
		}

		void Process()
		{
			if (_cancel)
			{
				PostCompleted(null, true);
				return;
			}
			if (_asyncOperation != null)
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			try
			{
				_adapter.CancelCurrentOperation = false;
				List<MessageItem> result;
				int status = _process(out result);
				PostProgressChanged(100, new object[] { status, result });
				PostCompleted(null, false);
			}
			catch (Exception ex)
			{
				PostCompleted(ex, false);
			}
		}
	}
}
