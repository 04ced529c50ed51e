/*
 * A small custom dialog with a close button, a date-time style combo editor and a button that
 * shows a tool-level error message box through the hosting application window. Built with
 * showError set to true, it also shows an error message box from OnLoad.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.UI;
using System.IO.Ports;
using Bramelor.UI.Editors;

namespace Bramelor.Application
{
	public class TestCustomDialog : CustomDialog
	{
		private CButton cButton1;
		private ComboEdit comboEdit1;
		private CButton cButton2;
		private System.ComponentModel.IContainer components = null;

		private bool _showError = false;
		private static ResultFunc _defaultResultFunc;
		private static ResultFunc _messageResultFunc;

		public TestCustomDialog()
		{
			InitializeComponent();
			
			Text = "Sample caption";
		}

		/// <summary>
		/// Chains to the default constructor, so components and caption are set before the flag.
		/// </summary>
		public TestCustomDialog(bool showError): this()
		{
			_showError = showError;
		}

		#region Event handlers

		protected override void OnLoad(EventArgs e)
		{
			// Base load handling completes before any message box is requested.
			base.OnLoad(e);

			if (_showError)
			{
				MessageBoxEventArgs meventArgs = new MessageBoxEventArgs(
					ModalLevel.Tool, 
					MessageBoxIcon.Error,
					DialogButtons.Close,
					"Error",
					"Error in dialog",
					null,null,null);

				// The empty callback ignores which button closed the box.
				this.ApplicationWindow.MessageBoxShow(meventArgs, delegate(DialogPushedButton result) { });
			}
		}

		private void cButton1_Click(object sender, EventArgs e)
		{
			// HideDialog is inherited from CustomDialog.
			HideDialog();
		}
		
		private void cButton2_Click(object sender, EventArgs e)
		{
            MessageBoxEventArgs mbeventArgs = new MessageBoxEventArgs(
                ModalLevel.Tool,
                MessageBoxIcon.Error,
                DialogButtons.Close,
                "caption",
                "text",
                "description",
                null,
                null);

            this.ApplicationWindow.MessageBoxShow(mbeventArgs, delegate(DialogPushedButton button) { });
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// panelGeneral is inherited from CustomDialog; the three controls are added to it while
		/// layout is suspended.
		/// </summary>
		private void InitializeComponent()
		{
            this.cButton1 = new Bramelor.UI.CButton();
            this.comboEdit1 = new Bramelor.UI.Editors.ComboEdit();
            this.cButton2 = new Bramelor.UI.CButton();
            this.panelGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.cButton2);
            this.panelGeneral.Controls.Add(this.comboEdit1);
            this.panelGeneral.Controls.Add(this.cButton1);
            this.panelGeneral.Size = new System.Drawing.Size(201, 163);
            // 
            // cButton1
            // 
            this.cButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cButton1.Location = new System.Drawing.Point(24, 6);
            this.cButton1.Name = "cButton1";
            this.cButton1.Size = new System.Drawing.Size(75, 25);
            this.cButton1.TabIndex = 0;
            this.cButton1.Text = "cButton1";
            this.cButton1.UseVisualStyleBackColor = true;
            this.cButton1.Click += new System.EventHandler(this.cButton1_Click);
            // 
            // comboEdit1
            // 
            this.comboEdit1.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DateTimePicker;
            this.comboEdit1.Location = new System.Drawing.Point(24, 48);
            this.comboEdit1.Name = "comboEdit1";
            this.comboEdit1.Size = new System.Drawing.Size(77, 19);
            this.comboEdit1.TabIndex = 1;
            // 
            // cButton2
            // 
            this.cButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cButton2.Location = new System.Drawing.Point(24, 93);
            this.cButton2.Name = "cButton2";
            this.cButton2.Size = new System.Drawing.Size(155, 25);
            this.cButton2.TabIndex = 2;
            this.cButton2.Text = "ShowCurrentMessageBox";
            this.cButton2.UseVisualStyleBackColor = true;
            this.cButton2.Click += new System.EventHandler(this.cButton2_Click);
            // 
            // TestCustomDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TestCustomDialog";
            this.Size = new System.Drawing.Size(225, 208);
            this.panelGeneral.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
