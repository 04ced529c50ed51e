using System;
using System.IO;
using Xunit;

// Windows of Mono's WinForms and its drawing libraries must not be used from two threads at once, so
// the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bramelor.Tests
{
    internal static class TestPaths
    {
        // The repository's bin/ folder, where every part is built.
        public static readonly string Bin = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(TestPaths).Assembly.Location), "..", "..", "..", "bin"));

        // A temporary application-data folder for the RawDataManager tests, one for them all: its
        // importer keeps the data folder it makes first.
        private static readonly string ApplicationData = Path.Combine(Path.GetTempPath(), "rawdata-" + Guid.NewGuid().ToString("N"));

        public static void UseTemporaryApplicationData()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ApplicationData);
        }
    }
}

namespace Bramelor.Tests
{
    internal static class TestShell
    {
        private static bool _initialized;

        // The program initializes one UIControl per process: that opens the process's
        // remote-command channel, which can be opened once. Later main windows of the tests get
        // the same service provider the initialization hands on.
        public static Bramelor.Application.UIControl NewUIControl(Bramelor.Application.ITypedServiceProvider services)
        {
            Bramelor.Application.UIControl ui = new Bramelor.Application.UIControl();
            if (!_initialized) {
                ui.Initialize(services);
                _initialized = true;
                return ui;
            }
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            typeof(Bramelor.Application.UIControl).GetField("_serviceProvider", flags).SetValue(ui, services);
            typeof(Bramelor.Application.UIControl).GetProperty("ServiceProvider", flags).SetValue(null, services);
            return ui;
        }
    }
}
