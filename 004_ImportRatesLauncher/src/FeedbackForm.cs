/*
 * Modal dialog for entering a note, which the caller reads with GetNote after the dialog closes.
 * OnNoteTextChanged re-checks the box on every edit, so OK stays disabled while the note is empty.
 * Links clicked in the read-only message area are passed to ShellLauncher.OpenTarget.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class FeedbackForm : Form
{
	private Button buttonOk;
	private Button buttonCancel;
	private TextBox textNote;
	private Label labelPrompt;
	private GroupBox groupSeparator;
	private RichTextBox rtb_Message;
	private IContainer components = null;

	public FeedbackForm()
	{
		InitializeComponent();
		Text = Application.ProductName;
		rtb_Message.Text = StringTable.GetString(-15316535);
	}

	void OnOkClicked(object sender, EventArgs e)
	{
		Close();
	}

	internal string GetNote()
	{
		return textNote.Text;
	}

	void LinkClicked(object sender, LinkClickedEventArgs e)
	{
		ShellLauncher.OpenTarget(e.LinkText);
	}

	void OnCancelClicked(object sender, EventArgs e)
	{
		Close();
	}

	void OnNoteTextChanged(object sender, EventArgs e)
	{
		// Any character, even a single space, enables OK, and clearing the box disables it again.
		buttonOk.Enabled = textNote.Text != string.Empty;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(FeedbackForm));
		buttonOk = new Button();
		buttonCancel = new Button();
		textNote = new TextBox();
		labelPrompt = new Label();
		groupSeparator = new GroupBox();
		rtb_Message = new RichTextBox();
		SuspendLayout();
		buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		buttonOk.DialogResult = DialogResult.OK;
		buttonOk.Enabled = false;
		buttonOk.Location = new Point(451, 287);
		buttonOk.Name = StringTable.GetString(-15316621);
		buttonOk.Size = new Size(75, 23);
		buttonOk.TabIndex = 0;
		buttonOk.Text = StringTable.GetString(-15316627);
		buttonOk.UseVisualStyleBackColor = true;
		buttonOk.Click += new EventHandler(OnOkClicked);
		buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		buttonCancel.DialogResult = DialogResult.Cancel;
		buttonCancel.Location = new Point(531, 287);
		buttonCancel.Name = StringTable.GetString(-15316644);
		buttonCancel.Size = new Size(75, 23);
		buttonCancel.TabIndex = 1;
		buttonCancel.Text = StringTable.GetString(-15316658);
		buttonCancel.UseVisualStyleBackColor = true;
		buttonCancel.Click += new EventHandler(OnCancelClicked);
		textNote.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		textNote.Location = new Point(28, 34);
		textNote.Multiline = true;
		textNote.Name = StringTable.GetString(-15316667);
		textNote.Size = new Size(578, 242);
		textNote.TabIndex = 2;
		textNote.TextChanged += new EventHandler(OnNoteTextChanged);
		labelPrompt.AutoSize = true;
		labelPrompt.Location = new Point(25, 9);
		labelPrompt.Name = StringTable.GetString(-15316684);
		labelPrompt.Size = new Size(345, 13);
		labelPrompt.TabIndex = 3;
		labelPrompt.Text = StringTable.GetString(-15316703);
		groupSeparator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		groupSeparator.Location = new Point(9, 324);
		groupSeparator.Name = StringTable.GetString(-15316783);
		groupSeparator.Size = new Size(607, 2);
		groupSeparator.TabIndex = 4;
		groupSeparator.TabStop = false;
		rtb_Message.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		rtb_Message.BackColor = SystemColors.Control;
		rtb_Message.BorderStyle = BorderStyle.None;
		rtb_Message.Location = new Point(28, 343);
		rtb_Message.Name = StringTable.GetString(-15316799);
		rtb_Message.ReadOnly = true;
		rtb_Message.Size = new Size(578, 55);
		rtb_Message.TabIndex = 5;
		rtb_Message.TabStop = false;
		rtb_Message.Text = StringTable.GetString(-15316812);
		rtb_Message.LinkClicked += new LinkClickedEventHandler(LinkClicked);
		AcceptButton = buttonOk;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = buttonCancel;
		ClientSize = new Size(629, 410);
		ControlBox = false;
		Controls.Add(rtb_Message);
		Controls.Add(groupSeparator);
		Controls.Add(labelPrompt);
		Controls.Add(textNote);
		Controls.Add(buttonCancel);
		Controls.Add(buttonOk);
		Icon = (Icon)resources.GetObject(StringTable.GetString(-15316829));
		Name = StringTable.GetString(-15316848);
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterScreen;
		Text = StringTable.GetString(-15316848);
		ResumeLayout(false);
		PerformLayout();
	}
}
