using System;
using System.Windows.Forms;
using System.ComponentModel;

using System.IO;

namespace Bramelor.UI.Editors
{
	/// <summary>
	/// Edits a file path. Validation accepts only a file that exists, and stores it as a FileInfo
	/// value; the drop button picks the file in an open-file dialog.
	/// </summary>
	public class FileSelectBehavior : BehaviorBase
	{
		#region IBehavior Members

		public FileSelectBehavior()
			:base(typeof(FileInfo))
		{
			SetIgnoreCharPattern();
			ShowDropButton = true;
		}
		#endregion

		public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs e)
		{
		}

		public override void OnTextChanged(ComboEdit comboEdit, System.EventArgs e)
		{
		}

		public override void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs e)
		{
		}

		public override void OnValueChanged(ComboEdit comboEdit, System.EventArgs e)
		{
		}

		public override void OnValidating(ComboEdit comboEdit, CancelEventArgs e)
		{
			if (!string.IsNullOrEmpty(comboEdit.Text))
			{
				try
				{
					// Surrounding spaces and quotes are removed, as for a folder.
					FileInfo fileInfo = new FileInfo(comboEdit.Text.Trim().Trim(new char[] { '\"' }));
					if (!fileInfo.Exists)
					{
						comboEdit.SetErrorString("File not exists.");
					}
					else
					{
						comboEdit.SetValue(fileInfo, true);
					}
				}
				catch (System.NotSupportedException)
				{
					comboEdit.SetErrorString("Invalid file name.");
				}
				catch (System.Security.SecurityException)
				{
					comboEdit.SetErrorString("The caller does not have the required permission.");
				}
				catch (System.UnauthorizedAccessException)
				{
					comboEdit.SetErrorString("Access to the file is denied.");
				}
				catch (System.IO.PathTooLongException)
				{
					comboEdit.SetErrorString("The specified path, file name, or both exceed the system-defined maximum length.");
				}
				catch (System.ArgumentException)
				{
					comboEdit.SetErrorString("The specified path contains invalid characters or incorrect.");
				}
			}
		}

		public override void OnValidated(ComboEdit comboEdit, System.EventArgs e)
		{
		}

		private void SetIgnoreCharPattern()
		{
			// The same characters as for a folder are blocked.
			string newPattern = @"[/*?<>|]";

			if (IgnoreCharPattern != newPattern)
				IgnoreCharPattern = newPattern;
		}

		#region IBehaviorConverter Members

		/// <summary>
		/// Opens the dialog at the file in the editor; the file picked becomes the value.
		/// </summary>
		protected internal override void OnClickDropDown(ComboEdit comboEdit)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				object value;
				if (comboEdit.TryGetValue(out value) && value != null)
					dialog.FileName = ((FileInfo)value).FullName;
				if (dialog.ShowDialog(comboEdit.FindForm()) == DialogResult.OK)
					comboEdit.SetValue(new FileInfo(dialog.FileName), true);
			}
		}

		#endregion
		protected override void OnBehaviorChanged(ComboEdit sender, PropertyChangedEventArgs e)
		{
		}
	}
}
