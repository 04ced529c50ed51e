using System;
using System.Collections.Generic;
using System.Linq;
using Bramelor.Excel.Interop;

namespace Bramelor.Interconnect.Demo
{
	/// <summary>
	/// One message of a service run, shown in the service form's message list; Address points at
	/// the cells it is about, as 'Sheet'!A1.
	/// </summary>
	public class MessageItem
	{
		public MessageItem(string message, MessageType type)
		{
			Message = message;
			Type = type;
			Childs = new List<MessageItem>();
		}

		public string Message { get; set; }

		public MessageType Type { get; set; }

		public string Address { get; set; }

		/// <summary>
		/// The code or description of the row the message is about.
		/// </summary>
		public string CodeOrDescription { get; set; }

		/// <summary>
		/// The messages grouped under this one.
		/// </summary>
		public List<MessageItem> Childs { get; set; }

		/// <summary>
		/// The cells of Address in the workbook of an open tool window that has that sheet, the
		/// active window first; null when there is no address or no such sheet.
		/// </summary>
		public Range GetRange()
		{
			if (string.IsNullOrEmpty(Address) || Address.IndexOf('!') < 0)
				return null;
			string sheetName = Address.Substring(0, Address.LastIndexOf('!')).Trim('\'');
			string address = Address.Substring(Address.LastIndexOf('!') + 1);
			var forms = System.Windows.Forms.Application.OpenForms.OfType<ExcelToolFormBase>()
				.OrderBy(f => f == System.Windows.Forms.Form.ActiveForm ? 0 : 1);
			foreach (var form in forms)
			{
				if (form.Workbook == null)
					continue;
				try
				{
					return ((Worksheet)form.Workbook.Worksheets[sheetName]).GetRange(address);
				}
				catch (Exception)
				{
				}
			}
			return null;
		}

		/// <summary>
		/// Reads the rows of the add-in's ServiceLog sheet from the first row down to the first
		/// row without a message: type (Info, Warning, Error or its number), message, code or
		/// description, address.
		/// </summary>
		public static List<MessageItem> GetMessageList(object serviceLogSheet)
		{
			var list = new List<MessageItem>();
			var sheet = (Worksheet)serviceLogSheet;
			for (int row = 1; ; row++)
			{
				Range cells = sheet.GetRange("A" + row + ":D" + row);
				object message = cells[1, 2].Value;
				if (message == null || message.ToString().Length == 0)
					break;
				MessageType type;
				if (!Enum.TryParse(Convert.ToString(cells[1, 1].Value), true, out type))
					type = MessageType.Info;
				list.Add(new MessageItem(message.ToString(), type)
				{
					CodeOrDescription = Convert.ToString(cells[1, 3].Value),
					Address = Convert.ToString(cells[1, 4].Value)
				});
			}
			return list;
		}
	}
}
