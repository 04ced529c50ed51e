/*
 * Makes a ComboEdit act as a folder field whose value is a DirectoryInfo. The constructor sets the
 * pattern of characters to ignore while typing. The only real work happens on validation: the text
 * becomes a DirectoryInfo, which is stored as the value when the folder exists and is otherwise
 * reported through the editor's error string. The other event hooks do nothing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using System.IO;

namespace Bramelor.UI.Editors
{
	public class FolderSelectBehavior : BehaviorBase
	{
		#region IBehavior Members

		public FolderSelectBehavior()
			:base(typeof(DirectoryInfo))
		{
			SetIgnoreCharPattern();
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
			// Empty text is left alone, so no value is set and no error is raised.
			if (!string.IsNullOrEmpty(comboEdit.Text))
			{
				try
				{
					// Surrounding whitespace and double quotes are stripped first, so a pasted
					// quoted path still resolves. A malformed path fails here with one of the
					// exceptions caught below, and Exists then checks the disk.
					DirectoryInfo fileInfo = new DirectoryInfo(comboEdit.Text.Trim().Trim(new char[] { '\"' }));
					if (!fileInfo.Exists)
					{
						comboEdit.SetErrorString("Directory not exists.");
					}
					else
					{
						comboEdit.SetValue(fileInfo, true);
					}
				}
				
				catch (System.NotSupportedException)
				{
					comboEdit.SetErrorString("Invalid directory.");
				}
				catch (System.Security.SecurityException)
				{
					comboEdit.SetErrorString("The caller does not have the required permission.");
				}
				catch (System.IO.PathTooLongException)
				{
					comboEdit.SetErrorString("The specified path, file name, or both exceed the system-defined maximum length. For example, on Windows-based platforms, paths must be less than 248 characters, and file names must be less than 260 characters. The specified path, file name, or both are too long.");
				}
				catch (System.ArgumentException )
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
			string newPattern = string.Empty;

			// The class holds / * ? < > and |. Backslash and colon are not in it, so drive-letter
			// and UNC paths can still be typed.
			newPattern = @"[/*?<>|]";

			if (IgnoreCharPattern != newPattern)
				IgnoreCharPattern = newPattern;

		}

		#region IBehaviorConverter Members

		protected internal override void OnClickDropDown(ComboEdit comboedit)
		{

		}

		#endregion
		protected override void OnBehaviorChanged(ComboEdit sender, PropertyChangedEventArgs e)
		{
			
		}
	}
}
