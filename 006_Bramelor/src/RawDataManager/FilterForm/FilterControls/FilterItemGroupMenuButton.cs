/*
 * Builds a drop-down menu button for a filter item group. The menu holds And, Or, Delete, Insert,
 * Unmark group and a checked End entry, split by separators, and End is selected at the start. The
 * Item property converts between the Items enum and the base SelectedIndex.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RawDataManager.FilterForm.FilterControls
{
    public class FilterItemGroupMenuButton : MenuButton
    {
        #region Designer

        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem orToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem insertToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem endToolStripMenuItem;
        private ToolStripMenuItem unmarkGroupToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;

        private void InitializeComponent()
        {
            this.andToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.endToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unmarkGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.SuspendLayout();
            // 
            // andToolStripMenuItem
            // 
            this.andToolStripMenuItem.Name = "andToolStripMenuItem";
            this.andToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.andToolStripMenuItem.Text = "And";
            // 
            // orToolStripMenuItem
            // 
            this.orToolStripMenuItem.Name = "orToolStripMenuItem";
            this.orToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.orToolStripMenuItem.Text = "Or";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(159, 6);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.insertToolStripMenuItem.Text = "Insert";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(159, 6);
            // 
            // endToolStripMenuItem
            // 
            this.endToolStripMenuItem.Checked = true;
            this.endToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.endToolStripMenuItem.Name = "endToolStripMenuItem";
            this.endToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.endToolStripMenuItem.Text = "End";
            // 
            // unmarkGroupToolStripMenuItem
            // 
            this.unmarkGroupToolStripMenuItem.Name = "unmarkGroupToolStripMenuItem";
            this.unmarkGroupToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.unmarkGroupToolStripMenuItem.Text = "Unmark group";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(159, 6);
            // 
            // Menu
            // 
            this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.andToolStripMenuItem,
            this.orToolStripMenuItem,
            this.toolStripSeparator1,
            this.deleteToolStripMenuItem,
            this.insertToolStripMenuItem,
            this.toolStripSeparator2,
            this.unmarkGroupToolStripMenuItem,
            this.toolStripSeparator3,
            this.endToolStripMenuItem});
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FilterItemGroupMenuButton";
            this.ResumeLayout(false);
        }
        #endregion

        #region CTOR

        public FilterItemGroupMenuButton()
        {
            InitializeComponent();
            Item = Items.EndItem;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each value is the position of its entry in the menu item list, separators included. That
        /// is why 2, 5 and 7 are skipped, and why EndItem is 8 even though it is declared last.
        /// </summary>
        public enum Items
        {
            AndItem = 0,
            OrItem = 1,
            Delete = 3,
            Insert = 4,
            EndItem = 8,
            UnMarkSubGroup = 6
        }

        public Items Item
        {
            // The cast assumes SelectedIndex holds one of those positions; any other index gives
            // an undeclared Items value.
            get { return (Items)SelectedIndex; }
            set { SelectedIndex = (int)value; }
        }
        #endregion

        private ToolStripMenuItem andToolStripMenuItem;
    }
}
