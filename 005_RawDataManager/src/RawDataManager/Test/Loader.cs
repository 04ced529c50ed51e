using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Bramelor;
using Bramelor.Application;
using Bramelor.Application.Settings;
using Bramelor.Application.Tests;
using Bramelor.Starter;
using Bramelor.UI;

namespace RawDataManager.Test
{
    /// <summary>
    /// The data window of every RawDataManager tab, the root of TestDataTree. Its first init
    /// parameter names the container table it shows in its grid. A file path (or none, for the
    /// clipboard) is loaded first through "NewEmptyData", and the loaded table's name takes its
    /// place. It offers the window commands the main menu forwards to, each opening its dialog.
    /// </summary>
    public class Loader : ApplicationWindow
    {
        private DataGridView dataGridView;
        private BindingSource bindingSource;
        private CToolStripButton groupEditButton;
        private GridPopUpCommand groupEditCommand;

        public Loader()
        {
            InitializeComponent();
        }

        protected override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            base.InitializeWindowInfrastructure(infrastructure);
            infrastructure.Editing = false;
            infrastructure.CommandBarVisible = true;

            // The window commands under the names the main menu's commands forward to.
            AddCommand(ResourceStrings.GetString(-1196769782), e => ShowDialog(new TableComparisonDialog()));
            AddCommand(ResourceStrings.GetString(-1196781482), e => ExpandCodes());
            AddCommand(ResourceStrings.GetString(-1196775915), e => CompareTables());
            AddCommand(ResourceStrings.GetString(-1196781468), e => SaveAs());
            AddCommand(ResourceStrings.GetString(-1196781429), e => Export());
            AddCommand(ResourceStrings.GetString(-1196781385), e => MapData());
            AddCommand(ResourceStrings.GetString(-1196781420), e => ShowDialog(new TableLoadDialog()));
            AddCommand("ShowResult", e => ShowResult(e as EntityId));
            AddCommand("NewEmptyData", e => LoadData());
            _commands["NewEmptyData"].Enabled = true;

            // The table's tab opens on it; anything else is loaded once the window shows, as the
            // dialogs need a shown window.
            if (Tables.Contains(TableName ?? string.Empty))
                ShowTable(TableName);
            else
                AfterShow += (s, e) => _commands["NewEmptyData"].Execute();
        }

        private static DataTableCollection Tables
        {
            get { return DataImporter.GetInstance().GetContainer().Tables; }
        }

        /// <summary>
        /// The first init parameter: the shown table's name, or the file to load.
        /// </summary>
        private string TableName
        {
            get { return Infrastructure.InitParams != null && Infrastructure.InitParams.Length > 0 ? Infrastructure.InitParams[0] as string : null; }
        }

        private void AddCommand(string name, Action<EventArgs> perform)
        {
            _commands.Add(name, new LoaderCommand(this, perform));
        }

        /// <summary>
        /// The table's columns become the grid's through a binding source, the tab takes the
        /// table's name, and the window commands are enabled.
        /// </summary>
        private void ShowTable(string tableName)
        {
            Infrastructure.InitParams[0] = tableName;
            if (string.IsNullOrEmpty(Infrastructure.Name))
                Infrastructure.Name = Path.GetFileName(tableName);
            bindingSource.DataSource = DataImporter.GetInstance().GetContainer();
            bindingSource.DataMember = tableName;
            dataGridView.DataSource = bindingSource;
            foreach (IApplicationCommand command in _commands.Values)
                command.Enabled = true;
        }

