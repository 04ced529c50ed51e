/*
 * Startup form that runs PipeBootstrapper.Bootstrap in its constructor and closes itself in
 * OnLoad, so showing it only triggers the bootstrap.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

sealed class StartupForm : Form
{
	private IContainer components = null;

	public StartupForm()
	{
		InitializeComponent();
		PipeBootstrapper.Bootstrap();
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
		components = new Container();
		AutoScaleMode = AutoScaleMode.Font;
		Text = StringTable.GetString(-15316001);
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		Close();
	}
}
