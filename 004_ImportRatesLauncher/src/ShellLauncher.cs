using System.Diagnostics;

internal static class ShellLauncher
{
	// Opens a link clicked in a rich-text box with the program the shell associates with it.
	internal static void OpenTarget(string linkText)
	{
		ProcessStartInfo startInfo = new ProcessStartInfo(linkText);
		startInfo.UseShellExecute = true;
		Process.Start(startInfo);
	}
}
