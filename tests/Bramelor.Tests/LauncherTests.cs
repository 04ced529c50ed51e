using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Xunit;

namespace Bramelor.Tests
{
    // The launcher (004) runs its licence check when it starts; its debug log (k:\debug.txt, the
    // folder "k:" of the working directory under Mono) tells how far it got.
    public class LauncherTests
    {
        private static string RunLauncher(string keyFile, string until)
        {
            string home = Path.Combine(Path.GetTempPath(), "launcher-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "k:"));
            Directory.CreateDirectory(Path.Combine(home, ".config"));
            if (keyFile != null)
                File.WriteAllText(Path.Combine(home, ".config", "bramelor.key"), keyFile);
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(TestPaths.Bin, "ImportRatesLauncher.exe") + "\"");
            start.UseShellExecute = false;
            start.WorkingDirectory = home;
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            string log = Path.Combine(home, "k:", "debug.txt");
            using (Process launcher = Process.Start(start)) {
                try {
                    for (int i = 0; i < 300 && !launcher.HasExited; i++) {
                        if (File.Exists(log) && ReadShared(log).Contains(until))
                            break;
                        Thread.Sleep(100);
                    }
                    Assert.False(launcher.HasExited, "the launcher ended instead of waiting at its dialog");
                    return ReadShared(log);
                } finally {
                    if (!launcher.HasExited)
                        launcher.Kill();
                }
            }
        }

        private static string ReadShared(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        [Fact]
        public void WithoutKeyTheLauncherStopsAtItsKeyDialog()
        {
            string log = RunLauncher(null, "File dialog is being presented...");
            Assert.Contains("File dialog is being presented...", log);
            Assert.DoesNotContain("download process", log);
        }

        [Fact]
        public void KeySignedByAnotherKeyIsRefused()
        {
            StringBuilder lines = new StringBuilder();
            using (RSACryptoServiceProvider publicKey = new RSACryptoServiceProvider(1024))
            using (RSACryptoServiceProvider otherKey = new RSACryptoServiceProvider(1024)) {
                lines.Append("customer\r\n").Append(Convert.ToBase64String(publicKey.ExportCspBlob(false))).Append("\r\n");
                lines.Append("http://127.0.0.1:9/\r\n").Append("description\r\n");
                byte[] hash = new MD5CryptoServiceProvider().ComputeHash(Encoding.ASCII.GetBytes(lines.ToString()));
                RSAPKCS1SignatureFormatter signer = new RSAPKCS1SignatureFormatter(otherKey);
                signer.SetHashAlgorithm("MD5");
                lines.Append(Convert.ToBase64String(signer.CreateSignature(hash))).Append("\r\n");
            }
            string key = Convert.ToBase64String(Encoding.UTF8.GetBytes(lines.ToString()));

            string log = RunLauncher(key, "Package contents does not match the expected signature.");
            Assert.Contains("Package contents does not match the expected signature.", log);
            Assert.DoesNotContain("download process", log);
        }
    }
}
