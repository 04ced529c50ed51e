/*
 * Entry point that first makes sure a named process is running, starting it from the program's own
 * directory if none is found. It then reads the whole reply that process sends over a named pipe.
 * The reply is parsed as an XML DataSet, and the first cell of a known table decides whether
 * DataManagerApplication starts. If it does not, a message box is shown and Main returns.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using RawDataManager;

internal static class SingleInstanceLauncher
{
	[STAThread]
	private static void Main(string[] args)
	{
		if (Process.GetProcessesByName(ResourceStrings.ResolveString(-1196761003)).Length == 0)
		{
			Process process = new Process();
			process.StartInfo.FileName =
				new FileInfo(Assembly.GetEntryAssembly().Location).Directory + ResourceStrings.ResolveString(-1196760907);
			process.Start();
		}

		string text = string.Empty;
		using (NamedPipeClientStream namedPipeClientStream = new NamedPipeClientStream(ResourceStrings.ResolveString(-1196760944)))
		{
			try
			{
				namedPipeClientStream.Connect();
			}
			catch (TimeoutException)
			{
				return;
			}

			using (StreamReader streamReader = new StreamReader(namedPipeClientStream))
			{
				// ReadToEnd returns only after the server closes its end of the pipe.
				text = streamReader.ReadToEnd();
			}
		}

		if (!IsAccessGranted(text))
		{
			MessageBox.Show(ResourceStrings.ResolveString(-1196760958));
			return;
		}

		DataManagerApplication dataManagerApplication = new DataManagerApplication();
		dataManagerApplication.Start(args);
	}

	private static bool IsAccessGranted(string response)
	{
		bool result;
		// Any failure makes the outer catch return false and deny access. That covers malformed
		// XML, a missing table, a table without rows or columns, or a cell Convert.ToBoolean
		// rejects.
		try
		{
			DataSet dataSet = new DataSet();
			try
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				// With DTD processing prohibited and no resolver, the reply cannot pull in
				// external entities.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				using (XmlReader xmlReader = XmlReader.Create(new StringReader(response), settings))
				{
					dataSet.ReadXml(xmlReader);
				}
			}
			catch (Exception inner)
			{
				throw new InvalidOperationException(ResourceStrings.ResolveString(-1196760882), inner);
			}

			if (!dataSet.Tables.Contains(ResourceStrings.ResolveString(-1196759263)))
			{
				throw new InvalidOperationException(ResourceStrings.ResolveString(-1196759280));
			}

			if (dataSet.Tables[ResourceStrings.ResolveString(-1196759263)].Rows.Count < 1)
			{
				throw new InvalidOperationException(ResourceStrings.ResolveString(-1196759285));
			}

			if (dataSet.Tables[ResourceStrings.ResolveString(-1196759263)].Columns.Count < 1)
			{
				throw new InvalidOperationException(ResourceStrings.ResolveString(-1196759285));
			}

			result = Convert.ToBoolean(dataSet.Tables[ResourceStrings.ResolveString(-1196759263)].Rows[0][0]);
		}
		catch
		{
			result = false;
		}

		return result;
	}
}
