/*
 * Loads the chosen columns of a table held by the DataImporter container in the background, and
 * shows the progress in cancelOperationUserControl. OnLoad calls Init, which fills both combo
 * editors. The start button validates the input, locks the inputs, enlarges the dialog to show the
 * progress control, empties the message list and starts a TableLoadCommand3. The asyncJob field
 * marks a running job. DialogRunState.OnOperationCompleted clears it, restores the layout, reports
 * an error or opens the test data tree, and writes the result texts into the first two message
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

using Bramelor;
using Bramelor.Starter;
using Bramelor.Application;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.Application.Tests;
using RawDataManager;
using RawDataManager.Test;

/// <summary>
/// Loads the raw data of the selected data ranges in the background and shows the progress.
/// </summary>
public sealed partial class RawDataProgressDialog : CustomDialog
{
    #region Members

    /// <summary>
    /// Non-null only between the start of a load and its completion; StartBackGroundAsync will not
    /// start a second job while it is set, and OnCancelOperationClick cancels through it.
    /// </summary>
    private IAsyncCommand asyncJob;
    /// <summary>
    /// Columns to preselect in cbeditDataRanges; Init reads this, so SetSelectedColumns must be
    /// called before the dialog loads, otherwise nothing is preselected.
    /// </summary>
    private DataColumn[] dataColumns;

    #endregion

    #region Constructor, Destructor

    public RawDataProgressDialog()
    {
        this.InitializeComponent();
        this.Text = Language.IO.GetString(IOText.Class_RawDataManager);
    }




    /// <summary>
    /// Clean Up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #endregion

    #region Methods

    #region General

    private void Init()
    {
        // Hides the progress control and shrinks the dialog by its height, giving 36 pixels back;
        // with the laid-out height of 97 the dialog loses 61 pixels.
        cancelOperationUserControl.Visible = false;
        this.Height += 36;
        this.Height -= cancelOperationUserControl.Height;

        //Init log name drop down
        DropDownListBehavior logNameDd = new DropDownListBehavior();
        // The only entry is keyed by the infrastructure name; the editor stays disabled, so the
        // user cannot change it.
        logNameDd.SourceDictionary.Add(this.ApplicationWindow.Infrastructure.Name, 
            Language.IO.GetString(IOText.All__Database_logged_data));
        this.cbeditLogname.Behavior = logNameDd;
        this.cbeditLogname.Value = Language.IO.GetString(IOText.All__Database_logged_data);

        //Init combo edit
        MultiSelectListBehavior dataRangeDd = new MultiSelectListBehavior();
        dataRangeDd.AllowSort = false;
        DataImporter rData = DataImporter.GetInstance();
        // The table is looked up by the first InitParams entry, and its columns become the
        // selectable items, kept in table order because sorting is off.
        object[] tables = rData.GetContainer().Tables[
            this.ApplicationWindow.Infrastructure.InitParams[0]
                as string].Columns.Cast<object>().ToArray();
        dataRangeDd.SourceList = tables;

        dataRangeDd.DisplayMember = Language.IO.GetString(IOText.Typ_DataDescription_Name);
        cbeditDataRanges.Behavior = dataRangeDd;
        // Preselects the columns handed to SetSelectedColumns; they must come from the same table
        // to match the source items.
        cbeditDataRanges.Value = this.dataColumns;
        cbeditDataRanges.GetTextBox().SelectionStart = 0;
        // Init runs from OnLoad, so this handler is attached once per load.
        cancelOperationUserControl.CancelButton.Click += OnCancelOperationClick;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        this.btnStart.Focus();
        this.Init();
    }

    /// <summary>
    /// Shows the hint of the control in focus.
    /// </summary>
    private void ShowContextImage(string hint)
    {
        this.rBoxMessage.Text = hint;
    }

    private bool IsInputEnabled()
    {
        // Only the data range editor is toggled; the log name editor and both check boxes keep the
        // disabled state set in the layout.
        return this.cbeditDataRanges.Enabled;
    }

    private void EnableInputs(bool enabled)
    {
        this.cbeditDataRanges.Enabled = enabled;
    }

    internal void CloseDialog()
    {
        this.HideDialog();
    }

    public void SetSelectedColumns(DataColumn[] columns)
    {
        this.dataColumns = columns;
    }

    #endregion
    #region Events

    void OnBntCancelClick(object sender, LinkLabelLinkClickedEventArgs e)
    {
        this.HideDialog();
    }

    void OnBntStartClick(object sender, System.EventArgs e)
    {
        StartBackGroundAsync();
    }


    private void OnClick_BtnStart(object sender, EventArgs e)
    {
        StartBackGroundAsync();
    }

    /// <summary>
    /// Validates the dialog, then starts the background load and switches the dialog into its
    /// running layout; the end of the run is handled by DialogRunState.OnOperationCompleted.
    /// </summary>
    private void StartBackGroundAsync()
    {
        // Holds the data of this one run that the command callbacks need after this method
        // returns.
        DialogRunState state = new DialogRunState();
        state.owner = this;

        // Returns false when validation fails; the two callbacks show an error balloon over the
        // start button for 5000 ms.
        bool retTest = ControlExtension.ValidateActiveContext(this, new Action(this.ShowValidationBalloon), new Action(() => { ControlExtension.ShowBalloon(this.btnStart, Language.IO.GetString(IOText.Test_Info), Language.IO.GetString(IOText.Test_NoMessageMaked), ToolTipIcon.Error, AnchorStyles.Top, this.btnStart.ClientRectangle, 5000); }));

        if (!retTest)
        {
            return;
        }
        else
        {
            if (asyncJob != null)
            {
                throw new Exception(Language.IO.GetString(IOText.EXCEPTION_UI_DialogAlreadyOpened));
            }

            state.messageData = DataImporter.GetInstance();
            // Every selected item is cast to DataColumn, as the source list holds the columns of
            // the table chosen in Init.
            DataColumn[] dcArray = (cbeditDataRanges.Value as IEnumerable<object>).Cast<DataColumn>().ToArray();
            // Stays null until the command reports the loaded table through SetTableName; the row
            // count and ConfigureWindowTree read it after completion.
            state.tableName = null;
            state.startTime = DateTime.Now;

            asyncJob = new TableLoadCommand3(dcArray, new Action<string>(state.SetTableName));
            // Each progress report shows the UserState text as message and the percentage as bar
            // value and as text.
            asyncJob.ExecuteProgressChanged += (sender, e) =>
            {
                this.cancelOperationUserControl.ProgressMessage = e.UserState as string;
                this.cancelOperationUserControl.ProgressValue = e.ProgressPercentage;
                this.cancelOperationUserControl.ProgressText = e.ProgressPercentage.ToString() + ResourceStrings.ResolveString(-1196776569);
                e.UserState.ToString();
            };
            asyncJob.ExecuteCompleted += state.OnOperationCompleted;

            //Start async operation
            cancelOperationUserControl.Visible = true;
            // Grows by the control's height minus 4; OnOperationCompleted does the reverse, so the
            // size returns to where it was.
            this.Height += cancelOperationUserControl.Height;
            this.Height -= 4;
            // Start and close are locked during the run; cancelling goes only through the progress
            // control's own button.
            pnlButtons.Enabled = false;

            //Disable all user imput fields
            this.EnableInputs(false);

            this.Invalidate(false);

            this.cancelOperationUserControl.Start = DateTime.Now;
            this.cancelOperationUserControl.Timer.Enabled = true;
            this.cancelOperationUserControl.ProgressMessage = Language.IO.GetString(IOText.Task_WorkProgress);
            this.cancelOperationUserControl.CancelButton.Enabled = true;

            // The message list is emptied and committed before the run, so the counts taken at
            // completion cover only this run; EndLoadData is called in OnOperationCompleted.
            state.messageData.GetContainer().MessageList.BeginLoadData();
            state.messageData.GetContainer().MessageList.Rows.Clear();
            state.messageData.GetContainer().MessageList.AcceptChanges();
            state.messageData.GetContainer().AcceptChanges();
            asyncJob.ExecuteAsync();
        }
    }

    private void OnEnterActiveContext(object sender, EventArgs e)
    {
        Control control = sender as Control;
        switch (control.Name)
        {
            case "cbeditDataRanges":
                this.ShowContextImage(ImageResources.zh());
                break;
        }
    }

    private void OnCancelOperationClick(object sender, EventArgs e)
    {
        // A cancel request goes out once: the button is disabled after the first, and nothing
        // happens when no job runs.
        if (this.asyncJob != null && this.cancelOperationUserControl.CancelButton.Enabled)
        {
            this.asyncJob.CancelAsync();
            this.cancelOperationUserControl.CancelButton.Enabled = false;
        }
    }

    private void ShowValidationBalloon()
    {
        ControlExtension.ShowBalloon(this.btnStart, ResourceStrings.ResolveString(-1196776655), ResourceStrings.ResolveString(-1196776688), ToolTipIcon.Error, AnchorStyles.Top, this.btnStart.ClientRectangle, 5000);
    }

    #endregion
    #endregion

    /// <summary>
    /// Carries the data of one run into the command callbacks; through owner it restores the
    /// dialog's private controls.
    /// </summary>
    private sealed class DialogRunState
    {
        public DataImporter messageData;
        public string tableName;
        public DateTime startTime;
        public RawDataProgressDialog owner;

        public void SetTableName(string name)
        {
            this.tableName = name;
        }

        public void OnOperationCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The layout is restored and asyncJob cleared in every outcome, so a new load can
            // start after an error or a cancel.
            owner.cancelOperationUserControl.Timer.Enabled = false;
            owner.cancelOperationUserControl.Visible = false;
            owner.Height -= owner.cancelOperationUserControl.Height;
            owner.Height += 4;
            owner.pnlButtons.Enabled = true;
            owner.EnableInputs(true);
            owner.Invalidate(false);
            owner.asyncJob = null;

            // An error shows a message box; a cancelled run shows nothing; a successful one hides
            // this dialog and opens the test data tree.
            if (e.Error != null)
            {
                MessageBoxEventArgs args = new MessageBoxEventArgs(ModalLevel.Application, MessageBoxIcon.Hand, DialogButtons.OK,
                    ResourceStrings.ResolveString(-1196773869), ResourceStrings.ResolveString(-1196773771),
                    ExceptionExtension.GetExceptionExtendedMessage(e.Error, true), (string)null,
                    ExceptionExtension.GetTechnicalInfo(e.Error));
                ControlExtension.MessageBoxShow(owner.ApplicationWindow.Infrastructure.Tree, args, new ResultFunc(result => { }));
            }
            else if (!e.Cancelled)
            {
                owner.HideDialog();
                IUIControl uiControl = owner.ApplicationWindow.Infrastructure.Tree.ServiceProvider.GetService<IUIControl>();
                // ConfigureWindowTree is the callback that sets the root image and passes the
                // loaded table name to the root window.
                ApplicationWindowsTree tree = uiControl.PrepareApplicationWindowsTree(typeof(TestDataTree), new InitTree(this.ConfigureWindowTree));
                if (tree.SelectedWindow == null)
                {
                    // Falls back to the root window when the tree has no selection.
                    tree.SelectedWindow = tree.RootWindow;
                }
                tree.Activate();
            }

            // Measured from the time stored in the state when the run started.
            TimeSpan duration = DateTime.Now - startTime;
            DataTable messages = messageData.GetContainer().MessageList;
            string summary = string.Empty;
            if (e.Error != null)
            {
                summary = string.Format(ResourceStrings.ResolveString(-1196773789),
                    CountMessages(messages, 2), CountMessages(messages, 1), CountMessages(messages, 0));
            }
            else if (e.Cancelled)
            {
                summary = ResourceStrings.ResolveString(-1196773726);
            }
            else
            {
                string numberFormat = ResourceStrings.ResolveString(-1196773755);
                string separator = ResourceStrings.ResolveString(-1196773675);
                // The success summary is the row count of the loaded table, then hours only when
                // at least one full hour passed, then minutes and seconds; 1:05:07 gives hours 1,
                // minutes 5, seconds 7, while 0:02:30 leaves hours out, and 1.9 total hours cast
                // to int gives 1.
                summary = string.Concat(messageData.GetContainer().Tables[tableName].Rows.Count.ToString(numberFormat), ResourceStrings.ResolveString(-1196773647)).Trim();
                int hours = (int)duration.TotalHours;
                if (hours > 0)
                {
                    summary = string.Concat(summary, separator, hours.ToString(numberFormat), ResourceStrings.ResolveString(-1196773667));
                }
                summary = string.Concat(summary, separator, duration.Minutes.ToString(), ResourceStrings.ResolveString(-1196773694));
                summary = string.Concat(summary, separator, duration.Seconds.ToString(), ResourceStrings.ResolveString(-1196774083));
            }

            string details = string.Empty;
            // On success the details hold the counts of message types 2, 1 and 0; otherwise the
            // summary text moves into details and the summary is left empty.
            if (e.Error == null && !e.Cancelled)
            {
                details = string.Format(ResourceStrings.ResolveString(-1196774100),
                    CountMessages(messages, 2), CountMessages(messages, 1), CountMessages(messages, 0));
            }
            else
            {
                details = summary;
                summary = string.Empty;
            }

            // The message list is emptied before the run; a run that left fewer than two rows gets
            // empty ones. Both are overwritten with type 0 after the counts were taken.
            while (messageData.GetContainer().MessageList.Rows.Count < 2)
            {
                messageData.GetContainer().MessageList.Rows.Add(messageData.GetContainer().MessageList.NewRow());
            }
            // Row 0 carries the details and row 1 the summary.
            RawDataContainer.MessageListRow row = messageData.GetContainer().MessageList.Rows[0] as RawDataContainer.MessageListRow;
            row.MessageType = 0;
            row.Message = details;
            row = messageData.GetContainer().MessageList.Rows[1] as RawDataContainer.MessageListRow;
            row.MessageType = 0;
            row.Message = summary;
            // Commits the rows and ends the load mode begun before the run.
            messageData.GetContainer().MessageList.AcceptChanges();
            messageData.GetContainer().MessageList.EndLoadData();
        }

        /// <summary>
        /// Sets the root image and makes the loaded table name the root window's only InitParams
        /// entry.
        /// </summary>
        public void ConfigureWindowTree(ApplicationWindowsTree tree)
        {
            tree.RootWindow.Image = ImageResources.yu();
            tree.RootWindow.InitParams = new object[] { tableName };
        }

        /// <summary>
        /// Counts the message rows of the given type; each row is read as a MessageListRow.
        /// </summary>
        private static int CountMessages(DataTable messages, int messageType)
        {
            return messages.Rows.Cast<DataRow>().Count(row => (row as RawDataContainer.MessageListRow).MessageType == messageType);
        }
    }
}
