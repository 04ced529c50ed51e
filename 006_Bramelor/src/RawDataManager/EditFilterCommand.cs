/*
 * Toolbar command that shows a shared Filter pop-up over the navigator's BindingSource and keeps
 * the button image in line with whether a filter is active. The pop-up is built lazily by
 * whichever entry point runs first: the grid's AddFilterItem notification, its ShowFilterDialog
 * notification, or the button's own execute. All three then reuse the same popUpManager. Quick
 * filters from the grid go straight into the Filter control. The drop-down's Closed handler,
 * attached once at creation, later picks the plain or checked icon from BindingSource.Filter. The
 * parameterless PerformExecute throws, so the command has to run through the sender overload.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.UI;
using RawDataManager.FilterForm;
using Bramelor.Properties;
using System.Linq;
using System.Data;


namespace Bramelor.Application.RawDataManager
{
    public class EditFilterCommand : ApplicationCommand<CToolStripBindingNavigator>
    {
        /// <summary>
        /// _previousColumn and _previousValue hold the header text and value of the last Item
        /// filter applied. An identical repeat is ignored until an All notification clears them.
        /// </summary>
        string _previousColumn;
        string _previousValue;
        /// <summary>
        /// Null until the first entry point creates it, then shared by all three.
        /// </summary>
        PopUpManager<Filter> popUpManager;

        public EditFilterCommand(CToolStripBindingNavigator receiver)
            : base(receiver)
        {
            Caption = "Filter";
            Image = Resources.filter;
            Enabled = true;
            Visible = true;
            // A navigator given no grid to notify it has only the toolbar button.
            if (receiver.FilterNotify != null)
            {
                receiver.FilterNotify.AddFilterItem += FilterNotify_AddFilterItem;
                receiver.FilterNotify.ShowFilterDialog += FilterNotify_ShowFilterDialog;
            }
        }

        void FilterNotify_AddFilterItem(object sender, CallFilterEventArgs e)
        {
            // Finds this command's button by matching its target's Name to Caption ("Filter").
            // First throws if no such button is on the tool strip.
            var btn = (_receiver.ToolStrip.Items.Cast<ToolStripItem>().First(x => x is CToolStripButton && (x as CToolStripButton).Target.Name == Caption) as CToolStripButton);
            // Anchors the pop-up at the button's left edge, with the button's height as the y
            // offset in tool-strip coordinates.
            Point point = new Point(btn.Bounds.Left, btn.Height);
            
            if (popUpManager == null)
            {     
                // Here the tool strip is the owner, while ShowFilterDialog uses the sender
                // control. Whichever path runs first decides this for the life of the pop-up.
                popUpManager = PopUpManager<Filter>.GetInstance(_receiver.ToolStrip, false,point);
                popUpManager.ChildControl.CurrentBindingSouce = _receiver.BindingSource;
                popUpManager.ChildControl.GenerateField();
                popUpManager.ChildControl.SetCurrentColumn(_receiver.FilterNotify.FilterTargetColumn.HeaderText);
                // After every close, the icon shows whether BindingSource.Filter is empty: plain
                // if it is, checked otherwise.
                popUpManager.ToolStripDropDown.Closed += (x, y) => { if (string.IsNullOrEmpty(_receiver.BindingSource.Filter))  Image = Resources.filter; else Image = Resources.filter_check; };
                // Ties the drop-down's lifetime to the button's target control.
                btn.Target.Disposed += (x, y) => { popUpManager.ToolStripDropDown.Dispose(); };
            }
            if (e.FilterItemType == FilterItemType.Item)
            {
                // Example: choosing the value "5" in column "Qty" twice in a row adds the equality
                // filter once, and the second call returns here.
                if (_previousColumn == _receiver.FilterNotify.FilterTargetColumn.HeaderText && _previousValue == e.Item.ToString())
                    return;

                _previousColumn = _receiver.FilterNotify.FilterTargetColumn.HeaderText;
                _previousValue = e.Item.ToString();

                popUpManager.ChildControl.SetCurrentColumn(_receiver.FilterNotify.FilterTargetColumn.HeaderText);
                // The displayed header selects the column in the Filter control, but the filter
                // itself is built on the column's Name.
                popUpManager.ChildControl.AddColumnEqualFilter(_receiver.FilterNotify.FilterTargetColumn.Name, e.Item.ToString());
                SetCheckedFilterImage();
            }

            else if (e.FilterItemType == FilterItemType.All)
            {
                // Runs the Filter control's clear-button handler with null arguments, as if the
                // button were clicked. Clearing the remembered pair lets the same item be applied
                // again later.
                popUpManager.ChildControl.clearButton_Click(null, null);
                _previousColumn = null;
                _previousValue = null;
                SetFilterImage();
            }
            else if (e.FilterItemType == FilterItemType.NonBlanks)
            {
                // NonBlanks and Blanks leave the remembered pair alone, so the next Item repeat
                // check still compares against the last Item filter.
                popUpManager.ChildControl.SetCurrentColumn(_receiver.FilterNotify.FilterTargetColumn.HeaderText);
                popUpManager.ChildControl.AddNonBlunkColumnFilter(_receiver.FilterNotify.FilterTargetColumn.Name);
                SetCheckedFilterImage();
            }
            else if (e.FilterItemType == FilterItemType.Blanks)
            {
                popUpManager.ChildControl.SetCurrentColumn(_receiver.FilterNotify.FilterTargetColumn.HeaderText);
                popUpManager.ChildControl.AddBlunkColumnFilter(_receiver.FilterNotify.FilterTargetColumn.Name);
                SetCheckedFilterImage();
            }
        }

        private void SetCheckedFilterImage()
        {
            Image = Resources.filter_check;
        }

        private void SetFilterImage()
        {
            Image = Resources.filter;
        }

        void FilterNotify_ShowFilterDialog(object sender, EventArgs e)
        {
            // The edit icon stays until the Closed handler swaps it for the plain or checked one.
            Image = Resources.filteredit;
            var btn = (_receiver.ToolStrip.Items.Cast<ToolStripItem>().First(x => x is CToolStripButton && (x as CToolStripButton).Target.Name == Caption) as CToolStripButton);
            // The position comes from the notifier, not from the button.
            Point point = _receiver.FilterNotify.PoUpPoint;

            if (popUpManager == null)
            {
                // sender is cast to Control and becomes the pop-up's owner. The cast throws if
                // sender is not a Control.
                popUpManager = PopUpManager<Filter>.GetInstance((Control)sender, false, point);
                popUpManager.ChildControl.CurrentBindingSouce = this._receiver.BindingSource;
                popUpManager.ChildControl.GenerateField();
                popUpManager.ChildControl.SetCurrentColumn(_receiver.FilterNotify.FilterTargetColumn.HeaderText);
                popUpManager.ChildControl.Focus();
                popUpManager.ToolStripDropDown.Closed += (x, y) => { if (string.IsNullOrEmpty(_receiver.BindingSource.Filter)) this.Image = Resources.filter; else this.Image = Resources.filter_check; };
                btn.Target.Disposed += (x, y) => { popUpManager.ToolStripDropDown.Dispose(); };
            }
            else
            {
                var screen = Screen.FromPoint(point);
                // On reuse, the Filter control's parent is taken to be the drop-down that hosts
                // it, and it is shown again directly.
                var tsDropDown = (ToolStripDropDown)popUpManager.ChildControl.Parent;

                // If the point lies outside the working area of its screen, the drop-down opens
                // above it instead. Example: point (100, 1050) with a drop-down 200 high is shown
                // at (100, 849).
                if (screen.WorkingArea.Contains(point))
                {
                    tsDropDown.Show((Control)sender, point, ToolStripDropDownDirection.Right);
                }
                else
                {
                    tsDropDown.Show((Control)sender, new Point(point.X, point.Y - tsDropDown.Height - 1), ToolStripDropDownDirection.Right);
                }

                popUpManager.ChildControl.SetCurrentColumn(_receiver.FilterNotify.FilterTargetColumn.HeaderText);
                popUpManager.ChildControl.Focus();
            }
        }

        protected override void PerformExecute()
        {
            // Only the overload that takes sender and args is supported.
            throw new NotSupportedException("Use PerformExecute(object sender, EventArgs args)");
        }

        private DateTime RandomDay()
        {
            DateTime start = new DateTime(1995, 1, 1);
            int range = (DateTime.Today - start).Days;

            return start.AddDays(gen.Next(range));
        }

        Random gen;
        bool notAdded;

        protected override void PerformExecute(object sender, EventArgs args)
        {
            if (notAdded)
            {
                var pTable = ((DataSet)(_receiver.BindingSource.DataSource)).Tables[2];

                DataColumn pColumn = new DataColumn("My DateTime column");
                pColumn.DataType = System.Type.GetType("System.DateTime");


                pTable.Columns.Add(pColumn);

                DataColumn pColumn2 = new DataColumn("My Int32Col");
                pColumn2.DataType = System.Type.GetType("System.Int32");

                pTable.Columns.Add(pColumn2);

                int counter = 0;

                foreach (DataRow row in pTable.Rows)
                {
                    counter++;
                    if (counter % 5 != 0)
                    {
                        row[pColumn.ColumnName] = this.RandomDay();
                        row[pColumn2.ColumnName] = gen.Next(1000);
                    }
                }
                notAdded = false;            
            }


            Image = Resources.filteredit;
            var btn = (_receiver.ToolStrip.Items.Cast<ToolStripItem>().First(x => x is CToolStripButton && (x as CToolStripButton).Target.Name == Caption) as CToolStripButton);
            // Same anchor as for grid quick filters: the button's left edge, with the button
            // height as y.
            Point point = new Point(btn.Bounds.Left, btn.Height);

            if (popUpManager == null)
            {
                popUpManager = PopUpManager<Filter>.GetInstance(_receiver.ToolStrip, false,point);
                popUpManager.ChildControl.CurrentBindingSouce = _receiver.BindingSource;
                popUpManager.ChildControl.GenerateField();
                popUpManager.ChildControl.SetCurrentColumn(_receiver.FilterNotify.FilterTargetColumn.HeaderText);
                popUpManager.ChildControl.Focus();
                popUpManager.ToolStripDropDown.Closed += (x, y) => { if (string.IsNullOrEmpty(_receiver.BindingSource.Filter)) Image = Resources.filter; else Image = Resources.filter_check; };
                btn.Target.Disposed += (x, y) => { popUpManager.ToolStripDropDown.Dispose(); };
            }
            else
            {
                var screen = Screen.FromPoint(point);
                var tsDropDown = (ToolStripDropDown)popUpManager.ChildControl.Parent;

                // Same flip-up rule as in ShowFilterDialog, but always relative to the tool strip.
                if (screen.WorkingArea.Contains(point))
                {
                    tsDropDown.Show(_receiver.ToolStrip, point, ToolStripDropDownDirection.Right);
                }
                else
                {
                    tsDropDown.Show(_receiver.ToolStrip, new Point(point.X, point.Y - tsDropDown.Height - 1), ToolStripDropDownDirection.Right);
                }
                popUpManager.ChildControl.SetCurrentColumn(this._receiver.FilterNotify.FilterTargetColumn.HeaderText);
                popUpManager.ChildControl.Focus();
            }
        }
    }
}
