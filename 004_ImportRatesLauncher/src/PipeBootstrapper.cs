using System.IO.Pipes;
using System.Text;

internal static class PipeBootstrapper
{
	// The pipe RawDataManager's SingleInstanceLauncher reads the access answer from.
	internal static readonly string PipeName = typeof(PipeBootstrapper).Assembly.GetName().Name;

	internal static void Bootstrap()
	{
		// The first touch of LicenseChecker runs the licence check in its static constructor; a
		// refused licence ends the process there, a network failure leaves the answer empty.
		byte[] answer = Encoding.UTF8.GetBytes(LicenseChecker.GetLicenseContent());
		// Serves every client for the life of the process: the client reads to the end, so each
		// connection is closed once the answer is written.
		while (true) {
			using (NamedPipeServerStream pipe = new NamedPipeServerStream(PipeName, PipeDirection.InOut)) {
				pipe.WaitForConnection();
				pipe.Write(answer, 0, answer.Length);
				pipe.Flush();
			}
		}
	}
}
