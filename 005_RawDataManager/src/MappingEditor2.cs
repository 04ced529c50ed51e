/*
 * A user control that lets the user choose, for one mapping direction, which columns of an
 * imported source table supply the dial code and the description, and which three filter values
 * narrow that table. On load it fills every drop-down with the column names of the table named by
 * the first init parameter of the hosting instrument's selected window. RefreshData copies the
 * matching mapping row into the editors, and SaveData writes the editors back, adding the row when
 * none exists. Both find the row by that table name and by the caption, so SetCaption must be
 * called before either. Entering an editor sends a hint to the enclosing dialog.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using RawDataManager;

/// <summary>
/// <list type="bullet">
/// <item>Установка значений колонок, используемых для поиска исходной таблицы</item>
/// </list>
/// </summary>
public sealed class MappingEditor2: UserControl, IBindingHost
{
    /// <summary>Создание экземпляра.</summary>
    public MappingEditor2 ()
    {
        InitializeComponent();
    }



    #region Состояние

       #region Private data
            private Bramelor.UI.CLabel title_Label;
            private Bramelor.UI.CLabel dialCode_Label;
            private Bramelor.UI.CLabel description_Label;
            private Bramelor.UI.CLabel fltr_1_Label;
            private Bramelor.UI.MultiEditorControl fltr_1_FilterCntrl;
            private Bramelor.UI.CLabel fltr_2_Label;
            private Bramelor.UI.MultiEditorControl fltr_2_FilterCntrl;
            private Bramelor.UI.CSeparator bottom_Separator;
            private Bramelor.UI.CLabel fltr_3_Label;
            private Bramelor.UI.MultiEditorControl fltr_3_FilterCntrl;
            private Bramelor.UI.Editors.ComboEdit dialCode_ComboEdit;
            private Bramelor.UI.Editors.ComboEdit description_ComboEdit;
            private Bramelor.UI.CSeparator top_Separator;
            /// <summary>
            /// Direction value that RefreshData and SaveData match against
            /// MappingTableRow.Direction; SaveData also writes it into the row.
            /// </summary>
            private String caption;
            /// <summary>
            /// SaveData copies this binding source's Filter into the row, so SetDataSource must be
            /// called before saving.
            /// </summary>
            private BindingSource dataSource;
            private IContainer components = null;
       #endregion
       #region
            /// <summary>
            /// Walks exactly four Parent levels up and casts the result to ImportMappingDialog, so
            /// the control must sit at that depth inside such a dialog for the hint to reach
            /// SetHintLabel.
            /// </summary>
            private void SelectInstrument(string name)
            {
                var instrument = this.Parent.Parent.Parent.Parent as ImportMappingDialog;
                instrument.SetHintLabel(name);
            }

            /// <summary>
            /// Shared Enter handler for the two combo edits and the three filter controls. It
            /// compares the sender's Name with the same resolved resource strings that
            /// InitializeComponent assigns as Names, and passes the matching hint text on. A name
            /// that matches none leaves the hint unchanged.
            /// </summary>
            private void ComboEdit_Enter (object sender, EventArgs e)
            {
                var combo = sender as Control;
                var name = combo.Name;
                // определение инструкции кликнутого элемента
                if (name == ResourceStrings.ResolveString(-1196775115))
                    SelectInstrument(ImageResources.xd());
                else if (name == ResourceStrings.ResolveString(-1196775145))
                    SelectInstrument(ImageResources.xc());
                else if (name == ResourceStrings.ResolveString(-1196777421))
                    SelectInstrument(ImageResources.wz());
                else if (name == ResourceStrings.ResolveString(-1196780128))
                    SelectInstrument(ImageResources.xa());
                else if (name == ResourceStrings.ResolveString(-1196780134))
                    SelectInstrument(ImageResources.xb());
            }
       #endregion

    #endregion



    /// <summary>
    /// base.OnLoad runs first, then the source table is looked up by name among the importer
    /// container's tables. Each of the five editors gets its own DropDownListBehavior, and
    /// therefore its own dictionary.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);


        // установка данных для ComboEdit параметров
           var instrument = Bramelor.UI.ControlExtension.FindInstrument(this).SelectedWindow.InitParams[0] as String;
           var source     = DataImporter.GetInstance().GetContainer().Tables;
           var table      = source[instrument];

        // для dialCode_ComboEdit
            var BehaviorDC = new Bramelor.UI.Editors.DropDownListBehavior ();
            BehaviorDC.DropButtonImage = ImageResources.vh();
            dialCode_ComboEdit.Behavior = BehaviorDC;
            // Each column name is added as both key and value, so the value the editor holds is
            // the column name itself. For example, columns A and B give the entries {A: A, B: B}
            // in table column order.
            foreach (DataColumn col in table.Columns)
                ((Bramelor.UI.Editors.CDictionary<string, object>)BehaviorDC.SourceDictionary).Add (col.ColumnName, col.ColumnName);

        // для description_ComboEdit
            var BehaviorDS = new Bramelor.UI.Editors.DropDownListBehavior ();
            BehaviorDS.DropButtonImage = ImageResources.vh();
            description_ComboEdit.Behavior = BehaviorDS;
            foreach (DataColumn col in table.Columns)
                ((Bramelor.UI.Editors.CDictionary<string, object>)BehaviorDS.SourceDictionary).Add (col.ColumnName, col.ColumnName);

        // для fltr_1_FilterCntrl
           fltr_1_FilterCntrl.RadioButton1Image = ImageResources.vq();
           fltr_1_FilterCntrl.RadioButton2Image = ImageResources.vg();
            fltr_1_FilterCntrl.Behavior2 = new Bramelor.UI.Editors.DropDownListBehavior ();
            var BehaviorF1 = new Bramelor.UI.Editors.DropDownListBehavior ();
            BehaviorF1.DropButtonImage = ImageResources.vh();
            fltr_1_FilterCntrl.Behavior2 = BehaviorF1;
            foreach (DataColumn col in table.Columns)
                ((Bramelor.UI.Editors.CDictionary<string, object>)BehaviorF1.SourceDictionary).Add (col.ColumnName, col.ColumnName);
            // The filter controls pair a free-text editor (Behavior1) with the column list
            // (Behavior2). Setting UsedFirstBehavior to true starts them in free-text mode until
            // RefreshData decides otherwise.
            fltr_1_FilterCntrl.Behavior1 = new Bramelor.UI.Editors.StringBehavior ();
            fltr_1_FilterCntrl.UsedFirstBehavior = true;

        // для fltr_2_FilterCntrl
           fltr_2_FilterCntrl.RadioButton1Image = ImageResources.vq();
           fltr_2_FilterCntrl.RadioButton2Image = ImageResources.vg();
            fltr_2_FilterCntrl.Behavior2 = new Bramelor.UI.Editors.DropDownListBehavior ();
            var BehaviorF2 = new Bramelor.UI.Editors.DropDownListBehavior ();
            BehaviorF2.DropButtonImage = ImageResources.vh();
            fltr_2_FilterCntrl.Behavior2 = BehaviorF2;
            foreach (DataColumn col in table.Columns)
                ((Bramelor.UI.Editors.CDictionary<string, object>)BehaviorF2.SourceDictionary).Add (col.ColumnName, col.ColumnName);
            fltr_2_FilterCntrl.Behavior1 = new Bramelor.UI.Editors.StringBehavior ();
            fltr_2_FilterCntrl.UsedFirstBehavior = true;

        // для fltr_3_FilterCntrl
           fltr_3_FilterCntrl.RadioButton1Image = ImageResources.vq();
           fltr_3_FilterCntrl.RadioButton2Image = ImageResources.vg();
            fltr_3_FilterCntrl.Behavior2 = new Bramelor.UI.Editors.DropDownListBehavior ();
            var BehaviorF3 = new Bramelor.UI.Editors.DropDownListBehavior ();
            BehaviorF3.DropButtonImage = ImageResources.vh();
            fltr_3_FilterCntrl.Behavior2 = BehaviorF3;
            foreach (DataColumn col in table.Columns)
                ((Bramelor.UI.Editors.CDictionary<string, object>)BehaviorF3.SourceDictionary).Add (col.ColumnName, col.ColumnName);
            fltr_3_FilterCntrl.Behavior1 = new Bramelor.UI.Editors.StringBehavior ();
            fltr_3_FilterCntrl.UsedFirstBehavior = true;
    }



    #region settings

        /// <summary>
        /// Rows in the Deleted or Detached state are skipped before their fields are read, because
        /// a deleted DataRow throws when its current values are accessed. Only the first matching
        /// row is used.
        /// </summary>
        public void RefreshData()
        {
            // получение выбранной в списке таблицы
            var instrument = Bramelor.UI.ControlExtension.FindInstrument(this).SelectedWindow.InitParams[0] as String;
            var actual     = DataImporter.GetInstance().GetContainer().MappingTable;

            var found = actual.Rows.Cast<RawDataContainer.MappingTableRow>().
                               FirstOrDefault(c => c.RowState != DataRowState.Deleted && c.RowState != DataRowState.Detached &&
                                                   c.TableName == instrument && c.Direction == GetCaption());
            // When no row matches, the editors keep whatever values they already hold.
            if (null != found)
            {
                // заполнение полей ввода значениями из строки
                dialCode_ComboEdit.Value    = found.Dial_code == null ? null : found.Dial_code.Trim('\'');
                description_ComboEdit.Value = found.Description == null ? null : found.Description.Trim('\'');

                // A filter value that starts with the resolved prefix string switches the control
                // to its column list, and that value is shown with its quotes trimmed. Any other
                // value goes unchanged into the free-text editor.
                fltr_1_FilterCntrl.UsedFirstBehavior = !found.CSCD_country.StartsWith(ResourceStrings.ResolveString(-1196777310));
                fltr_1_FilterCntrl.ComboEdit.Value   = fltr_1_FilterCntrl.UsedFirstBehavior ? found.CSCD_country
                                                     : found.CSCD_country == null ? null : found.CSCD_country.Trim('\'');
                fltr_2_FilterCntrl.UsedFirstBehavior = !found.CSCD_region.StartsWith(ResourceStrings.ResolveString(-1196777310));
                fltr_2_FilterCntrl.ComboEdit.Value   = fltr_2_FilterCntrl.UsedFirstBehavior ? found.CSCD_region
                                                     : found.CSCD_region == null ? null : found.CSCD_region.Trim('\'');
                fltr_3_FilterCntrl.UsedFirstBehavior = !found.CSCD_type.StartsWith(ResourceStrings.ResolveString(-1196777310));
                fltr_3_FilterCntrl.ComboEdit.Value   = fltr_3_FilterCntrl.UsedFirstBehavior ? found.CSCD_type
                                                     : found.CSCD_type == null ? null : found.CSCD_type.Trim('\'');
            }
            // A filter that is still empty after loading falls back to column-list mode. This
            // applies whether or not a row was found.
            if (null == fltr_1_FilterCntrl.ComboEdit.Value)
                fltr_1_FilterCntrl.UsedFirstBehavior = false;
            if (null == fltr_2_FilterCntrl.ComboEdit.Value)
                fltr_2_FilterCntrl.UsedFirstBehavior = false;
            if (null == fltr_3_FilterCntrl.ComboEdit.Value)
                fltr_3_FilterCntrl.UsedFirstBehavior = false;
        }

        /// <summary>
        /// Uses the same row lookup as RefreshData, so a row that RefreshData showed is the one
        /// that gets updated.
        /// </summary>
        public void SaveData()
        {
            // получение выбранной в списке таблицы
            var instrument = Bramelor.UI.ControlExtension.FindInstrument(this).SelectedWindow.InitParams[0] as String;
            var actual     = DataImporter.GetInstance().GetContainer().MappingTable;
            object value;

            var found = actual.Rows.Cast<RawDataContainer.MappingTableRow>().
                               FirstOrDefault(c => c.RowState != DataRowState.Deleted && c.RowState != DataRowState.Detached &&
                                                   c.TableName == instrument && c.Direction == GetCaption());
            if (null == found)
            {
                // создание новой строки поиска
                found = actual.NewMappingTableRow();
                found.TableName = instrument;

                // An empty caption, or one equal to the resolved reserved string, throws before
                // Rows.Add, so the mapping table never gains a row without a usable direction.
                if (String.IsNullOrEmpty (GetCaption()) || GetCaption() == ResourceStrings.ResolveString(-1196775243))
                    throw new NotSupportedException ();
                actual.Rows.Add (found);
            }

            // запись в строку значений из pоля ввода
            found.Direction   = GetCaption();
            // When TryGetValue fails the field becomes null. Otherwise String.Format turns the
            // value into its text.
            found.Dial_code   = dialCode_ComboEdit.TryGetValue (out value) ? String.Format ("{0}", value) : null;
            found.Description = description_ComboEdit.TryGetValue (out value) ? String.Format ("{0}", value) : null;
            found.Filter      = GetDataSource().Filter;

            // запись в строку найденной таблицы
            found.CSCD_country = fltr_1_FilterCntrl.UsedFirstBehavior ? fltr_1_FilterCntrl.ComboEdit.TryGetValue (out value) ? (String)value : null
                                                                  : fltr_1_FilterCntrl.ComboEdit.TryGetValue (out value) ? String.Format ("{0}", value) : null;
            found.CSCD_region  = fltr_2_FilterCntrl.UsedFirstBehavior ? fltr_2_FilterCntrl.ComboEdit.TryGetValue (out value) ? (String)value : null
                                                                  : fltr_2_FilterCntrl.ComboEdit.TryGetValue (out value) ? String.Format ("{0}", value) : null;
            found.CSCD_type    = fltr_3_FilterCntrl.UsedFirstBehavior ? fltr_3_FilterCntrl.ComboEdit.TryGetValue (out value) ? (String)value : null
                                                                  : fltr_3_FilterCntrl.ComboEdit.TryGetValue (out value) ? String.Format ("{0}", value) : null;
            // AcceptChanges commits the row, so an added or modified row becomes Unchanged and no
            // longer shows up as a pending change in the table.
            found.AcceptChanges();
        }

        public String GetCaption()
        {
            return caption;
        }

        public void SetCaption(String value)
        {
            caption = value;
        }

        public BindingSource GetDataSource()
        {
            return dataSource;
        }

        public void SetDataSource(BindingSource value)
        {
            dataSource = value;
        }
    #endregion



    /// <summary>
    /// The components container is disposed only on an explicit Dispose. InitializeComponent never
    /// assigns it, so here it stays null and only the base disposal runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds all thirteen child controls inside SuspendLayout/ResumeLayout so that positions are
    /// applied in one layout pass. Control Names come from the same resource IDs that
    /// ComboEdit_Enter compares against, so changing one side means changing the other. Editors
    /// anchored left and right stretch with the control's 363-pixel starting width.
    /// </summary>
    private void InitializeComponent()
    {
        this.title_Label = new Bramelor.UI.CLabel();
        this.dialCode_Label = new Bramelor.UI.CLabel();
        this.description_Label = new Bramelor.UI.CLabel();
        this.fltr_1_Label = new Bramelor.UI.CLabel();
        this.fltr_1_FilterCntrl = new Bramelor.UI.MultiEditorControl();
        this.fltr_2_Label = new Bramelor.UI.CLabel();
        this.fltr_2_FilterCntrl = new Bramelor.UI.MultiEditorControl();
        this.bottom_Separator = new Bramelor.UI.CSeparator();
        this.fltr_3_Label = new Bramelor.UI.CLabel();
        this.fltr_3_FilterCntrl = new Bramelor.UI.MultiEditorControl();
        this.dialCode_ComboEdit = new Bramelor.UI.Editors.ComboEdit();
        this.description_ComboEdit = new Bramelor.UI.Editors.ComboEdit();
        this.top_Separator = new Bramelor.UI.CSeparator();
        this.SuspendLayout();
        //
        // title_Label
        //
        this.title_Label.AutoSize = true;
        this.title_Label.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196775264), 12.75F);
        this.title_Label.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
        this.title_Label.Location = new System.Drawing.Point(3, 3);
        this.title_Label.Name = ResourceStrings.ResolveString(-1196774790);
        this.title_Label.Size = new System.Drawing.Size(53, 21);
        this.title_Label.TabIndex = 4;
        this.title_Label.Text = ResourceStrings.ResolveString(-1196780036);
        //
        // dialCode_Label
        //
        this.dialCode_Label.AutoSize = true;
        this.dialCode_Label.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.dialCode_Label.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
        this.dialCode_Label.Location = new System.Drawing.Point(6, 38);
        this.dialCode_Label.Name = ResourceStrings.ResolveString(-1196774909);
        this.dialCode_Label.Size = new System.Drawing.Size(44, 15);
        this.dialCode_Label.TabIndex = 4;
        this.dialCode_Label.Text = ResourceStrings.ResolveString(-1196780036);
        //
        // description_Label
        //
        this.description_Label.AutoSize = true;
        this.description_Label.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.description_Label.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
        this.description_Label.Location = new System.Drawing.Point(6, 77);
        this.description_Label.Name = ResourceStrings.ResolveString(-1196774871);
        this.description_Label.Size = new System.Drawing.Size(108, 15);
        this.description_Label.TabIndex = 4;
        this.description_Label.Text = ResourceStrings.ResolveString(-1196780064);
        //
        // fltr_1_Label
        //
        this.fltr_1_Label.AutoSize = true;
        this.fltr_1_Label.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.fltr_1_Label.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
        this.fltr_1_Label.Location = new System.Drawing.Point(39, 104);
        this.fltr_1_Label.Name = ResourceStrings.ResolveString(-1196774455);
        this.fltr_1_Label.Size = new System.Drawing.Size(49, 15);
        this.fltr_1_Label.TabIndex = 4;
        this.fltr_1_Label.Text = ResourceStrings.ResolveString(-1196780072);
        //
        // fltr_1_FilterCntrl
        //
        this.fltr_1_FilterCntrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.fltr_1_FilterCntrl.Behavior1 = null;
        this.fltr_1_FilterCntrl.Behavior2 = null;
        this.fltr_1_FilterCntrl.Location = new System.Drawing.Point(153, 100);
        this.fltr_1_FilterCntrl.MaximumSize = new System.Drawing.Size(1000, 21);
        this.fltr_1_FilterCntrl.MinimumSize = new System.Drawing.Size(0, 21);
        this.fltr_1_FilterCntrl.Name = ResourceStrings.ResolveString(-1196777421);
        this.fltr_1_FilterCntrl.RadioButton1Image = null;
        this.fltr_1_FilterCntrl.RadioButton2Image = null;
        this.fltr_1_FilterCntrl.Size = new System.Drawing.Size(198, 21);
        this.fltr_1_FilterCntrl.TabIndex = 8;
        this.fltr_1_FilterCntrl.Enter += new System.EventHandler(this.ComboEdit_Enter);
        //
        // fltr_2_Label
        //
        this.fltr_2_Label.AutoSize = true;
        this.fltr_2_Label.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.fltr_2_Label.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
        this.fltr_2_Label.Location = new System.Drawing.Point(39, 131);
        this.fltr_2_Label.Name = ResourceStrings.ResolveString(-1196773623);
        this.fltr_2_Label.Size = new System.Drawing.Size(32, 15);
        this.fltr_2_Label.TabIndex = 4;
        this.fltr_2_Label.Text = ResourceStrings.ResolveString(-1196780082);
        //
        // fltr_2_FilterCntrl
        //
        this.fltr_2_FilterCntrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.fltr_2_FilterCntrl.Behavior1 = null;
        this.fltr_2_FilterCntrl.Behavior2 = null;
        this.fltr_2_FilterCntrl.Location = new System.Drawing.Point(153, 127);
        this.fltr_2_FilterCntrl.MaximumSize = new System.Drawing.Size(1000, 21);
        this.fltr_2_FilterCntrl.MinimumSize = new System.Drawing.Size(0, 21);
        this.fltr_2_FilterCntrl.Name = ResourceStrings.ResolveString(-1196780128);
        this.fltr_2_FilterCntrl.RadioButton1Image = null;
        this.fltr_2_FilterCntrl.RadioButton2Image = null;
        this.fltr_2_FilterCntrl.Size = new System.Drawing.Size(198, 21);
        this.fltr_2_FilterCntrl.TabIndex = 9;
        this.fltr_2_FilterCntrl.Enter += new System.EventHandler(this.ComboEdit_Enter);
        //
        // bottom_Separator
        //
        this.bottom_Separator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.bottom_Separator.Location = new System.Drawing.Point(0, 62);
        this.bottom_Separator.Name = ResourceStrings.ResolveString(-1196774748);
        this.bottom_Separator.Size = new System.Drawing.Size(363, 3);
        this.bottom_Separator.TabIndex = 7;
        this.bottom_Separator.Text = ResourceStrings.ResolveString(-1196774748);
        //
        // fltr_3_Label
        //
        this.fltr_3_Label.AutoSize = true;
        this.fltr_3_Label.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.fltr_3_Label.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
        this.fltr_3_Label.Location = new System.Drawing.Point(39, 158);
        this.fltr_3_Label.Name = ResourceStrings.ResolveString(-1196773609);
        this.fltr_3_Label.Size = new System.Drawing.Size(33, 15);
        this.fltr_3_Label.TabIndex = 4;
        this.fltr_3_Label.Text = ResourceStrings.ResolveString(-1196780493);
        //
        // fltr_3_FilterCntrl
        //
        this.fltr_3_FilterCntrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.fltr_3_FilterCntrl.Behavior1 = null;
        this.fltr_3_FilterCntrl.Behavior2 = null;
        this.fltr_3_FilterCntrl.Location = new System.Drawing.Point(153, 154);
        this.fltr_3_FilterCntrl.MaximumSize = new System.Drawing.Size(1000, 21);
        this.fltr_3_FilterCntrl.MinimumSize = new System.Drawing.Size(0, 21);
        this.fltr_3_FilterCntrl.Name = ResourceStrings.ResolveString(-1196780134);
        this.fltr_3_FilterCntrl.RadioButton1Image = null;
        this.fltr_3_FilterCntrl.RadioButton2Image = null;
        this.fltr_3_FilterCntrl.Size = new System.Drawing.Size(198, 21);
        this.fltr_3_FilterCntrl.TabIndex = 10;
        this.fltr_3_FilterCntrl.Enter += new System.EventHandler(this.ComboEdit_Enter);
        //
        // dialCode_ComboEdit
        //
        this.dialCode_ComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.dialCode_ComboEdit.BackColor = System.Drawing.SystemColors.Window;
        this.dialCode_ComboEdit.Location = new System.Drawing.Point(154, 36);
        this.dialCode_ComboEdit.Name = ResourceStrings.ResolveString(-1196775115);
        this.dialCode_ComboEdit.Size = new System.Drawing.Size(197, 19);
        this.dialCode_ComboEdit.TabIndex = 6;
        this.dialCode_ComboEdit.Enter += new System.EventHandler(this.ComboEdit_Enter);
        //
        // description_ComboEdit
        //
        this.description_ComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.description_ComboEdit.BackColor = System.Drawing.SystemColors.Window;
        this.description_ComboEdit.Location = new System.Drawing.Point(154, 75);
        this.description_ComboEdit.Name = ResourceStrings.ResolveString(-1196775145);
        this.description_ComboEdit.Size = new System.Drawing.Size(197, 19);
        this.description_ComboEdit.TabIndex = 7;
        this.description_ComboEdit.Enter += new System.EventHandler(this.ComboEdit_Enter);
        //
        // top_Separator
        //
        this.top_Separator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.top_Separator.Location = new System.Drawing.Point(0, 27);
        this.top_Separator.Name = ResourceStrings.ResolveString(-1196773416);
        this.top_Separator.Size = new System.Drawing.Size(363, 3);
        this.top_Separator.TabIndex = 11;
        this.top_Separator.Text = ResourceStrings.ResolveString(-1196773416);
        //
        // MappingEditor2
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.top_Separator);
        this.Controls.Add(this.description_ComboEdit);
        this.Controls.Add(this.dialCode_ComboEdit);
        this.Controls.Add(this.bottom_Separator);
        this.Controls.Add(this.fltr_3_FilterCntrl);
        this.Controls.Add(this.fltr_2_FilterCntrl);
        this.Controls.Add(this.fltr_3_Label);
        this.Controls.Add(this.fltr_1_FilterCntrl);
        this.Controls.Add(this.fltr_2_Label);
        this.Controls.Add(this.fltr_1_Label);
        this.Controls.Add(this.description_Label);
        this.Controls.Add(this.dialCode_Label);
        this.Controls.Add(this.title_Label);
        this.Name = ResourceStrings.ResolveString(-1196780508);
        this.Size = new System.Drawing.Size(363, 188);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
