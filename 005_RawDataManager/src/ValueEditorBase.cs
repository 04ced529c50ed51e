/*
 * User control that pairs a title label and a ComboEdit with a hint label. Typing in the editor,
 * or pressing Delete in its text box, hides the hint, and any change in the hint's visibility
 * resizes the control. A caller hands in grid cells with SetCells. RefreshCellValues then writes
 * the editor text into all of them unless the hint is showing, and forces the grid to rebind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Bramelor.UI;
using Bramelor.UI.Editors;

public class ValueEditorBase : UserControl
{
	protected ComboEdit ValueEditor;

	private Label titleLabel;

	private CLabel hintLabel;

	private List<DataGridViewCell> cells = new List<DataGridViewCell>();

	private IContainer components = null;

	public ValueEditorBase()
	{
		InitializeComponent();
		ValueEditor.GetTextBox().KeyDown +=
			(EditorKeyDown);
	}

	protected void EditorKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Delete)
		{
			SetHintVisible(false);
		}
	}

	public bool IsHintVisible()
	{
		return hintLabel.Visible;
	}

	public void SetHintVisible(bool visible)
	{
		hintLabel.Visible = visible;
	}

	public string GetEditorText()
	{
		return ValueEditor.Text;
	}

	public void SetEditorText(string text)
	{
		ValueEditor.Text = text;
	}

	public object GetEditorValue()
	{
		return ValueEditor.Value;
	}

	public void SetEditorValue(object value)
	{
		ValueEditor.Value = value;
	}

	public List<DataGridViewCell> GetCells()
	{
		return cells;
	}

	public void SetCells(List<DataGridViewCell> value)
	{
		cells = value;
	}

	public string GetTitle()
	{
		return titleLabel.Text;
	}

	public void SetTitle(string title)
	{
		titleLabel.Text = title;
	}

	public virtual void RefreshCellValues()
	{
		BindingSource bindingSource = null;
		DataGridView dataGridView = null;
		// With no cells, neither a grid nor a binding source is found, and the method has nothing
		// to do.
		if (cells.Count > 0)
		{
			dataGridView = cells[0].DataGridView;
			bindingSource = (cells[0].DataGridView.DataSource as BindingSource);
		}

		if (bindingSource != null)
		{
			// Binding is suspended and list-change events are muted so that writing many cells
			// does not trigger a refresh per cell. Both are restored after the loop.
			bindingSource.SuspendBinding();
			bindingSource.RaiseListChangedEvents = false;
		}

		using (List<DataGridViewCell>.Enumerator enumerator = cells.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				DataGridViewCell current = enumerator.Current;
				if (!IsHintVisible())
				{
					current.Value = GetEditorText();
				}
			}
		}

		if (bindingSource != null)
		{
			bindingSource.RaiseListChangedEvents = true;
			bindingSource.ResumeBinding();
			// Detaching and then reattaching DataSource makes the grid reload from the binding
			// source and show the new values.
			dataGridView.DataSource = null;
			dataGridView.Refresh();
			dataGridView.DataSource = bindingSource;
		}
	}

	private void HintLabelVisibleChanged(object sender, EventArgs e)
	{
		if (hintLabel.Visible)
		{
			// 427 makes room for the hint label, which sits at x 385 and is 34 wide. 398 is the
			// designed width without it.
			base.Width = 427;
			return;
		}

		base.Width = 398;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		titleLabel = new Label();
		hintLabel = new CLabel();
		ValueEditor = new ComboEdit();
		base.SuspendLayout();
		titleLabel.AutoEllipsis = true;
		titleLabel.Location = new Point(9, 10);
		titleLabel.Name = ResourceStrings.ResolveString(-1196771085);
		titleLabel.Size = new Size(182, 13);
		titleLabel.TabIndex = 1;
		titleLabel.Text = ResourceStrings.ResolveString(-1196771101);
		hintLabel.AutoSize = true;
		hintLabel.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9f, FontStyle.Regular, GraphicsUnit.Point, 204);
		hintLabel.ForeColor = Color.FromArgb(70, 70, 70);
		hintLabel.Location = new Point(385, 9);
		hintLabel.Name = ResourceStrings.ResolveString(-1196771119);
		hintLabel.Size = new Size(34, 15);
		hintLabel.TabIndex = 2;
		hintLabel.Text = ResourceStrings.ResolveString(-1196771124);
		hintLabel.Visible = false;
		hintLabel.VisibleChanged += (HintLabelVisibleChanged);
		ValueEditor.BackColor = SystemColors.Window;
		ValueEditor.Location = new Point(197, 8);
		ValueEditor.Name = ResourceStrings.ResolveString(-1196769486);
		ValueEditor.Size = new Size(184, 19);
		ValueEditor.TabIndex = 0;
		ValueEditor.TextChanged +=
			((object sender, EventArgs e) =>
			{
				SetHintVisible(false);
			});
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(hintLabel);
		base.Controls.Add(titleLabel);
		base.Controls.Add(ValueEditor);
		base.Name = ResourceStrings.ResolveString(-1196769502);
		base.Size = new Size(398, 28);
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
