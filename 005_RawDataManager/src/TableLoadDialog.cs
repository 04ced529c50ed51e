/*
 * Lets the user choose tables in two lists and loads the chosen ones in the background, with a
 * progress and cancel panel. Init fills the right-hand list with the importer's table names that
 * exist in its container, and four buttons move items, one or all, between that list and the left
 * one. Execute passes only the left list's tables to LoadTablesCommand, which calls ExportTables,
 * forwards changed progress, honors cancel and reports the resulting table name through a
 * callback. On completion the dialog restores its layout, shows the error or opens a test-data
 * window for that name, and writes a two-row summary into the container's MessageList. _command
 * allows only one load at a time.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using Bramelor.Application;
using Bramelor.Application.Tests;
using Bramelor.UI;
using Bramelor.UI.Grid;
using Bramelor.UI.Editors;

public sealed partial class TableLoadDialog : Bramelor.CustomDialog
{
	/// <summary>
	/// The running load command; it is non-null from Execute until the completion handler clears
	/// it, and the cancel handler and the guard in Execute both test it.
	/// </summary>
	private IAsyncCommand _command;

	private System.ComponentModel.IContainer components = null;

	System.Windows.Forms.TableLayoutPanel tableLayout;
	/// <summary>
	/// Left grid, bound to the list whose tables Execute loads; it starts empty.
	/// </summary>
	BramelorGrid gridDataSources;
	/// <summary>
	/// Right grid, bound to the list Init fills with the available tables.
	/// </summary>
	BramelorGrid gridResultSources;
	CLabel label;
	System.Windows.Forms.Panel panelDialogs;
	CButton buttonSelect;
	CButton buttonRemoveSelection;
	CButton buttonSelectAll;
	CButton buttonRemoveAllSelection;
	System.Windows.Forms.Panel panelMessages;
	System.Windows.Forms.RichTextBox textBoxMessages;
	BramelorGrigComboEditColumn gridColumn;
	BramelorGrigComboEditColumn selectedColumn;
	System.Windows.Forms.Panel panelResultGrid;
	CLinkLabel linkLabelResult;
	CButton buttonLoad;
	CSeparator separatorDA;
	/// <summary>
	/// Progress and cancel panel, hidden except while a load runs; showing or hiding it also
	/// changes the dialog height by its own height.
	/// </summary>
	CancelOperationUserControl cancelOperation;

	/// <summary>
	/// Row object for both grids; the grid columns bind to Caption.
	/// </summary>
	private class ListItem
	{
		public string Table
		{
			get { return _table; }
			// Caption is derived from Table, so a Table of "in\\sales.csv" shows as "sales.csv"
			// while Table keeps the full value that is passed to the loader.
			set { _table = value; Caption = Path.GetFileName(value); }
		}
		private string _table;

		public string Caption
		{
			get { return caption; }
			private set { caption = value; }
		}
		private string caption;
	}

	public TableLoadDialog()
	{
		InitializeComponent();
	}

	/// <summary>
	/// base.OnLoad runs first, then Init wires lists and buttons, then the hint text is set.
	/// </summary>
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);

		Init();

		InitDataTables(ImageResources.GetDialogImage());
	}

	/// <summary>
	/// Shows the dialog's hint; Init lists the tables.
	/// </summary>
	private void InitDataTables(string hint)
	{
		textBoxMessages.Text = hint;
	}

	private void Init()
	{
		// hidden until loading starts
		cancelOperation.Visible = false;
		// The panel starts hidden, so its height is taken off the dialog and 36 added; with the
		// designer height of 97 this shrinks the dialog by 61.
		Height = Height + 36;
		Height = Height - cancelOperation.Height;

		// canceling
		cancelOperation.CancelButton.Click += new EventHandler(delegate
		{
			// if not null and antive and still cancelling not active;
			if (_command != null && cancelOperation.CancelButton.Enabled)
			{
				this._command.CancelAsync();

				// Disabling the button stops a second CancelAsync on the same command; Execute
				// enables it again for the next load.
				cancelOperation.CancelButton.Enabled = false;
			}
		});

		this.Text = ResourceStrings.ResolveString(-1196780013);

		gridDataSources.ShowHeaderPanel = false;
		gridResultSources.ShowHeaderPanel = false;

		gridDataSources.SourceController = new ListController<ListItem>();
		gridResultSources.SourceController = new ListController<ListItem>();

		// Both lists live only in these locals and the handlers below; Execute reaches the left
		// one again through the grid's DataSource.
		BindingList<ListItem> sources = new BindingList<ListItem>();
		
		gridDataSources.SourceController.DataSource = sources;

		BindingList<ListItem> results = new BindingList<ListItem>();
		gridResultSources.SourceController.DataSource = results;

		// Shared by both lists, so every add, remove or clear re-evaluates all four buttons.
		System.ComponentModel.ListChangedEventHandler listChanged = delegate(object sender, System.ComponentModel.ListChangedEventArgs e) 
		{
			// "All", "None"
			bool isNotNoneSelected = sources.Count > 0;
			bool isNotAllSelected = results.Count > 0;

			// These two buttons take items out of the right list, so they are enabled only while
			// it has items.
			buttonRemoveAllSelection.Enabled = isNotAllSelected;
			buttonSelectAll.Enabled = isNotAllSelected;

			// These two buttons take items out of the left list, so they are enabled only while it
			// has items.
			buttonSelect.Enabled = isNotNoneSelected;
			buttonRemoveSelection.Enabled = isNotNoneSelected;
		};

		sources.ListChanged += new System.ComponentModel.ListChangedEventHandler(listChanged);
		results.ListChanged += new System.ComponentModel.ListChangedEventHandler(listChanged);

		// Moves every item from the left list to the right one; the clear comes after the loop
		// because removing items while enumerating the same list would break the enumeration.
		this.buttonSelect.Click += delegate(object sender, EventArgs e) 
		{
			foreach (ListItem item in sources)
			{
				results.Add(item);
			}

			sources.Clear();
		};

		this.buttonRemoveSelection.Click += delegate(object sender, EventArgs e)
		{
			// -1 means the grid has no current row, so there is nothing to move.
			if (gridDataSources.SourceController.CurrentRowIndex != -1)
			{
				ListItem selectedRowItem = gridDataSources.SourceController.CurrentRow.RowValue as ListItem;

				sources.Remove(selectedRowItem);

				// After the removal the first remaining row is made current so the next click
				// still has a row to act on.
				if (gridDataSources.SourceController.Rows.Count > 0)
				{
					gridDataSources.SourceController.CurrentRowIndex = 0;
				}

				results.Add(selectedRowItem);
			}
		};

		// Moves the right grid's current row to the left list, resetting the right grid's current
		// row to the first remaining item.
		this.buttonSelectAll.Click += delegate(object sender, EventArgs e) 
		{
			if (gridResultSources.SourceController.CurrentRowIndex != -1)
			{
				ListItem selectedRowItem = gridResultSources.SourceController.CurrentRow.RowValue as ListItem;

				results.Remove(selectedRowItem);

				if (gridResultSources.SourceController.Rows.Count > 0)
				{
					gridResultSources.SourceController.CurrentRowIndex = 0;
				}

				sources.Add(selectedRowItem);
			}
		};

		// Moves every item from the right list to the left one, clearing only after the loop for
		// the same reason as above.
		this.buttonRemoveAllSelection.Click += delegate(object sender, EventArgs e) 
		{
			foreach (ListItem item in results)
			{
				sources.Add(item);
			}

			results.Clear();
		};

		// bind
		DataImporter app = DataImporter.GetInstance();

		string[] tableNames = app.GetTableNames();

		for (int i = 0; i < tableNames.Length; i++)
		{
			string itemName = tableNames[i];;

			// Only names that already exist as tables in the container are offered; each goes to
			// the right list, so nothing is loaded until the user moves it left.
			if (app.GetContainer().Tables.Contains(itemName))
			{
				results.Add(new ListItem { Table = itemName });
			}
		}
	}

	private void buttonLoad_Click(object sender, EventArgs e)
	{
		Execute();
	}

	private void Execute()
	{
		// Refuses to start while a previous load is still running.
		if (_command != null)
			throw new Exception(ResourceStrings.ResolveString(-1196774145));

		DataImporter app = DataImporter.GetInstance();
		// 1) no result; 2) time
		string resultMessage = null;
		DateTime startTime = DateTime.Now;

		BindingList<ListItem> selectedItems = gridDataSources.SourceController.DataSource as BindingList<ListItem>;

		// The callback writes into the local resultMessage, which the completion handler below
		// reads through the same closure.
		this._command = new LoadTablesCommand(selectedItems.Select(delegate(ListItem item) { return item.Table; }).ToArray(), delegate(string message) { resultMessage = message; });

		_command.ExecuteProgressChanged += new ProgressChangedEventHandler(delegate(object sender, ProgressChangedEventArgs e)
		{
			// The command reports the loader's record index as the percentage, so the bar and the
			// "%" text show that value.
			cancelOperation.ProgressMessage = e.UserState as string;
			cancelOperation.ProgressValue = e.ProgressPercentage;
			cancelOperation.ProgressText = e.ProgressPercentage.ToString() + "%";
		});

		_command.ExecuteCompleted += new System.ComponentModel.AsyncCompletedEventHandler(delegate(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			// stop counting time
			cancelOperation.Timer.Enabled = false;

			// hide cancel panel
			cancelOperation.Visible = false;
			// restore size
			Height -= cancelOperation.Height;
			Height += 4;
			// restore state
			panelResultGrid.Enabled = true;
			tableLayout.Enabled = true;

			Invalidate(false);

			// free command
			this._command = null;

			// An error shows a message box and leaves the dialog open; a cancel also leaves it
			// open; only success hides it.
			if (e.Error != null)
			{
				MessageBoxEventArgs messageArgs = new MessageBoxEventArgs(ModalLevel.Application, System.Windows.Forms.MessageBoxIcon.Hand, DialogButtons.Ok, ResourceStrings.ResolveString(-1196773869), ResourceStrings.ResolveString(-1196773771), Bramelor.Starter.ExceptionExtension.GetExceptionExtendedMessage(e.Error, true), null, Bramelor.Starter.ExceptionExtension.GetTechnicalInfo(e.Error));

				Bramelor.UI.ControlExtension.MessageBoxShow(ApplicationWindow.Infrastructure.Tree, messageArgs, new ResultFunc(delegate(DialogPushedButton button) { }));
			}
			else if (!e.Cancelled)
			{
				HideDialog();

				if (!string.IsNullOrEmpty(resultMessage))
				{
					// open the loaded data
					IUIControl uiControl = ApplicationWindow.Infrastructure.Tree.ServiceProvider.GetService<IUIControl>();

					// The returned table name becomes the init parameter of the new test-data
					// window tree.
					ApplicationWindowsTree tree = uiControl.PrepareApplicationWindowsTree(typeof(RawDataManager.Test.TestDataTree), new InitTree(delegate(ApplicationWindowsTree testTree)
					{
						testTree.RootWindow.Image = ImageResources.GetTestDataImage();
						testTree.RootWindow.InitParams = new object[] { resultMessage };
					}));

					// Makes sure a window is selected before activation, falling back to the root.
					if (tree.SelectedWindow == null)
					{
						tree.SelectedWindow = tree.RootWindow;
					}

					tree.Activate();
				}
			}

			// table for text in textboxes
			TimeSpan duration = DateTime.Now - startTime;

			DataTable tableMessages = app.GetContainer().MessageList;

			string messageSmall = string.Empty;

			if(e.Error != null)
			{
				messageSmall = ResourceStrings.ResolveString(-1196777259);
			}
			else if (e.Cancelled)
			{
				string totalFinished = ResourceStrings.ResolveString(-1196773789);

				// Counts rows of message types 2, 1 and 0 into the format; this runs before rows 0
				// and 1 are overwritten below.
				messageSmall = string.Format(totalFinished,
					tableMessages.Rows.Cast<DataRow>().Count(i => ((RawDataManager.RawDataContainer.MessageListRow)i).MessageType == 2), 
					tableMessages.Rows.Cast<DataRow>().Count(i => ((RawDataManager.RawDataContainer.MessageListRow)i).MessageType == 1), 
					tableMessages.Rows.Cast<DataRow>().Count(i => ((RawDataManager.RawDataContainer.MessageListRow)i).MessageType == 0));
			}
			else
			{
				int count = 0;

				if (!string.IsNullOrEmpty(resultMessage))
				{
					count = app.GetContainer().Tables[resultMessage].Rows.Count;
				}

				messageSmall = string.Concat(count.ToString(ResourceStrings.ResolveString(-1196773755)), ResourceStrings.ResolveString(-1196773647)).Trim();
				
				// TotalHours is truncated and Minutes and Seconds are the parts below an hour, so
				// 1h 5m 7s yields " 1", " 5" and " 7" with their suffixes, while 0h 2m 3s skips
				// the hour part.
				if((int)duration.TotalHours > 0)
				{
					messageSmall = string.Concat(messageSmall, " ", ((int)duration.TotalHours).ToString(ResourceStrings.ResolveString(-1196773755)), ResourceStrings.ResolveString(-1196773667));
				}
				
				messageSmall = string.Concat(messageSmall, " ", duration.Minutes.ToString(), ResourceStrings.ResolveString(-1196773694));
				messageSmall = string.Concat(messageSmall, " ", duration.Seconds.ToString(), ResourceStrings.ResolveString(-1196774083));

				if (!string.IsNullOrEmpty(resultMessage))
				{
					HideDialog();

				}
			}
			
			string messageLarge = string.Empty;

			if (e.Error == null && !e.Cancelled)
			{
				string totalFinished = ResourceStrings.ResolveString(-1196774100);

				messageLarge = string.Format(totalFinished,
					tableMessages.Rows.Cast<DataRow>().Count(i => ((RawDataManager.RawDataContainer.MessageListRow)i).MessageType == 2),
					tableMessages.Rows.Cast<DataRow>().Count(i => ((RawDataManager.RawDataContainer.MessageListRow)i).MessageType == 1),
					tableMessages.Rows.Cast<DataRow>().Count(i => ((RawDataManager.RawDataContainer.MessageListRow)i).MessageType == 0));
			}
			else
			{
				// On error or cancel the single summary goes to the first row and the second row
				// is left empty.
				messageLarge = messageSmall;
				messageSmall = string.Empty;
			}

			// Show message after execution
			while (app.GetContainer().MessageList.Rows.Count < 2)
			{
				app.GetContainer().MessageList.Rows.Add(app.GetContainer().MessageList.NewRow());
			}
			((RawDataManager.RawDataContainer.MessageListRow)app.GetContainer().MessageList.Rows[0]).MessageType = 0;
			((RawDataManager.RawDataContainer.MessageListRow)app.GetContainer().MessageList.Rows[0]).Message = messageLarge;
			((RawDataManager.RawDataContainer.MessageListRow)app.GetContainer().MessageList.Rows[1]).MessageType = 0;
			((RawDataManager.RawDataContainer.MessageListRow)app.GetContainer().MessageList.Rows[1]).Message = messageSmall;
			app.GetContainer().MessageList.AcceptChanges();
			// Closes the BeginLoadData started in Execute before the load.
			app.GetContainer().MessageList.EndLoadData();
		});

		// start execute;
		// visibility
		cancelOperation.Visible = true;

		// height
		Height += cancelOperation.Height;
		// Shows the cancel panel and grows the dialog by its height minus 4; the completion
		// handler reverses both steps.
		Height -= 4;

		// disable ui
		panelResultGrid.Enabled = false;
		tableLayout.Enabled = false;

		Invalidate(false);

		// start time
		cancelOperation.Start = DateTime.Now;
		cancelOperation.Timer.Enabled = true;
		cancelOperation.ProgressMessage = ResourceStrings.ResolveString(-1196774181);
		// cancel is active now
		cancelOperation.CancelButton.Enabled = true;

		// Message rows from the previous run are dropped and committed so the type counts cover
		// only this load.
		app.GetContainer().MessageList.BeginLoadData();
		// clear all
		app.GetContainer().MessageList.Rows.Clear();
		app.GetContainer().MessageList.AcceptChanges();

		// Reset original values
		app.GetContainer().AcceptChanges();

		// Everything above must be wired before this call, since progress and completion events
		// come from the command.
		_command.ExecuteAsync();
	}

	/// <summary>
	/// Closes the dialog without loading.
	/// </summary>
	private void linkLabelResult_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
	{
		this.HideDialog();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// Frees, releases, or resets unmanaged resources.
			if (this.components != null)
			{
				this.components.Dispose();
			}
			
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// Runs ExportTables for the given table names and reports progress, cancel and errors through
	/// the AsyncCommand Post methods.
	/// </summary>
	private sealed class LoadTablesCommand : AsyncCommand
	{
		private string[] _tables;
		private Action<string> _resultCallback;

		public LoadTablesCommand(string[] tables, Action<string> resultCallback)
		{
			_tables = tables;
			_resultCallback = resultCallback;
		}

		public override void Execute()
		{
			if (_asyncOperation == null)
			{
				LoadTables();
			}
			else
			{
				// With an async operation present the work runs through a delegate BeginInvoke on
				// a thread-pool thread; otherwise it runs inline on the caller's thread.
				new Action(LoadTables).BeginInvoke(null, null);
			}
		}

		private void LoadTables()
		{
			// A cancel requested before work starts completes as cancelled without calling the
			// importer.
			if (_cancel)
			{
				PostCompleted(null, true);
				return;
			}

			string tableName = null;

			try
			{
				DataImporter importer = DataImporter.GetInstance();

				// last reported progress
				int currentStep = -1;
				int currentTotal = -1;
				string currentMessage = null;

				tableName = importer.ExportTables(_tables, new EventHandler<DataImporter.ProgressEventArgs>(delegate(object sender, DataImporter.ProgressEventArgs e)
				{
					if (_cancel)
					{
						// Cancel is passed to the importer through the event args rather than by
						// stopping the thread.
						e.Cancel = true;
					}
					else
					{
						bool changed = false;

						// A progress post happens only when record index, column count or sheet
						// name changes, so repeated identical events are dropped.
						if (!(currentStep == e.GetRecordIndex() && currentTotal == e.GetColumnCount() && currentMessage == e.GetSheetName()))
						{
							changed = true;
							currentStep = e.GetRecordIndex();
							currentTotal = e.GetColumnCount();
							currentMessage = e.GetSheetName();
						}

						if (changed)
						{
							PostProgressChanged(e.GetRecordIndex(), e.GetSheetName());
						}
					}
				}));

				// The callback runs even after a cancel, so the dialog receives the table name in
				// both cases.
				_resultCallback(tableName);

				if (_cancel)
				{
					PostCompleted(null, true);

					// drop the partly loaded table
					DataImporter instance = DataImporter.GetInstance();

					// After a cancel the partly loaded table is removed from the container,
					// emptied, and a full collection is forced through GC.GetTotalMemory(true).
					if (instance.GetContainer().Tables.Contains(tableName))
					{
						DataTable table = instance.GetContainer().Tables[tableName];
						instance.GetContainer().Tables.Remove(tableName);
						table.Clear();
						table.AcceptChanges();
						table = null;
						GC.GetTotalMemory(true);
					}
				}
				else
				{
					PostCompleted(null, false);
				}
			}
			catch (Exception ex)
			{
				// Any exception from the importer or callback is reported as the completion error,
				// with Cancelled false.
				PostCompleted(ex, false);
			}
		}
	}

	/// <summary>
	/// Three-column layout: left grid at 50%, a 60-pixel button column, right grid at 50%; message,
	/// load and cancel panels are docked at the bottom, the cancel panel 97 high.
	/// </summary>
	private void InitializeComponent()
	{
		this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
		this.gridResultSources = new Bramelor.UI.Grid.BramelorGrid();
		this.selectedColumn = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
		this.gridDataSources = new Bramelor.UI.Grid.BramelorGrid();
		this.gridColumn = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
		this.panelDialogs = new System.Windows.Forms.Panel();
		this.buttonSelect = new Bramelor.UI.CButton();
		this.buttonRemoveSelection = new Bramelor.UI.CButton();
		this.buttonSelectAll = new Bramelor.UI.CButton();
		this.buttonRemoveAllSelection = new Bramelor.UI.CButton();
		this.label = new Bramelor.UI.CLabel();
		this.panelMessages = new System.Windows.Forms.Panel();
		this.textBoxMessages = new System.Windows.Forms.RichTextBox();
		this.panelResultGrid = new System.Windows.Forms.Panel();
		this.linkLabelResult = new Bramelor.UI.CLinkLabel();
		this.buttonLoad = new Bramelor.UI.CButton();
		this.separatorDA = new Bramelor.UI.CSeparator();
		this.cancelOperation = new Bramelor.Application.CancelOperationUserControl();
		this.panelGeneral.SuspendLayout();
		this.tableLayout.SuspendLayout();
		this.panelDialogs.SuspendLayout();
		this.panelMessages.SuspendLayout();
		this.panelResultGrid.SuspendLayout();
		this.SuspendLayout();
		// 
		// panelGeneral
		// 
		this.panelGeneral.Controls.Add(this.tableLayout);
		this.panelGeneral.Controls.Add(this.panelMessages);
		this.panelGeneral.Controls.Add(this.panelResultGrid);
		this.panelGeneral.Controls.Add(this.cancelOperation);
		this.panelGeneral.Controls.Add(this.label);
		this.panelGeneral.Size = new System.Drawing.Size(474, 425);
		// 
		// tableLayout
		// 
		this.tableLayout.ColumnCount = 3;
		this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
		this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		this.tableLayout.Controls.Add(this.gridResultSources, 2, 0);
		this.tableLayout.Controls.Add(this.gridDataSources, 0, 0);
		this.tableLayout.Controls.Add(this.panelDialogs, 1, 0);
		this.tableLayout.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.tableLayout.Location = new System.Drawing.Point(0, 27);
		this.tableLayout.Name = "tableLayout";
		this.tableLayout.RowCount = 1;
		this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayout.Size = new System.Drawing.Size(474, 191);
		this.tableLayout.TabIndex = 0;
		// 
		// gridResultSources
		// 
		this.gridResultSources.Columns.AddRange(new Bramelor.UI.Grid.BramelorGridColumnBase[] {
            this.selectedColumn});
		this.gridResultSources.Dock = System.Windows.Forms.DockStyle.Fill;
		this.gridResultSources.FilterEditorType = typeof(Bramelor.UI.Grid.FilterFormBase);
		this.gridResultSources.FrozenColumnsCount = 0;
		this.gridResultSources.FrozenTotals = false;
		this.gridResultSources.GridMode = Bramelor.UI.Grid.GridMode.CrudSelectable;
		this.gridResultSources.HeaderText = "parameters";
		this.gridResultSources.ImportanceProperty = string.Empty;
		this.gridResultSources.Location = new System.Drawing.Point(270, 3);
		this.gridResultSources.Name = "gridResultSources";
		this.gridResultSources.ScrollBars = System.Windows.Forms.ScrollBars.Both;
		this.gridResultSources.Selectable = false;
		this.gridResultSources.SettingsKey = null;
		this.gridResultSources.ShowCommandsInToolbar = true;
		this.gridResultSources.ShowFilterPanel = false;
		this.gridResultSources.ShowHeaders = true;
		this.gridResultSources.ShowHorizontalFrames = true;
		this.gridResultSources.ShowVerticalFrames = true;
		this.gridResultSources.Size = new System.Drawing.Size(201, 185);
		this.gridResultSources.SourceController = null;
		this.gridResultSources.TabIndex = 1;
		this.gridResultSources.Text = "gridResultSources";
		this.gridResultSources.TotalProperty = string.Empty;
		// 
		// selectedColumn
		// 
		this.selectedColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
		this.selectedColumn.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.FlatListMultyLine;
		this.selectedColumn.DataPropertyName = "Caption";
		this.selectedColumn.DefaultCellStyle = null;
		this.selectedColumn.Font = null;
		this.selectedColumn.Format = null;
		this.selectedColumn.HeaderText = ResourceStrings.ResolveString(-1196779905);
		this.selectedColumn.MinimumWidth = 14;
		this.selectedColumn.Name = ResourceStrings.ResolveString(-1196779937);
		this.selectedColumn.Owner = this.gridResultSources.Columns;
		this.selectedColumn.ReadOnly = true;
		this.selectedColumn.Searchable = false;
		this.selectedColumn.Sortable = true;
		// 
		// gridDataSources
		// 
		this.gridDataSources.Columns.AddRange(new Bramelor.UI.Grid.BramelorGridColumnBase[] {
            this.gridColumn});
		this.gridDataSources.Dock = System.Windows.Forms.DockStyle.Fill;
		this.gridDataSources.FilterEditorType = typeof(Bramelor.UI.Grid.FilterFormBase);
		this.gridDataSources.FrozenColumnsCount = 0;
		this.gridDataSources.FrozenTotals = false;
		this.gridDataSources.GridMode = Bramelor.UI.Grid.GridMode.CrudSelectable;
		this.gridDataSources.HeaderText = "parameters";
		this.gridDataSources.ImportanceProperty = string.Empty;
		this.gridDataSources.Location = new System.Drawing.Point(3, 3);
		this.gridDataSources.Name = "gridDataSources";
		this.gridDataSources.ScrollBars = System.Windows.Forms.ScrollBars.Both;
		this.gridDataSources.Selectable = false;
		this.gridDataSources.SettingsKey = null;
		this.gridDataSources.ShowCommandsInToolbar = true;
		this.gridDataSources.ShowFilterPanel = false;
		this.gridDataSources.ShowHeaders = true;
		this.gridDataSources.ShowHorizontalFrames = true;
		this.gridDataSources.ShowVerticalFrames = true;
		this.gridDataSources.Size = new System.Drawing.Size(201, 185);
		this.gridDataSources.SourceController = null;
		this.gridDataSources.TabIndex = 0;
		this.gridDataSources.Text = "gridDataSources";
		this.gridDataSources.TotalProperty = string.Empty;
		// 
		// gridColumn
		// 
		this.gridColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
		this.gridColumn.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.FlatListMultyLine;
		this.gridColumn.DataPropertyName = "Caption";
		this.gridColumn.DefaultCellStyle = null;
		this.gridColumn.Font = null;
		this.gridColumn.Format = null;
		this.gridColumn.HeaderText = ResourceStrings.ResolveString(-1196779847);
		this.gridColumn.MinimumWidth = 14;
		this.gridColumn.Name = ResourceStrings.ResolveString(-1196775777);
		this.gridColumn.Owner = this.gridDataSources.Columns;
		this.gridColumn.ReadOnly = true;
		this.gridColumn.Searchable = false;
		this.gridColumn.Sortable = true;
		// 
		// panelDialogs
		// 
		this.panelDialogs.Controls.Add(this.buttonSelect);
		this.panelDialogs.Controls.Add(this.buttonRemoveSelection);
		this.panelDialogs.Controls.Add(this.buttonSelectAll);
		this.panelDialogs.Controls.Add(this.buttonRemoveAllSelection);
		this.panelDialogs.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panelDialogs.Location = new System.Drawing.Point(210, 3);
		this.panelDialogs.Name = "panelDialogs";
		this.panelDialogs.Size = new System.Drawing.Size(54, 185);
		this.panelDialogs.TabIndex = 2;
		// 
		// buttonSelect
		// 
		this.buttonSelect.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this.buttonSelect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
		this.buttonSelect.Location = new System.Drawing.Point(3, 124);
		this.buttonSelect.Name = "buttonSelect";
		this.buttonSelect.Size = new System.Drawing.Size(48, 25);
		this.buttonSelect.TabIndex = 3;
		this.buttonSelect.Text = ">";
		this.buttonSelect.UseVisualStyleBackColor = true;
		// 
		// buttonRemoveSelection
		// 
		this.buttonRemoveSelection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this.buttonRemoveSelection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
		this.buttonRemoveSelection.Location = new System.Drawing.Point(3, 93);
		this.buttonRemoveSelection.Name = "buttonRemoveSelection";
		this.buttonRemoveSelection.Size = new System.Drawing.Size(48, 25);
		this.buttonRemoveSelection.TabIndex = 3;
		this.buttonRemoveSelection.Text = "X";
		this.buttonRemoveSelection.UseVisualStyleBackColor = true;
		// 
		// buttonSelectAll
		// 
		this.buttonSelectAll.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this.buttonSelectAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
		this.buttonSelectAll.Location = new System.Drawing.Point(3, 62);
		this.buttonSelectAll.Name = "buttonSelectAll";
		this.buttonSelectAll.Size = new System.Drawing.Size(48, 25);
		this.buttonSelectAll.TabIndex = 3;
		this.buttonSelectAll.Text = ">>";
		this.buttonSelectAll.UseVisualStyleBackColor = true;
		// 
		// buttonRemoveAllSelection
		// 
		this.buttonRemoveAllSelection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this.buttonRemoveAllSelection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
		this.buttonRemoveAllSelection.Location = new System.Drawing.Point(3, 31);
		this.buttonRemoveAllSelection.Name = "buttonRemoveAllSelection";
		this.buttonRemoveAllSelection.Size = new System.Drawing.Size(48, 25);
		this.buttonRemoveAllSelection.TabIndex = 3;
		this.buttonRemoveAllSelection.Text = "<<";
		this.buttonRemoveAllSelection.UseVisualStyleBackColor = true;
		// 
		// label
		// 
		this.label.AutoSize = true;
		this.label.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196775264), 12.75F);
		this.label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
		this.label.Location = new System.Drawing.Point(3, 3);
		this.label.Name = "label";
		this.label.Size = new System.Drawing.Size(76, 21);
		this.label.TabIndex = 17;
		this.label.Text = "Preview";
		// 
		// panelMessages
		// 
		this.panelMessages.Controls.Add(this.textBoxMessages);
		this.panelMessages.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panelMessages.Location = new System.Drawing.Point(0, 218);
		this.panelMessages.Name = "panelMessages";
		this.panelMessages.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
		this.panelMessages.Size = new System.Drawing.Size(474, 64);
		this.panelMessages.TabIndex = 18;
		// 
		// textBoxMessages
		// 
		this.textBoxMessages.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
		this.textBoxMessages.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.textBoxMessages.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBoxMessages.Location = new System.Drawing.Point(8, 8);
		this.textBoxMessages.Name = "textBoxMessages";
		this.textBoxMessages.ReadOnly = true;
		this.textBoxMessages.Size = new System.Drawing.Size(458, 56);
		this.textBoxMessages.TabIndex = 2;
		this.textBoxMessages.TabStop = false;
		this.textBoxMessages.Text = "";
		// 
		// panelResultGrid
		// 
		this.panelResultGrid.Controls.Add(this.linkLabelResult);
		this.panelResultGrid.Controls.Add(this.buttonLoad);
		this.panelResultGrid.Controls.Add(this.separatorDA);
		this.panelResultGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panelResultGrid.Location = new System.Drawing.Point(0, 282);
		this.panelResultGrid.Name = "panelResultGrid";
		this.panelResultGrid.Size = new System.Drawing.Size(474, 46);
		this.panelResultGrid.TabIndex = 19;
		// 
		// linkLabelResult
		// 
		this.linkLabelResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.linkLabelResult.AutoSize = true;
		this.linkLabelResult.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
		this.linkLabelResult.Location = new System.Drawing.Point(289, 13);
		this.linkLabelResult.Name = "linkLabelResult";
		this.linkLabelResult.Size = new System.Drawing.Size(58, 17);
		this.linkLabelResult.TabIndex = 21;
		this.linkLabelResult.TabStop = true;
		this.linkLabelResult.Text = "Cancel";
		this.linkLabelResult.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelResult_LinkClicked);
		// 
		// buttonLoad
		// 
		this.buttonLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonLoad.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this.buttonLoad.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
		this.buttonLoad.Location = new System.Drawing.Point(356, 9);
		this.buttonLoad.Name = "buttonLoad";
		this.buttonLoad.Size = new System.Drawing.Size(100, 25);
		this.buttonLoad.TabIndex = 19;
		this.buttonLoad.Text = "Load data";
		this.buttonLoad.UseVisualStyleBackColor = true;
		this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
		// 
		// separatorDA
		// 
		this.separatorDA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.separatorDA.Location = new System.Drawing.Point(0, 0);
		this.separatorDA.Name = "separatorDA";
		this.separatorDA.Size = new System.Drawing.Size(474, 3);
		this.separatorDA.TabIndex = 5;
		this.separatorDA.Text = "separatorDA";
		// 
		// cancelOperation
		// 
		this.cancelOperation.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.cancelOperation.Location = new System.Drawing.Point(0, 328);
		this.cancelOperation.Name = "cancelOperation";
		this.cancelOperation.ProgressMessage = "";
		this.cancelOperation.ProgressText = "";
		this.cancelOperation.ProgressTime = "";
		this.cancelOperation.ProgressValue = 0;
		this.cancelOperation.Size = new System.Drawing.Size(474, 97);
		this.cancelOperation.Start = new System.DateTime(0L);
		this.cancelOperation.TabIndex = 20;
		// 
		// TableLoadDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.Name = "TableLoadDialog";
		this.Size = new System.Drawing.Size(498, 470);
		this.panelGeneral.ResumeLayout(false);
		this.panelGeneral.PerformLayout();
		this.tableLayout.ResumeLayout(false);
		this.panelDialogs.ResumeLayout(false);
		this.panelMessages.ResumeLayout(false);
		this.panelResultGrid.ResumeLayout(false);
		this.panelResultGrid.PerformLayout();
		this.ResumeLayout(false);

	}
}
