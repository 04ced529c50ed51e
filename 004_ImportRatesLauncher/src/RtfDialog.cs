/*
 * Self-sizing read-only message dialog. ShowRtf loads RTF into the rich text box and shows the
 * form modally. The resulting TextChanged event resizes the box, moves the button below it and
 * fits the window around both. Links in the content go to ShellLauncher.OpenTarget.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class RtfDialog : Form
{
	private Button button1;
	private RichTextBox rtb_LogContent;
	private IContainer components = null;

	public RtfDialog()
	{
		InitializeComponent();
		rtb_LogContent.AutoSize = true;
		Text = Application.ProductName;
	}

	public static void ShowRtf(string content)
	{
		RtfDialog rtfDialog = new RtfDialog();
		rtfDialog.rtb_LogContent.Rtf = content;
		rtfDialog.ShowDialog();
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
		ComponentResourceManager resources = new ComponentResourceManager(typeof(RtfDialog));
		button1 = new Button();
		rtb_LogContent = new RichTextBox();
		SuspendLayout();
		button1.Anchor = AnchorStyles.None;
		button1.DialogResult = DialogResult.OK;
		button1.Location = new Point(182, 42);
		button1.Name = StringTable.GetString(-15316621);
		button1.Size = new Size(75, 23);
		button1.TabIndex = 0;
		button1.Text = StringTable.GetString(-15316902);
		button1.UseVisualStyleBackColor = true;
		button1.Click += new EventHandler(OnCloseFormClicked);
		rtb_LogContent.BackColor = SystemColors.Control;
		rtb_LogContent.BorderStyle = BorderStyle.None;
		rtb_LogContent.Location = new Point(12, 12);
		rtb_LogContent.Name = StringTable.GetString(-15316799);
		rtb_LogContent.ReadOnly = true;
		rtb_LogContent.ScrollBars = RichTextBoxScrollBars.Vertical;
		rtb_LogContent.Size = new Size(424, 24);
		rtb_LogContent.TabIndex = 3;
		rtb_LogContent.TabStop = false;
		rtb_LogContent.Text = StringTable.GetString(-15316909);
		rtb_LogContent.WordWrap = false;
		rtb_LogContent.LinkClicked += new LinkClickedEventHandler(OnLogContentLinkClicked);
		rtb_LogContent.TextChanged += new EventHandler(OnLogContentTextChanged);
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		AutoSizeMode = AutoSizeMode.GrowAndShrink;
		ClientSize = new Size(448, 77);
		ControlBox = false;
		Controls.Add(rtb_LogContent);
		Controls.Add(button1);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		Icon = (Icon)resources.GetObject(StringTable.GetString(-15316829));
		Name = StringTable.GetString(-15316953);
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterScreen;
		Text = StringTable.GetString(-15316977);
		ResumeLayout(false);
	}

	private void OnCloseFormClicked(object sender, EventArgs e)
	{
		Close();
	}

	private void OnLogContentLinkClicked(object sender, LinkClickedEventArgs e)
	{
		ShellLauncher.OpenTarget(e.LinkText);
	}

	private void OnLogContentTextChanged(object sender, EventArgs e)
	{
		Font font = rtb_LogContent.Font;
		int length = rtb_LogContent.Text.Length;
		// The line count comes from the line holding the last character: three lines of text give
		// index 2, so num is 3.
		int num = rtb_LogContent.GetLineFromCharIndex(length) + 1;
		int num2 = rtb_LogContent.Bounds.Height - rtb_LogContent.ClientSize.Height;
		int num3 = rtb_LogContent.Bounds.Width - rtb_LogContent.ClientSize.Width;
		// Width is the widest measured text plus border, at least 200 pixels. Height is one line
		// height times the line count plus border, at most 400 pixels; past that, the vertical
		// scroll bar takes over.
		rtb_LogContent.Width = Math.Max(TextRenderer.MeasureText(rtb_LogContent.Text, font).Width + num3 + 2, 200);
		rtb_LogContent.Height = Math.Min(TextRenderer.MeasureText("Any text", font).Height * num + num2 + 2, 400);
		button1.Top = rtb_LogContent.Bottom + 10;
		base.ClientSize = new Size(rtb_LogContent.Right + 10, button1.Bottom + 10);
	}
}
