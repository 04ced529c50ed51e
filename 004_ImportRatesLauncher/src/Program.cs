/*
 * Single-instance launcher. Main creates a named mutex, shows a message and returns if the name
 * already exists, and otherwise hands control to PipeBootstrapper.Bootstrap. The mutex handle
 * lives in a MutexHolder and is disposed when the UI thread exits. Any exception from
 * bootstrapping is written to an error file and then rethrown. Log appends text to a shared output
 * file under a lock so concurrent callers do not interleave writes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

internal static class Program
{
	private static DateTime LaunchTime = DateTime.Now;

	private static readonly object StandardOutputLock = new object();

	[STAThread]
	private static void Main()
	{
		MutexHolder holder = new MutexHolder();
		holder.mutex = null;
		if (IsAnotherInstanceRunning(ref holder.mutex)) {
			MessageBox.Show("The import-rates application could not be restored. You should close it manually.", "Bramelor Software Development, Inc.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		Application.ThreadExit += new EventHandler(holder.OnThreadExit);
		try {
			PipeBootstrapper.Bootstrap();
		} catch (Exception ex) {
			WriteErrors(ex);
			throw;
		}
	}

	private static bool IsAnotherInstanceRunning(ref Mutex mutex)
	{
		bool bNew = false;
		// createdNew comes back false when a mutex with this name already exists, which marks a
		// second instance; this process then disposes its own handle and reports true.
		mutex = new Mutex(false, string.Format(StringTable.GetString(-15316110), StringTable.GetString(-15316128), StringTable.GetString(-15316137), Assembly.GetExecutingAssembly().GetName().Name), out bNew);
		if (!bNew) {
			if (mutex != null) {
				mutex.Dispose();
				mutex = null;
			}
			return true;
		}
		return false;
	}

	private static void WriteErrors(Exception exception)
	{
		try {
			StringBuilder stringBuilder = new StringBuilder();
			// Walks the InnerException chain so every nested message and stack trace is written,
			// outermost first.
			while (exception != null) {
				stringBuilder.AppendLine(exception.Message);
				stringBuilder.AppendLine(exception.StackTrace);
				exception = exception.InnerException;
			}
			File.WriteAllText("..\\..\\..\\ImportRates_ErrorLog.txt", stringBuilder.ToString());
		} catch {
		}
	}

	internal static void Log(string content)
	{
		lock (StandardOutputLock) {
			File.AppendAllText("..\\..\\..\\ImportRates_StdOutput.txt", content);
		}
	}

	private sealed class MutexHolder
	{
		public Mutex mutex;

		public void OnThreadExit(object sender, EventArgs e)
		{
			if (mutex != null) {
				mutex.Dispose();
				mutex = null;
			}
		}
	}
}
