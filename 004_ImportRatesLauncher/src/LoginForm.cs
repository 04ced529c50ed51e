/*
 * Login dialog: a caller can pre-fill the user name and password through the setters, show the
 * form, then read both fields back through the getters. The button and the cancel link both just
 * close the form; only the button carries DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

sealed class LoginForm : Form
{
	private Button button1;
	private LinkLabel linkCancel;
	private TextBox textUserName;
	private TextBox textPassword;
	private Label labelUserName;
	private Label labelPassword;
	private Label label_Message;
	private GroupBox groupSeparator;
	private Label label_Info;
	private IContainer components = null;

	public LoginForm()
	{
		InitializeComponent();
		Text = Application.ProductName;
		label_Info.Text = StringTable.GetString(-15315593);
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
		button1 = new Button();
		linkCancel = new LinkLabel();
		textUserName = new TextBox();
		textPassword = new TextBox();
		labelUserName = new Label();
		labelPassword = new Label();
		label_Message = new Label();
		groupSeparator = new GroupBox();
		label_Info = new Label();
		SuspendLayout();
		button1.DialogResult = DialogResult.OK;
		button1.Location = new Point(296, 118);
		button1.Name = StringTable.GetString(-15316644);
		button1.Size = new Size(75, 23);
		button1.TabIndex = 1;
		button1.Text = StringTable.GetString(-15316902);
		button1.UseVisualStyleBackColor = true;
		button1.Click += new EventHandler(button1_Click);
		linkCancel.AutoSize = true;
		linkCancel.Location = new Point(239, 123);
		linkCancel.Name = StringTable.GetString(-15316423);
		linkCancel.Size = new Size(40, 13);
		linkCancel.TabIndex = 2;
		linkCancel.TabStop = true;
		linkCancel.Text = StringTable.GetString(-15316434);
		linkCancel.LinkClicked += new LinkLabelLinkClickedEventHandler(OnCancelLinkClicked);
		textUserName.Location = new Point(161, 52);
		textUserName.Name = StringTable.GetString(-15316667);
		textUserName.Size = new Size(208, 20);
		textUserName.TabIndex = 3;
		textPassword.Location = new Point(161, 78);
		textPassword.Name = StringTable.GetString(-15316453);
		textPassword.PasswordChar = '*';
		textPassword.Size = new Size(208, 20);
		textPassword.TabIndex = 4;
		labelUserName.AutoSize = true;
		labelUserName.Location = new Point(97, 55);
		labelUserName.Name = StringTable.GetString(-15316684);
		labelUserName.Size = new Size(58, 13);
		labelUserName.TabIndex = 5;
		labelUserName.Text = StringTable.GetString(-15316470);
		labelPassword.AutoSize = true;
		labelPassword.Location = new Point(97, 81);
		labelPassword.Name = StringTable.GetString(-15315462);
		labelPassword.Size = new Size(53, 13);
		labelPassword.TabIndex = 6;
		labelPassword.Text = StringTable.GetString(-15315465);
		label_Message.AutoSize = true;
		label_Message.Location = new Point(57, 23);
		label_Message.Name = StringTable.GetString(-15315482);
		label_Message.Size = new Size(286, 13);
		label_Message.TabIndex = 7;
		label_Message.Text = StringTable.GetString(-15315501);
		groupSeparator.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		groupSeparator.Location = new Point(28, 149);
		groupSeparator.Name = StringTable.GetString(-15316783);
		groupSeparator.Size = new Size(400, 2);
		groupSeparator.TabIndex = 8;
		groupSeparator.TabStop = false;
		label_Info.AutoSize = true;
		label_Info.Location = new Point(25, 179);
		label_Info.Name = StringTable.GetString(-15315566);
		label_Info.Size = new Size(35, 13);
		label_Info.TabIndex = 9;
		label_Info.Text = StringTable.GetString(-15315566);
		AcceptButton = button1;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		AutoSize = true;
		CancelButton = linkCancel;
		ClientSize = new Size(459, 274);
		Controls.Add(label_Info);
		Controls.Add(groupSeparator);
		Controls.Add(label_Message);
		Controls.Add(labelPassword);
		Controls.Add(labelUserName);
		Controls.Add(textPassword);
		Controls.Add(textUserName);
		Controls.Add(linkCancel);
		Controls.Add(button1);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = StringTable.GetString(-15315569);
		StartPosition = FormStartPosition.CenterScreen;
		Text = StringTable.GetString(-15315569);
		ResumeLayout(false);
		PerformLayout();
	}

	void OnCancelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		Close();
	}

	internal string GetUserName()
	{
		return textUserName.Text;
	}

	internal void SetUserName(string value)
	{
		textUserName.Text = value;
	}

	internal string GetPassword()
	{
		return textPassword.Text;
	}

	internal void SetPassword(string value)
	{
		textPassword.Text = value;
	}

	/// <summary>
	/// The label's current text serves as the composite format string for value. A second call
	/// formats text that has already been filled in, and stray braces in the label make
	/// string.Format throw FormatException.
	/// </summary>
	internal void SetMessage(string value)
	{
		label_Message.Text = string.Format(label_Message.Text, value);
	}

	void button1_Click(object sender, EventArgs e)
	{
		Close();
	}
}
