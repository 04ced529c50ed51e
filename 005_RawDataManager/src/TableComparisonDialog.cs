/*
 * Lets the user pick two loaded data tables and one column from each, then runs a TableLoadCommand
 * in the background and opens its result table in a new window tree. OnLoad fills the table lists
 * from open windows whose table exists in the DataImporter container, and each table choice
 * refills its column list. Execute validates the fields, builds the command, enlarges the dialog
 * to show progress, locks the settings, clears MessageList and starts the run. The completion
 * handler clears the command field, restores the layout, reports errors, then opens the result and
 * writes two summary rows into MessageList. The command field is non-null exactly while a run is
 * in progress, and both Execute and Cancel check it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using Bramelor;
using Bramelor.UI.Editors;
using Bramelor.Application;
using Bramelor.Application.Tests;
using Bramelor.UI;
using Bramelor.Starter;

/// <summary>
/// Task Pair By Attribute
/// </summary>
public sealed partial class TableComparisonDialog: CustomDialog
{
    /// <summary>
    /// Holds the running command; set in buttonExecute_Click and reset to null in the completion
    /// handler.
    /// </summary>
    private IAsyncCommand command;
    //
    public TableComparisonDialog()
    {
        InitializeComponent();
        //
        Text = "Task: Pair By Attribute";
    }
    //
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        //
        cancelOperationUserControl1.Visible = false;
        //
        Height += 36;
        // The progress control starts hidden, so its height is removed; with the designer height
        // of 97 the net change is 36 - 97 = -61 pixels.
        Height -= cancelOperationUserControl1.Height;
        //
        DropDownListBehavior behavioral;
        DropDownListBehavior behavior;
        //
        behavioral = new DropDownListBehavior();
        comboEditData1.Behavior = behavioral;
        //
        behavior = new DropDownListBehavior();
        comboEditData2.Behavior = behavior;
        //
        DropDownListBehavior firstColumnBehavior = new DropDownListBehavior();
        comboEditAttrib1.Behavior = firstColumnBehavior;
        // Attached before InformationDataAssignment runs, so the table preselected there already
        // fills the first column list.
        comboEditData1.ValueChanged += delegate(Object sender, EventArgs args)
        {   
            // Clears the old column list so columns from a previously chosen table do not remain.
            firstColumnBehavior.SourceDictionary.Clear();
            //
            if (comboEditData1.Value != null)
            {
                // The combo value is a table name, because the data lists map each window name to
                // its table name.
                DataTable table = DataImporter.GetInstance().GetContainer().Tables[comboEditData1.Value as string];
                foreach (DataColumn column in table.Columns)
                {
                    firstColumnBehavior.SourceDictionary.Add(column.ColumnName, column);
                }
                // Preselects the first column so the required attribute field starts with a value.
                comboEditAttrib1.Value = table.Columns[0];
            }
            else
            {
                // With no table selected, the column choice is cleared as well.
                comboEditAttrib1.Value = null;
            }
        };
        //
        DropDownListBehavior secondColumnBehavior = new DropDownListBehavior();
        comboEditAttrib2.Behavior = secondColumnBehavior;
        // Same as the first-table handler, but for the second table and its column combo.
        comboEditData2.ValueChanged += delegate(Object sender, EventArgs args)
        {
            secondColumnBehavior.SourceDictionary.Clear();
            //
            if (comboEditData2.Value != null)
            {
                DataTable table = DataImporter.GetInstance().GetContainer().Tables[comboEditData2.Value as string];
                foreach (DataColumn column in table.Columns)
                {
                    secondColumnBehavior.SourceDictionary.Add(column.ColumnName, column);
                }
                comboEditAttrib2.Value = table.Columns[0];
            }
            else
            {
                comboEditAttrib2.Value = null;
            }
        };
        //
        InformationDataAssignment(EventArgs.Empty);
        //
        cancelOperationUserControl1.CancelButton.Click += delegate(Object sender, EventArgs args)
        {   
            // Cancel acts only while a run is active and the button is still enabled; disabling it
            // stops a second CancelAsync call for the same run.
            if (command != null)
            {
                if (cancelOperationUserControl1.CancelButton.Enabled)
                {
                    command.CancelAsync();
                    cancelOperationUserControl1.CancelButton.Enabled = false;
                }
            }
        };
    }
    //
    /// <summary>
    /// Shows the hint of the control in focus.
    /// </summary>
    private void ShowHint(string hint)
    {
        this.richTextBoxHelp.Text = hint;
    }
    //
    private void InformationDataAssignment(EventArgs e)
    {
        //
        IEnumerable<ApplicationWindowsTree> infrastructureTrees = this.ApplicationWindow.Infrastructure.Tree.ServiceProvider.GetService<IUIControl>().WindowsTrees.Where(c => c.SelectedWindow.UIWindow.Commands["NewEmptyData"] != null);
        //
        DropDownListBehavior behavioralFirst = comboEditData1.Behavior as DropDownListBehavior;
        // infrastructureTrees is a lazy LINQ query, so each loop evaluates the filter again; only
        // windows whose table exists in the container are offered.
        foreach (ApplicationWindowsTree tree in infrastructureTrees)
        {
            // InitParams[0] of a window is read as the name of the table it shows.
            string tableName = tree.SelectedWindow.InitParams[0] as string;
            if (DataImporter.GetInstance().GetContainer().Tables.Contains(tableName))
            {
                behavioralFirst.SourceDictionary.Add(tree.SelectedWindow.Name, tableName);
            }
        }
        //
        DropDownListBehavior behavioralSecond = comboEditData2.Behavior as DropDownListBehavior;
        // The second list gets the same entries as the first, so both tables can be chosen from
        // the same set of windows.
        foreach (ApplicationWindowsTree tree in infrastructureTrees)
        {
            string tableName = tree.SelectedWindow.InitParams[0] as string;
            if (DataImporter.GetInstance().GetContainer().Tables.Contains(tableName))
            {
                behavioralSecond.SourceDictionary.Add(tree.SelectedWindow.Name, tableName);
            }
        }
        //
        IApplicationWindowInfrastructure applicationWindow = this.ApplicationWindow.Infrastructure.Tree.ServiceProvider.GetService<IUIControl>().WindowsTrees.Single(c => c.SelectedWindow.UIWindow == this.ApplicationWindow).SelectedWindow;
        // Single throws unless exactly one tree hosts this dialog's window; the table of that
        // window becomes the default first table and, through ValueChanged, fills the first column
        // list.
        comboEditData1.Value = applicationWindow.InitParams[0] as string;
    }
    //
    private void linkLabelForm_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
    {
        HideDialog();
    }
    //
    private void Setting_Enter(Object sender, EventArgs e)
    {
        // Every settings control shares this Enter handler, and the hint is chosen by control
        // name.
        Control control = sender as Control;
        if (control != null)
        {
            string name = control.Name;
            //
            switch (name)
            {   
                // These cases must match the Name values set in the designer; a renamed control
                // shows no new hint and the old text stays.
                case "comboEditData1":
                    { ShowHint(ImageResources.vl()); break; }
                case "checkBoxAllowAllDataMatch":
                    { ShowHint(ImageResources.ve()); break; }
                case "comboEditData2":
                    { ShowHint(ImageResources.vk()); break; }
                case "checkBoxAllowAllDataMatch2":
                    { ShowHint(ImageResources.wj()); break; }
                case "comboEditAttrib1":
                    { ShowHint(ImageResources.vn()); break; }
                case "comboEditAttrib2":
                    { ShowHint(ImageResources.vo()); break; }
                // Both radio buttons share one hint.
                case "radioButtonBoth":
                case "radioButtonData1":
                    { ShowHint(ImageResources.yj()); break; }
            }
        }
    }
    //
    private bool GetEnableChildPanelSetting()
    {
        // Only comboEditData1 is read, since SetEnableChildPanelSetting switches all settings
        // controls together.
        return this.comboEditData1.Enabled;
    }
    //
    private void SetEnableChildPanelSetting(bool enable)
    {
        // Locks or unlocks all eight settings controls at once; Execute locks them and completion
        // unlocks them.
        this.comboEditAttrib2.Enabled = enable;
        this.comboEditAttrib1.Enabled = enable;
        this.comboEditData1.Enabled = enable;
        this.comboEditData2.Enabled = enable;
        this.checkBoxAllowAllDataMatch.Enabled = enable;
        this.checkBoxAllowAllDataMatch2.Enabled = enable;
        this.radioButtonBoth.Enabled = enable;
        this.radioButtonData1.Enabled = enable;
    }
    //
    private void buttonExecute_Click(Object sender, EventArgs e)
    {
        // ValidateActiveContext calls one of the two balloon callbacks, and the run starts only
        // when it returns true.
        if (ControlExtension.ValidateActiveContext(this, delegate()
        {
            this.buttonExecute.ShowBalloon("SUCCESS", "All required fields has value.", ToolTipIcon.Error, AnchorStyles.Top, this.buttonExecute.ClientRectangle, 5000);
        }, delegate()
        {
            this.buttonExecute.ShowBalloon("FAILURE", "Mandatory field must have value.", ToolTipIcon.Error, AnchorStyles.Top, this.buttonExecute.ClientRectangle, 5000);
        }))
        {
            //------------------------------------
            if (command != null)
            {
                // Only one run is allowed at a time; the command field stays set until the
                // completion handler clears it.
                throw new Exception("A command is executing. Cancel the current command before executing another command.");
            }
            //------------------------------------
            DataImporter dataContext = DataImporter.GetInstance();  
            //
            DataTable data1 = dataContext.GetContainer().Tables[comboEditData1.Value as string];
            DataTable data2 = dataContext.GetContainer().Tables[comboEditData2.Value as string];
            //
            DataColumn attrib1 = comboEditAttrib1.Value is int ? data1.Columns[((int)comboEditAttrib1.Value) - 1] : (comboEditAttrib1.Value as DataColumn);
            // An int value is a 1-based column position, for example 3 selects Columns[2]; any
            // other value is taken as a DataColumn.
            DataColumn attrib2 = comboEditAttrib2.Value is int ? data2.Columns[((int)comboEditAttrib2.Value) - 1] : (comboEditAttrib2.Value as DataColumn);
            //
            string resultTableName = null;
            // Start time for the elapsed time written to the summary after completion.
            DateTime startTime = DateTime.Now;
            //
            command = new TableLoadCommand(attrib1, attrib2, checkBoxAllowAllDataMatch.Checked, checkBoxAllowAllDataMatch2.Checked, delegate(string value)
            {
                // The command reports the name of its result table through this callback; the
                // completion code reads the captured variable to find that table.
                resultTableName = value; // Make the Delegate to return the string value
            });
            //
            command.ExecuteProgressChanged += new ProgressChangedEventHandler(DataGenerateCommand_ProgressChanged);
            // The completion handler is a local function, so it can use startTime, resultTableName
            // and dataContext from this call.
            command.ExecuteCompleted += new AsyncCompletedEventHandler(OnCompareCompleted);
            //
            cancelOperationUserControl1.Visible = true;
            // Grows the dialog to show the progress control; the -4 here is undone by the +4 on
            // completion, so the height returns to its earlier value.
            Height += cancelOperationUserControl1.Height;
            Height -= 4;
            //
            panelCancelOperation.Enabled = false;
            // Disables Execute, Close and all settings so nothing changes while the command runs.
            SetEnableChildPanelSetting(false);
            //
            this.Invalidate(false);
            //
            cancelOperationUserControl1.Start = DateTime.Now;
            cancelOperationUserControl1.Timer.Enabled = true;
            cancelOperationUserControl1.ProgressMessage = "Extracting one selected DataTable ...";
            // Re-enabled for each run, because the cancel click handler disables it.
            cancelOperationUserControl1.CancelButton.Enabled = true;
            //
            dataContext.GetContainer().MessageList.BeginLoadData();
            // Clears old messages before the run; BeginLoadData is paired with EndLoadData at the
            // end of the completion code.
            dataContext.GetContainer().MessageList.Rows.Clear();
            dataContext.GetContainer().MessageList.AcceptChanges();
            dataContext.GetContainer().AcceptChanges();
            //
            command.ExecuteAsync();
            //
            void CreateNewDataAndOpenFormView(AsyncCompletedEventArgs completedArgs)
            {
                // Close form, only in valid situation
                if (completedArgs.Error == null && !completedArgs.Cancelled)
                {
                    // Runs only on success; the dialog is hidden before the new tree is opened.
                    this.HideDialog();
                    // Process and create new DataTable from result of the Command
                    IUIControl uiControl = this.ApplicationWindow.Infrastructure.Tree.ServiceProvider.GetService<IUIControl>();
                    ApplicationWindowsTree tree = uiControl.PrepareApplicationWindowsTree(typeof(RawDataManager.Test.TestDataTree), delegate(ApplicationWindowsTree newTree)
                    {
                        newTree.RootWindow.Image = ImageResources.yw();
                        // The new root window gets the result table name in InitParams[0], the
                        // same slot InformationDataAssignment reads as a table name.
                        newTree.RootWindow.InitParams = new object[] { resultTableName };
                    });
                    //
                    if (tree.SelectedWindow == null)
                    {
                        // Selects the root window when nothing is selected, so Activate has a
                        // window to show.
                        tree.SelectedWindow = tree.RootWindow;
                    }
                    tree.Activate();
                }
                //
                // Time Executions
                TimeSpan time = DateTime.Now - startTime;
                // Messages data table
                DataTable messageTable = dataContext.GetContainer().MessageList;
                string messageSummary = String.Empty;
                //
                if (completedArgs.Error != null)
                {
                    messageSummary = "Operation Faulted";
                }
                else if (completedArgs.Cancelled)
                {
                    // A cancelled run reports counts of message types 2, 1 and 0 instead of a row
                    // count.
                    messageSummary = String.Format("Total Operations Messages: {0} \t Warnings: {1}\t Errors: {2}", messageTable.Rows.OfType<RawDataManager.RawDataContainer.MessageListRow>().Count(c => c.MessageType == 2), messageTable.Rows.OfType<RawDataManager.RawDataContainer.MessageListRow>().Count(c => c.MessageType == 1), messageTable.Rows.OfType<RawDataManager.RawDataContainer.MessageListRow>().Count(c => c.MessageType == 0));
                }
                else
                {
                    // Total Time: [time]
                    messageSummary = (dataContext.GetContainer().Tables[resultTableName].Rows.Count.ToString("N0") + " Rows processed").Trim();
                    // Hours appear only when at least one full hour has passed; for 1 h 5 m 30 s
                    // the summary ends ".  1 h .  5 m .  30 s", while Minutes and Seconds are the
                    // 0 to 59 parts.
                    if ((int)time.TotalHours > 0)
                    {
                        messageSummary += ".  " + ((int)time.TotalHours).ToString("N0") + " h ";
                    }
                    messageSummary += ".  " + time.Minutes.ToString() + " m ";
                    messageSummary += ".  " + time.Seconds.ToString() + " s";
                }
                //
                string messageDetail = String.Empty;
                //
                if (completedArgs.Error == null && !completedArgs.Cancelled)
                {
                    messageDetail = String.Format("Filtered By Error: {0}\t Warning: {1}\t Information: {2}", messageTable.Rows.OfType<RawDataManager.RawDataContainer.MessageListRow>().Count(c => c.MessageType == 2), messageTable.Rows.OfType<RawDataManager.RawDataContainer.MessageListRow>().Count(c => c.MessageType == 1), messageTable.Rows.OfType<RawDataManager.RawDataContainer.MessageListRow>().Count(c => c.MessageType == 0));
                }
                else
                {
                    // On error or cancel the summary text becomes the detail and the summary row
                    // is left empty.
                    messageDetail = messageSummary;
                    messageSummary = String.Empty;
                }
                //
                RawDataManager.RawDataContainer.MessageListRow messageRow;
                //
                while (dataContext.GetContainer().MessageList.Rows.Count < 2)
                {
                    // Pads MessageList to at least two rows so rows 0 and 1 can be overwritten;
                    // anything the command wrote in those two rows is replaced.
                    dataContext.GetContainer().MessageList.Rows.Add(dataContext.GetContainer().MessageList.NewRow());
                }
                messageRow = dataContext.GetContainer().MessageList.Rows[0] as RawDataManager.RawDataContainer.MessageListRow;
                // Both summary rows get message type 0.
                messageRow.MessageType = 0;
                messageRow.Message = messageDetail;
                //
                messageRow = dataContext.GetContainer().MessageList.Rows[1] as RawDataManager.RawDataContainer.MessageListRow;
                messageRow.MessageType = 0;
                messageRow.Message = messageSummary;
                //
                dataContext.GetContainer().MessageList.AcceptChanges();
                // Ends the load mode begun before ExecuteAsync.
                dataContext.GetContainer().MessageList.EndLoadData();
            }
            //
            void OnCompareCompleted(Object commandSender, AsyncCompletedEventArgs completedArgs)
            {
                // Cleared first so Execute is accepted again after completion.
                command = null;
                //
                cancelOperationUserControl1.Timer.Enabled = false;
                cancelOperationUserControl1.Visible = false;
                // Undoes the resize made at start: the progress height is removed and the 4 pixels
                // are added back.
                Height -= cancelOperationUserControl1.Height;
                Height += 4;
                //
                panelCancelOperation.Enabled = true;
                SetEnableChildPanelSetting(true);
                //
                this.Invalidate(false);
                //
                if (completedArgs.Error != null)
                {
                    // The error message and technical details come from the exception the command
                    // completed with; the close callback does nothing.
                    MessageBoxEventArgs eventArgs = new MessageBoxEventArgs(
                        ModalLevel.TemporaryClosed,
                        MessageBoxIcon.Error,
                        DialogButtons.OK,
                        "Operation error",
                        "Error message:",
                        ExceptionExtension.GetExceptionExtendedMessage(completedArgs.Error, true),
                        null,
                        ExceptionExtension.GetTechnicalInfo(completedArgs.Error));
                    //
                    this.ApplicationWindow.Infrastructure.Tree.MessageBoxShow(eventArgs, delegate(DialogPushedButton dialogPushedButton)
                    {
                    });
                }
                //
                CreateNewDataAndOpenFormView(completedArgs);
            }
        }
    }
    //
    internal void CloseDialog()
    {
        // Lets other code in the assembly hide the dialog.
        HideDialog();
    }
    //
    private void DataGenerateCommand_ProgressChanged(Object sender, ProgressChangedEventArgs e)
    {
        // The percentage goes to both the bar and the text, for example 42 shows as "42%".
        cancelOperationUserControl1.ProgressValue = e.ProgressPercentage;
        // UserState is used as the message; a value that is not a string gives a null message.
        cancelOperationUserControl1.ProgressText = e.ProgressPercentage.ToString() + "%";
        //
        cancelOperationUserControl1.ProgressMessage = e.UserState as string;
    }
}
