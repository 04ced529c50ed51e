/*
 * Test window for a window tree that makes its loading order visible. It shows modal messages
 * during construction and during infrastructure initialization. Initialization also blocks for a
 * delay taken from the test tree. A button moves the tree's selection to this window's parent.
 */
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Application.Tests.TreeWindows;
using Bramelor.UI;

namespace Bramelor.Application.Tests.TreeWindows
{
    public class ApplicationWindow2 : ApplicationWindow
    {
        #region Constructors

        public ApplicationWindow2()
            : base()
        {
            // Shown before InitializeComponent, so the message appears while none of the window's
            // controls exist yet.
            MessageBoxDialog.ShowModal("Constructor Control2");
            InitializeComponent();
        }
        #endregion

        #region ApplicationWindow methods

        /// <summary>
        /// The base call must come first: it supplies Infrastructure, which the cast below reads.
        /// The cast throws if the tree is not a TestWindowsTree.
        /// </summary>
        protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            base.InitializeWindowInfrastructure(infrastructure);
            MessageBoxDialog.ShowModal("Start InitializeApplicationWindow Control2");
            // Blocks the calling UI thread for ThSleep milliseconds between the two messages.
            System.Threading.Thread.Sleep(((TestWindowsTree)Infrastructure.Tree).ThSleep);
            MessageBoxDialog.ShowModal("End InitializeApplicationWindow Control2");
            cLabel1.Text = infrastructure.Name;

        }
        #endregion

        /// <summary>
        /// The parent window becomes the selected one, so the tree switches to it.
        /// </summary>
        private void cButton2_Click(object sender, System.EventArgs e)
        {
            this.Infrastructure.Tree.SelectedWindow = base.Infrastructure.Parent;
        }

        #region Component Designer generated code

        private Bramelor.UI.CButton cButton2;
        private Bramelor.UI.CLabel cLabel1;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cButton2 = new Bramelor.UI.CButton();
            this.cLabel1 = new Bramelor.UI.CLabel();
            this.BasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add(this.cLabel1);
            this.BasePanel.Controls.Add(this.cButton2);
            this.BasePanel.Size = new System.Drawing.Size(733, 253);
            // 
            // cButton2
            // 
            this.cButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cButton2.Location = new System.Drawing.Point(32, 199);
            this.cButton2.Name = "cButton2";
            this.cButton2.Size = new System.Drawing.Size(161, 25);
            this.cButton2.TabIndex = 0;
            this.cButton2.Text = "Go to Parent (Control1)";
            this.cButton2.UseVisualStyleBackColor = true;
            this.cButton2.Click += new System.EventHandler(this.cButton2_Click);
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel1.Location = new System.Drawing.Point(29, 21);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(69, 19);
            this.cLabel1.TabIndex = 1;
            this.cLabel1.Text = "Contol2";
            // 
            // ApplicationWindow2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "Control2";
            this.Size = new System.Drawing.Size(733, 327);
            this.BasePanel.ResumeLayout(false);
            this.BasePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }


}
