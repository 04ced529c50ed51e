/*
 * Drop-down list for a ComboEdit that shows the keys of a string-to-object dictionary passed as
 * the first Initialize parameter and reports the matching dictionary value. Moving the selection
 * updates Value; a mouse press on the list also sets DialogResult.OK and asks the parent editor to
 * hide the drop-down. The popup sizes itself from the editor's width and the item count.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Bramelor.UI.Editors
{
	internal partial class ProposedValueListPopupControl : PopupControlBase
	{
		public ProposedValueListPopupControl()
		{
			InitializeComponent();
			MaxItemCount = 10;
			MinWidth = 120;
		}

		#region Properties

		public int MaxItemCount { get; set; }

		public int MinWidth { get; set; }
		#endregion Properties

		#region Methods
		/// <summary>
		/// Keys are added in dictionary enumeration order and the first is preselected, which
		/// raises SelectedIndexChanged and sets Value; OnResize runs last because the height
		/// depends on the item count.
		/// </summary>
		protected internal override void Initialize(ComboEdit comboEdit, params object[] @params)
		{
			base.Initialize(comboEdit, @params);
			if (Params.Length > 0)
			{
				Dictionary<string, object> list = Params[0] as Dictionary<string, object>;
				if (list != null)
				{
					foreach (KeyValuePair<string, object> pair in list)
						listBox1.Items.Add(pair.Key);
					if (listBox1.Items.Count > 0)
						listBox1.SelectedIndex = 0;
				}
			}
			OnResize(EventArgs.Empty);
		}
		#endregion Methods

		#region Events
		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Maps the displayed key back to its value; a non-dictionary parameter leaves Value
			// unchanged.
			Dictionary<string, object> list = Params[0] as Dictionary<string, object>;
			if (list != null && listBox1.SelectedItem != null)
				Value = list[listBox1.SelectedItem.ToString()];
		}

		private void listBox1_MouseDown(object sender, MouseEventArgs e)
		{
			Dictionary<string, object> list = Params[0] as Dictionary<string, object>;
			if (list != null && listBox1.SelectedItem != null)
			{
				DialogResult = DialogResult.OK;
				Value = list[listBox1.SelectedItem.ToString()];
				ParentComboEdit.HideDropControl();
			}
		}

		/// <summary>
		/// Wraps at the ends: with 5 items, index 4 and step 1 gives 0, index 0 and step -1 gives
		/// 4.
		/// </summary>
		private void SelectNextItem(int step)
		{
			if (listBox1.SelectedIndex + step > listBox1.Items.Count - 1)
				listBox1.SelectedIndex = 0;
			else if (listBox1.SelectedIndex + step < 0)
				listBox1.SelectedIndex = listBox1.Items.Count - 1;
			else
				listBox1.SelectedIndex += step;
		}

		protected override void OnResize(EventArgs e)
		{
			if (ParentComboEdit != null && listBox1 != null && !DesignMode)
			{
				// Width is at least MinWidth; height fits up to MaxItemCount rows, e.g. ItemHeight
				// 13: 4 items give 14*4 = 56, 12 items give (int)(13.5*10) = 135.
				int width = ParentComboEdit.Size.Width < MinWidth ? MinWidth : ParentComboEdit.Size.Width;
				int height = 0;
				if (listBox1.Items.Count < MaxItemCount)
					height = (listBox1.ItemHeight + 1)* listBox1.Items.Count;
				else
					height = (int)((listBox1.ItemHeight + 0.5) * MaxItemCount);
				Size = new System.Drawing.Size(width, height);
			}
			base.OnResize(e);
		} 
		#endregion Events
	}
}
