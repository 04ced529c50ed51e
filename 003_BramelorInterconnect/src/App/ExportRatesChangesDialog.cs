using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Bramelor.UI;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Bramelor.Interconnect.App
{
    /// <summary>
    /// Writes the change list to a file in the form RatesChangesDataSet.LoadRates_ChangesFromFile
    /// reads: the first line names the columns, the fields are separated by the list separator of
    /// WeekDaysTimeTable.RecommendCulture (a .tdf file by tabs) and written in its number and date
    /// forms, an empty field is no value; a .zcsv file is that text deflated.
    /// </summary>
    public class ExportRatesChangesDialog : CustomDialog
    {
        private CLabel cLabel1;
        private Panel panel2;
        private CLinkLabel cLinkLabel1;
        private CButton cButton1;

        private string _fileName;
        private RatesChangesDataSet.RATES_CHANGESDataTable _table;
        private bool _canceled = true;

        public ExportRatesChangesDialog()
        {
            InitializeComponent();
        }

        public void Initialize(string fileName, RatesChangesDataSet.RATES_CHANGESDataTable table)
        {
            _fileName = fileName;
            _table = table;
            cLabel1.Text = string.Format("Export {0} change(s) to {1}", Rows.Length, fileName);
        }

        public bool Canceled
        {
            get { return _canceled; }
        }

        /// <summary>
        /// The changes as the list holds them; those deleted in the window are left out.
        /// </summary>
        private DataRow[] Rows
        {
            get { return _table.Rows.Cast<DataRow>().Where(x => x.RowState != DataRowState.Deleted).ToArray(); }
        }

        public void Export()
        {
            CultureInfo culture = WeekDaysTimeTable.RecommendCulture;
            string extension = Path.GetExtension(_fileName);
            string separator = string.Equals(extension, ".tdf", StringComparison.OrdinalIgnoreCase) ? "\t" : culture.TextInfo.ListSeparator;
            DataColumn[] columns = _table.Columns.Cast<DataColumn>().Where(x => x.Expression.Length == 0).ToArray();

            using (Stream file = File.Create(_fileName))
            using (Stream data = string.Equals(extension, ".zcsv", StringComparison.OrdinalIgnoreCase) ? new DeflaterOutputStream(file) : file)
            using (StreamWriter writer = new StreamWriter(data, Encoding.Default))
            {
                writer.WriteLine(string.Join(separator, columns.Select(x => x.ColumnName).ToArray()));
                foreach (DataRow row in Rows)
                    writer.WriteLine(string.Join(separator, columns.Select(x => Field(row[x], culture, separator)).ToArray()));
            }
        }

        private static string Field(object value, CultureInfo culture, string separator)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            string text = Convert.ToString(value, culture);
            if (text.Contains(separator) || text.Contains("\"") || text.Contains("\n") || text.Contains("\r"))
                text = "\"" + text.Replace("\"", "\"\"") + "\"";
            return text;
        }

        private void cButton1_Click(object sender, EventArgs e)
        {
            try
            {
                Export();
            }
            catch (Exception ex)
            {
                cButton1.ShowBalloon("Export failed", ex.Message, ToolTipIcon.Error, AnchorStyles.Top, cButton1.ClientRectangle, 5000);
                return;
            }
            _canceled = false;
            HideDialog();
        }

        private void cLinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _canceled = true;
            HideDialog();
        }

        private void InitializeComponent()
        {
            this.cLabel1 = new Bramelor.UI.CLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cLinkLabel1 = new Bramelor.UI.CLinkLabel();
            this.cButton1 = new Bramelor.UI.CButton();
            this.panelGeneral.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.cLabel1);
            this.panelGeneral.Controls.Add(this.panel2);
            this.panelGeneral.Size = new System.Drawing.Size(432, 90);
            // 
            // cLabel1
            // 
            this.cLabel1.Font = new System.Drawing.Font("Arial", 9F);
            this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel1.Location = new System.Drawing.Point(12, 10);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(408, 36);
            this.cLabel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cLinkLabel1);
            this.panel2.Controls.Add(this.cButton1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(432, 39);
            this.panel2.TabIndex = 1;
            // 
            // cLinkLabel1
            // 
            this.cLinkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cLinkLabel1.AutoSize = true;
            this.cLinkLabel1.Location = new System.Drawing.Point(256, 14);
            this.cLinkLabel1.Name = "cLinkLabel1";
            this.cLinkLabel1.TabIndex = 1;
            this.cLinkLabel1.TabStop = true;
            this.cLinkLabel1.Text = "Cancel";
            this.cLinkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cLinkLabel1_LinkClicked);
            // 
            // cButton1
            // 
            this.cButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton1.Location = new System.Drawing.Point(320, 8);
            this.cButton1.Name = "cButton1";
            this.cButton1.Size = new System.Drawing.Size(104, 25);
            this.cButton1.TabIndex = 0;
            this.cButton1.Text = "Export";
            this.cButton1.Click += new System.EventHandler(this.cButton1_Click);
            // 
            // ExportRatesChangesDialog
            // 
            this.Name = "ExportRatesChangesDialog";
            this.Size = new System.Drawing.Size(456, 135);
            this.Text = "Export Rate List";
            this.panelGeneral.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
