/*
 * A window holding an SQL filter control set to the RATES table, a tree that makes that window its
 * root, and a task that opens the tree by its type.
 */
using System.Windows.Forms;
using Bramelor.Application;

namespace Bramelor.Interconnect.App
{
	internal class SqlFilterWindow : ApplicationWindow
	{
      private Bramelor.SQLEditor.SQLFilterControl sqlFilterControl;
		
		public SqlFilterWindow()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
         this.sqlFilterControl = new Bramelor.SQLEditor.SQLFilterControl();
         this.BasePanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // BasePanel
         // 
         this.BasePanel.Controls.Add(this.sqlFilterControl);
         this.BasePanel.Size = new System.Drawing.Size(814, 332);
         // 
         // sqlFilterControl
         // 
         this.sqlFilterControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
         this.sqlFilterControl.Location = new System.Drawing.Point(6, 3);
         this.sqlFilterControl.Name = "sqlFilterControl";
         this.sqlFilterControl.Size = new System.Drawing.Size(665, 327);
         this.sqlFilterControl.TabIndex = 0;
         this.sqlFilterControl.TableName = "RATES";
         // 
         // SqlFilterWindow
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.Name = "SqlFilterWindow";
         this.Size = new System.Drawing.Size(819, 432);
         this.BasePanel.ResumeLayout(false);
         this.ResumeLayout(false);

		}
	}



	public class SqlFilterTree : ApplicationWindowsTree
	{

		public SqlFilterTree()
		{
         this.RootWindow = new ApplicationWindowInfrastructure<SqlFilterWindow>(this);
         this.RootWindow.Name = "Sql filter test window";
		}
	}


	public class ActivateSqlFilter : ActivateTaskBase
	{
		public ActivateSqlFilter(ITypedServiceProvider receiver)
			:
			base(receiver)
		{
			// Stores the tree as a type, not an instance.
			_treeType = typeof(SqlFilterTree);
			Caption = "Sql filter test window";
		}
	}
}