        /// <summary>
        /// Loads the file the window was opened for: a task file through PageLoadCommand, a data
        /// file (or, with no file, the clipboard) through TableLoadCommand2 with the parameters the
        /// open dialog sets.
        /// </summary>
        private void LoadData()
        {
            string fileName = TableName;
            if (fileName != null && Path.GetExtension(fileName) == ".LanlalorFile")
            {
                RunCommand(new PageLoadCommand(fileName, OnSheetsLoaded));
                return;
            }

            DataImporter importer = DataImporter.GetInstance();
            DataImporter.ImportSettings settings = importer.GetSettings();
            var dialog = new OpenDataFileParametersCustomDialog();
            dialog.SetDataFile(settings, fileName);
            dialog.ShowDialog(this, (s, e) =>
            {
                // The settings link leaves the window empty, to be loaded again from its menu.
                if (!dialog.GetShowPrompt())
                    RunCommand(new TableLoadCommand2(importer, fileName, settings, this, ShowTable));
            });
        }

        /// <summary>
        /// The first sheet of a task file is shown here, each further one in a tab of its own.
        /// </summary>
        private void OnSheetsLoaded(string[] sheets)
        {
            ShowTable(sheets[0]);
            IUIControl control = Infrastructure.Tree.ServiceProvider.GetService<IUIControl>();
            foreach (string sheet in sheets.Skip(1))
            {
                control.PrepareApplicationWindowsTree(typeof(TestDataTree), tree =>
                {
                    tree.RootWindow.InitParams = new object[] { sheet };
                }).RootWindow.Activate();
            }
        }

        /// <summary>
        /// Runs a load in the cancel and progress dialog; an error is shown as the program shows
        /// its errors.
        /// </summary>
        private void RunCommand(IAsyncCommand command)
        {
            var progress = new CancelProgressDialog();
            command.ExecuteProgressChanged += (s, e) =>
            {
                progress.GetCancelControl().ProgressValue = Math.Min(100, e.ProgressPercentage);
                progress.GetCancelControl().ProgressMessage = Convert.ToString(e.UserState);
            };
            command.ExecuteCompleted += (s, e) =>
            {
                if (e.Error != null)
                    ShowError(e.Error);
            };
            progress.AddClosedHandler((s, e) => progress.RunCommand(command));
            progress.ShowDialog(this, (s, e) => { });
        }

        private void ShowError(Exception error)
        {
            var args = new MessageBoxEventArgs(ModalLevel.Application, MessageBoxIcon.Hand, DialogButtons.OK,
                Infrastructure.Name, error.Message, null, null, error.GetTechnicalInfo());
            Infrastructure.Tree.MessageBoxShow(args, result => { });
        }

        private void ShowDialog(CustomDialog dialog)
        {
            dialog.ShowDialog(this, (s, e) => { });
        }

        /// <summary>
        /// The table's columns that hold selected cells, left to right.
        /// </summary>
        private DataColumn[] SelectedColumns()
        {
            DataTable table = Tables[TableName];
            return dataGridView.SelectedCells.Cast<DataGridViewCell>()
                .Select(cell => cell.OwningColumn).Distinct().OrderBy(column => column.DisplayIndex)
                .Select(column => table.Columns[column.DataPropertyName]).ToArray();
        }

        private void ExpandCodes()
        {
            var dialog = new RawDataProgressDialog();
            dialog.SetSelectedColumns(SelectedColumns());
            ShowDialog(dialog);
        }

        /// <summary>
        /// Reconciles the rates of the first two selected columns (key, amount) with those of the
        /// next two, and opens the result in a tab.
        /// </summary>
        private void CompareTables()
        {
            DataColumn[] columns = SelectedColumns();
            string resultName = DataImporter.GetInstance().BuildReconciliation(columns.Take(2).ToArray(), columns.Skip(2).Take(2).ToArray(), null);
            if (!string.IsNullOrEmpty(resultName))
            {
                ApplicationWindowsTree resultTree = Infrastructure.Tree.ServiceProvider.GetService<IUIControl>().PrepareApplicationWindowsTree(typeof(TestDataTree), tree =>
                {
                    tree.RootWindow.InitParams = new object[] { resultName };
                });
                resultTree.RootWindow.Activate();
                resultTree.Activate();
            }
        }

