/*
 * Lists the Excel workbooks registered in the running object table, grouped under the Excel
 * application that owns them, and lets the user connect to one or open a workbook file. When the
 * window infrastructure is set, the command bar and editing are turned on, Initialize adds the
 * toolbar buttons and list handlers, and the list is then filled for the first time. Connecting
 * and opening files are passed on to the typed infrastructure. The list box holds the Application
 * and Workbook objects themselves, and its Format handler turns them into display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.Excel;
using Bramelor.Excel.Interop;

namespace Bramelor.Application
{
    public partial class ExcelConnectWindow : ApplicationWindow
    {
        public ExcelConnectWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The window needs an ExcelConnectWindowInfrastructure; with any other type the 'as' cast
        /// yields null and the callers below throw.
        /// </summary>
        private ExcelConnectWindowInfrastructure TypedInfrastructure { get { return this.Infrastructure as ExcelConnectWindowInfrastructure; } }
        
        /// <summary>
        /// Настройка контрола и его элементов.
        /// </summary>
        void Initialize()
        {
            // Описание кнопки "RefreshStripButton".
            (this.ToolStripItems.Cast<ToolStripItem>().Where(x => x.Name == "RefreshStripButton").Single() as CToolStripButton).Target.BalloonText = "Refresh list of excel workbooks.";

            // Создается кнопка "Connect to ..".
            CToolStripButton cButtonConnect = new CToolStripButton();
            cButtonConnect.Target.Text = "Connect to ..";
            cButtonConnect.Target.BalloonText = "Connect to already opened excel workbook (see list).";
            cButtonConnect.Target.Click += (sender2, e2) =>
            {
                this.Connect();
            };
            this.ToolStripItems.Add(cButtonConnect);

            // Создается кнопка "Open file".
            CToolStripButton cButtonOpen = new CToolStripButton();
            cButtonOpen.Target.Text = "Open file";
            cButtonOpen.Target.BalloonText = "Open excel workbook file (*.xls).";
            cButtonOpen.Target.Click += (sender2, e2) =>
            {
                this.Open();
            };
            this.ToolStripItems.Add(cButtonOpen);

            // Добавляется обработчик события отображениия элементов 'listBox1'.
            this.listBox1.Format += new ListControlConvertEventHandler((sender2, e2) =>
            {
                // Only the displayed text is replaced; the item stays the object itself, so
                // SelectedItem still returns the Workbook that Connect needs.
                if (e2.Value is Workbook)
                {
                    Workbook wb = e2.Value as Workbook;
                    if (wb.IsAddin)
                            e2.Value = String.Format("- workbook(addin) '{0}', '{1}'", wb.Name, wb.FullName);
                    else
                            e2.Value = String.Format("- workbook '{0}', '{1}'", wb.Name, wb.FullName);
                }
                else if (e2.Value is Bramelor.Excel.Interop.Application)
                {
                    Bramelor.Excel.Interop.Application app = e2.Value as Bramelor.Excel.Interop.Application;
                    uint procId;
                    // The window handle is turned into a process id so that several Excel
                    // instances with the same Name can be told apart, e.g. "Name:4120".
                    WindowsService.GetWindowThreadProcessId(new IntPtr(app.Hwnd), out procId);
                    e2.Value = String.Format("{0}:{1}", app.Name, procId);
                }
            });

            // Добавляется обработчик двойного клика узла в 'listBox1'.
            this.listBox1.DoubleClick += (sender2, e2) =>
            {
                // Double-clicking an application header row does nothing, because Connect accepts
                // only workbooks.
                this.Connect();
            };

            // Добавляется обработчик события 'CheckedChanged' для 'cCheckBox1'.
            this.cCheckBox1.CheckedChanged += (sender2, e2) =>
            {
                // Toggling the filter rebuilds the list straight away.
                this.RefreshList();
            };
        }

        #region ApplicationWindow implementation

        /// <summary>
        /// Выполняет инициализацию инфраструктуры окна.
        /// </summary>
        /// <param name="infrastructure">Объект инфраструктуры.</param>
        protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            base.InitializeWindowInfrastructure(infrastructure);

            // Устанавливаем видимость ToolStrip.
            this.TypedInfrastructure.CommandBarVisible = true;
            // Устанавливаем возможность изменения настроек и параметров контрола.
            this.TypedInfrastructure.Editing = true;

            // Выполняет инициализацию контрола и его свойств.
            this.Initialize();

            // The list is filled only after Initialize has attached the Format handler, so even
            // the first items are shown as text.
            this.RefreshList();
        }

        /// <summary>
        /// Обновление списка
        /// </summary>
        /// <param name="e"></param>
        protected internal override void OnRefresh(EventArgs e)
        {
            base.OnRefresh(e);
            this.RefreshList();
        }

        #endregion

        /// <summary>
        /// Обновляет список доступных для открытия workbooks.
        /// </summary>
        void RefreshList()
        {
            this.ListRunnings();

            // Blocks until the finalizers waiting to run at this point have finished.
            GC.WaitForPendingFinalizers();
        }

        void Connect()
        {
            // A header row or an empty selection (null) fails the 'is' check, so nothing happens.
            if(this.listBox1.SelectedItem is Workbook)
            {
                this.TypedInfrastructure.Connect(this.listBox1.SelectedItem as Workbook);
            }
        }

        void ShowExcelForm(Workbook wb)
        {
            this.TypedInfrastructure.ShowExcelForm(wb);
        }

        void Open()
        {
            // Диалог выбора файла.
            DialogResult res = this.openFileDialog1.ShowDialog();
            // On Cancel nothing is opened, but the list is still refreshed.
            if (res == DialogResult.OK)
            {
                this.TypedInfrastructure.Open(this.openFileDialog1.FileName);
            }

            // Обновление списка.
            this.RefreshList();
        }
 
        /// <summary>
        /// Получает текущий список запущенных ('running') workbooks и представляет его в списке 'listBox1'.
        /// </summary>
        void ListRunnings()
        {
            // Formatting is switched off while the items are cleared and is switched back on
            // before new items are added, so every added item goes through the Format handler.
            this.listBox1.FormattingEnabled = false;
            this.listBox1.Items.Clear();
            this.listBox1.FormattingEnabled = true;

            // описание фильтра
            IEnumerable<Workbook> focus;
            // When checked, only file monikers ending in ".xls" or ".xlsx" pass, which leaves out
            // new workbooks that have not been saved yet. When unchecked, any file moniker passes
            // unless it ends in ".sln". The test is case-sensitive, so "BOOK.XLS" fails the
            // checked filter.
            if (this.cCheckBox1.Checked)
                focus = Bramelor.Excel.RotUtil.Enum(
                    (MKSYS x, string y) => x == MKSYS.FileMoniker && (y.EndsWith(".xls") || y.EndsWith(".xlsx")),
                    x => x is Workbook
                ).Cast<Workbook>();
            else
                focus = Bramelor.Excel.RotUtil.Enum(
                    (MKSYS x, string y) => x == MKSYS.FileMoniker && !y.EndsWith(".sln"),
                    x => x is Workbook
                ).Cast<Workbook>();

            // фильтр & сортировки
            var query =
                from wb in focus
                orderby wb.Application.Hwnd, wb.Name
                select wb;

            // отображение
            Bramelor.Excel.Interop.Application prevApp = null;
            foreach (Workbook wb in query)
            {
                // A header row is added each time the application changes. For example, sorted
                // workbooks A1 and A2 of application A and B1 of application B give the rows A,
                // A1, A2, B, B1.
                if (prevApp != wb.Application)
                {
                    prevApp = wb.Application;
                    this.listBox1.Items.Add(prevApp);
                }
                this.listBox1.Items.Add(wb);
            }
        }
    }
}
