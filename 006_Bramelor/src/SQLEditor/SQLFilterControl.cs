/*
 * Edits a list of named filter queries, each holding parameter rows shown in a grid. The combo box
 * lists the query names. Typing an unknown name and leaving the combo creates a query, and
 * choosing a known one switches the grid to that query's rows through CurrentSqlQueryIndex.
 * Setting TableName loads that table's column names from the database as choices for the Param
 * column. Two grid toolbar commands are wired up in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BLToolkit.Data;
using Bramelor.Application;
using Bramelor.SQLEditor.SQLFilterControlObjects;
using Bramelor.UI.Grid;

namespace Bramelor.SQLEditor {
	public partial class SQLFilterControl : UserControl {
		/// <summary>
		/// InitializeComponent must run first because both commands are built on the grid instance
		/// it creates. Both are registered under the same key.
		/// </summary>
		public SQLFilterControl() {
			InitializeComponent();
			DeleteGridCommand deleteGirdCommand = new DeleteGridCommand(sqlEditorBramelorGrid);
			deleteGirdCommand.Action += new EventHandler(deleteGirdCommand_Action);
			sqlEditorBramelorGrid.GridCommands.RegisterCommand(deleteGirdCommand, "custom_command");
			NewGridCommand newGridCommand = new NewGridCommand(sqlEditorBramelorGrid);
			newGridCommand.Action += new EventHandler(newGridCommand_Action);
			sqlEditorBramelorGrid.GridCommands.RegisterCommand(newGridCommand, "custom_command");
		}


		#region Private Fialds
		/// <summary>
		/// -1 means no query is selected; newGridCommand_Action returns early in that case.
		/// </summary>
		int                     _currentSqlQuery  = -1;
		List<SQLFilterQuery> sqlFilterQueries = new List<SQLFilterQuery>();
		string                  _tableName        = "";

		/// <summary>
		/// Choices for the Operation and AND / OR grid columns, filled in at Load.
		/// </summary>
		List<string>            operationList     = new List<string>() {"=", "<>", "<", ">", "<=", ">=", "between"};
		List<string>            logicOperation    = new List<string>() {"And", "Or"};
		#endregion
		#region Events Handlers
		void deleteGirdCommand_Action(object sender, EventArgs e) {
			MessageBox.Show("Delete");
		}

		/// <summary>
		/// Appends an empty parameter row to the selected query.
		/// </summary>
		void newGridCommand_Action(object sender, EventArgs e) {
			if (CurrentSqlQueryIndex == -1) return;
			SQLFilterQueryParam sqlFilterQueryParam = new SQLFilterQueryParam();
			sqlFilterQueries[CurrentSqlQueryIndex].sqlFilterQueryParams.Add(sqlFilterQueryParam);
		}

		private void SQLFilterControl_Load(object sender, EventArgs e) {
			// The grid's list controller is created here. Setters that assign
			// SourceController.DataSource rely on it, so they need Load to have run first.
			sqlEditorBramelorGrid.SourceController = new Bramelor.UI.Grid.ListController<SQLFilterQueryParam>();
			if (sqlFilterQueries.Count > 0) sqlEditorBramelorGrid.SourceController.DataSource = sqlFilterQueries[0].sqlFilterQueryParams;
			UpdateQueryCombo();
			Bramelor.UI.Editors.ComboEditManager.FillColumnByKey(OperationBramelorGrigComboEditColumn, operationList.ToArray());
			Bramelor.UI.Editors.ComboEditManager.FillColumnByKey(andOrBramelorGrigComboEditColumn, logicOperation.ToArray());
		}

		private void UpdateQueryCombo() {
			Bramelor.UI.Editors.ComboEditManager.FillComboEditByKey(queriesComboEdit, sqlFilterQueries.ToArray());
		}
		#endregion
		#region Privete Methods
		#region Gid Custom Commands
		#region DeleteGridCommand
		/// <summary>
		/// Toolbar button that only raises its Action event, with null sender and arguments.
		/// </summary>
		private class DeleteGridCommand:BramelorGridCommand {

			public DeleteGridCommand(Bramelor.UI.Grid.BramelorGrid serviceProvider)
				: base(serviceProvider) {
				ShowInGridToolbar = true;
				Caption = "";
				Image = Bramelor.Properties.Resources.GridDelete;
				ToolBarButtonsStyle = Bramelor.UI.Grid.BramelorGridCommand.ToolBarButtonsStyles.Button;
			}
			public event EventHandler Action;


			protected override void PerformExecute() {
				if (Action != null) Action(null, null);
			}
		}
		#endregion
		#region NewGridCommand
		private class NewGridCommand : BramelorGridCommand {

			public NewGridCommand(Bramelor.UI.Grid.BramelorGrid serviceProvider)
				: base(serviceProvider) {
				ShowInGridToolbar = true;
				Caption = "";
				Image = Bramelor.Properties.Resources.add_users;
				ToolBarButtonsStyle = Bramelor.UI.Grid.BramelorGridCommand.ToolBarButtonsStyles.Button;
			}
			public event EventHandler Action;


			protected override void PerformExecute() {
				if (Action != null) Action(null, null);
			}
		}
		#endregion

		#endregion

		#endregion
		/// <summary>
		/// The setter indexes the query list directly, so the value must be a valid index; -1 is
		/// never passed to it.
		/// </summary>
		public int CurrentSqlQueryIndex {
			get {
				return _currentSqlQuery;
			}
			set {
				_currentSqlQuery = value;
				sqlEditorBramelorGrid.SourceController.DataSource = sqlFilterQueries[value].sqlFilterQueryParams;
			}
		}

		/// <summary>
		/// The field is assigned before the lookup because GetCurrentTableColumn binds _tableName.
		/// </summary>
		public string TableName {
			get { return _tableName; }
			set {
				_tableName = value;
				Bramelor.UI.Editors.ComboEditManager.FillColumnByKey(paramBramelorGrigComboEditColumn, GetCurrentTableColumn(_tableName).ToArray());
			}
		}
		/// <summary>
		/// Reads the data-dictionary view all_tab_columns for one fixed owner and returns
		/// COLUMN_NAME values in COLUMN_ID order. The table name is passed as a bound parameter,
		/// and the DbManager is disposed on return.
		/// </summary>
		private List<string> GetCurrentTableColumn(string tableName) {
			using(DbManager dbManager = new DbManager()) {
				return dbManager.SetCommand(@"select COLUMN_ID, COLUMN_NAME, DATA_TYPE from  all_tab_columns where OWNER = 'SELNETEC' and TABLE_NAME = :tableName order by COLUMN_ID", dbManager.Parameter(":tableName", _tableName)).ExecuteScalarList<string>("COLUMN_NAME");
			}
		}

		/// <summary>
		/// Validation never cancels. Text matching an existing key does nothing; any other text
		/// becomes a new query.
		/// </summary>
		private void queriesComboEdit_Validating_1(object sender, CancelEventArgs e) {
			e.Cancel = false;
			foreach (string key in ((Bramelor.UI.Editors.DropDownListBehavior)(queriesComboEdit.Behavior)).SourceDictionary.Keys)
				if (key == queriesComboEdit.Text) return;
			CreateNewQuery(queriesComboEdit.Text);
		}
		/// <summary>
		/// Adds the query, refills the combo, selects the new name, then points the grid at its
		/// rows. The index is set last, to Count - 1, the new query's position.
		/// </summary>
		private void CreateNewQuery(string queryName) {
			SQLFilterQuery sqlFilterQuery = new SQLFilterControlObjects.SQLFilterQuery() {QueryName = queryName };
			sqlFilterQueries.Add(sqlFilterQuery);
			Bramelor.UI.Editors.ComboEditManager.FillComboEditByKey(queriesComboEdit, sqlFilterQueries.ToArray());
			Bramelor.UI.Editors.ComboEditManager.SelectValueByShowingValue(queriesComboEdit, queryName);
			sqlEditorBramelorGrid.SourceController.DataSource = sqlFilterQuery.sqlFilterQueryParams;
			CurrentSqlQueryIndex = sqlFilterQueries.Count - 1;
		}
		/// <summary>
		/// The first query whose name matches wins. With no match, the current index stays as it
		/// was.
		/// </summary>
		private void queriesComboEdit_ValueChanged(object sender, EventArgs e) {
			for (int i = 0; i < sqlFilterQueries.Count; i++) {
				if (sqlFilterQueries[i].QueryName == queriesComboEdit.Text) { CurrentSqlQueryIndex = i; return; }
			}
		}

		private void delButton_Click(object sender, EventArgs e) {
			if (sqlFilterQueries.Count == 0) return;
			int removeIndex = -1;
			for (int i = 0; i < sqlFilterQueries.Count; i++) {
				if (sqlFilterQueries[i].QueryName == queriesComboEdit.Text) { removeIndex = i; break; }
			}
			if (removeIndex == -1) return;
			sqlFilterQueries.RemoveAt(removeIndex);
			// With two queries left after a removal, the index becomes 0. When the list empties,
			// the field is set directly because the setter would index an empty list.
			if (sqlFilterQueries.Count > 0) CurrentSqlQueryIndex = 0;
			else _currentSqlQuery = -1;
			UpdateQueryCombo();
		}
	}
}