        private static string AskFileName(string tableName)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.FileName = Path.GetFileNameWithoutExtension(tableName);
                dialog.Filter = "All files (*.*)|*.*";
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>
        /// Writes the whole table as CSV, in the culture and with the separator the dialog sets;
        /// once the user's "always shows" setting is off, in the default ones without the dialog.
        /// </summary>
        private void SaveAs()
        {
            string tableName = TableName;
            string fileName = AskFileName(tableName);
            if (fileName == null)
                return;
            string[] columns = Tables[tableName].Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray();
            Action<DataImporter.ImportSettings> write = format => DataImporter.GetInstance().WriteTableToFile(tableName, fileName, columns, DataImporter.ExportFormat.Account, true, true, format.GetCulture(), format.GetListSeparator());
            ISettingsEntries settings = Infrastructure.Tree.ServiceProvider.GetService<ISettingsEntries>()[typeof(SaveAsDialog).FullName];
            settings.InitSubsettings("Save CSV File As Dialog box always shows", SettingsScope.UserMachine, true);
            if (!settings["Save CSV File As Dialog box always shows"].GetValue<bool>())
            {
                write(new DataImporter.ImportSettings());
                return;
            }
            var dialog = new SaveAsDialog();
            dialog.SetFilePath(fileName);
            dialog.ShowDialog(this, (s, e) =>
            {
                if (dialog.IsDefaultRequested())
                    return;
                write(dialog.GetFormat());
            });
        }

        private void Export()
        {
            string fileName = AskFileName(TableName);
            if (fileName == null)
                return;
            var dialog = new TableExportDialog();
            dialog.LoadTable(fileName, TableName);
            ShowDialog(dialog);
        }

        private void MapData()
        {
            var dialog = new ImportMappingDialog();
            dialog.SetBindingSource(bindingSource);
            ShowDialog(dialog);
        }

        /// <summary>
        /// Makes the message's row the grid's current one.
        /// </summary>
        private void ShowResult(EntityId entity)
        {
            DataRow row = entity == null ? null : entity.GetRow();
            if (row == null || row.Table.TableName != TableName)
                return;
            int position = bindingSource.List.Cast<DataRowView>().ToList().FindIndex(view => view.Row == row);
            if (position >= 0)
                bindingSource.Position = position;
        }

        private void GroupEditClick(object sender, EventArgs e)
        {
            if (groupEditCommand == null)
                groupEditCommand = new GridPopUpCommand(dataGridView);
            groupEditCommand.Execute(groupEditButton, e);
        }

        /// <summary>
        /// A window command: runs its action, with the arguments it is executed with.
        /// </summary>
        private sealed class LoaderCommand : ApplicationCommand<Loader>
        {
            private readonly Action<EventArgs> perform;

            public LoaderCommand(Loader loader, Action<EventArgs> perform) : base(loader)
            {
                this.perform = perform;
            }

            protected override void PerformExecute()
            {
                perform(EventArgs.Empty);
            }

            protected override void PerformExecute(object sender, EventArgs args)
            {
                perform(args);
            }
        }

        private void InitializeComponent()
        {
            this.dataGridView = new DataGridView();
            this.bindingSource = new BindingSource();
            this.groupEditButton = new CToolStripButton();
            this.BasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add(this.dataGridView);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.TabIndex = 0;
            // 
            // groupEditButton
            // 
            this.groupEditButton.Name = "groupEditButton";
            this.groupEditButton.Text = "Group edit";
            // The button's own clicks: Mono's control host, unlike .NET's, does not raise them as
            // its Click.
            this.groupEditButton.Target.Click += new EventHandler(this.GroupEditClick);
            this.toolStripMain.Items.Add(this.groupEditButton);
            // 
            // Loader
            // 
            this.Name = "Loader";
            this.Size = new System.Drawing.Size(558, 345);
            this.BasePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
