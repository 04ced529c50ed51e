// Stand-in for the installer host (InstallUtil / an MSI custom action). Mono's installutil neither
// hands an installer its context nor calls Uninstall, so this plain host runs the library's
// [RunInstaller(true)] installers with the "assemblypath" parameter, as the real host does.
// usage: InstallUtil.exe [/u] <assembly>
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;

internal static class InstallUtil
{
	private static int Main(string[] args)
	{
		bool uninstall = args.Length > 1 && args[0].Equals("/u", StringComparison.OrdinalIgnoreCase);
		string path = Path.GetFullPath(args[args.Length - 1]);
		foreach (Type type in Assembly.LoadFrom(path).GetTypes()) {
			RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
			if (run == null || !run.RunInstaller || !typeof(Installer).IsAssignableFrom(type))
				continue;
			Installer installer = (Installer)Activator.CreateInstance(type);
			installer.Context = new InstallContext();
			installer.Context.Parameters["assemblypath"] = path;
			Hashtable state = new Hashtable();
			try {
				if (uninstall) {
					installer.Uninstall(state);
				} else {
					installer.Install(state);
					installer.Commit(state);
				}
			} catch (Exception ex) {
				Console.Error.WriteLine(ex.Message);
				return 1;
			}
			Console.WriteLine("{0} {1}: done.", type.FullName, uninstall ? "uninstall" : "install");
		}
		return 0;
	}
}
