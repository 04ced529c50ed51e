/*
 * Holds a Message and a Perfomance string, both set once in the constructor through readonly
 * fields.
 */
using Bramelor.Interconnect.Properties;
using Bramelor.Application;
using Bramelor.Interconnect.UI;
using Bramelor.Excel;
using Bramelor.Excel.Interop;

namespace Bramelor.Interconnect.App {
	public class CancelDialogMessage {
		public readonly string Message, Perfomance;

		public CancelDialogMessage(string message, string perfomance) {
			Message = message;
			Perfomance = perfomance;
		}
	}
}
