/*
 * Edits how start and end dates are mapped for one source table and one direction, where each
 * pairing is stored as a row of the importer's MappingTable. OnLoad looks up the source table
 * named by InitParams[0] of the selected window, fills both column drop-downs with its column
 * names, and gives every date editor one shared behavior. RefreshData copies the matching row into
 * the controls, and SaveData finds or creates that row and writes the controls back. Both methods
 * pick the row by table name and by the caption, so SetCaption must run before either is called.
 * Entering an editor sends a hint text to the enclosing ImportMappingDialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RawDataManager;
using Bramelor.UI;
using Bramelor.UI.Editors;

/// <summary>
/// Описывает элемент управления, используемый для редактирования дат сопоставления.
/// </summary>
public sealed class MappingEditor3 : UserControl, IBindingHost {
	#region Fields

	CLabel laSrcTableName;
	CRadioButton chKStartDate;
	CRadioButton chKEndDate;
	TableLayoutPanel tableLayoutPanel1;
	Panel panel1;
	CLabel laKStartDateSame;
	CRadioButton chKStartDateChangesMarkers;
	MultiEditorControl meKStartDate;
	Panel panel2;
	CRadioButton chKEndDateChangesMarkers;
	MultiEditorControl meKEndDate;
	ComboEdit KStartDateClose;
	CLabel laKStartDateClose;
	ComboEdit KStartDateNew;
	CLabel laKStartDateNew;
	ComboEdit KStartDateDecrease;
	CLabel laKStartDateDecrease;
	ComboEdit KStartDateIncrease;
	CLabel laKStartDateIncrease;
	ComboEdit KStartDateSame;
	ComboEdit KEndDateNew;
	CLabel laKEndDateNew;
	ComboEdit KEndDateSame;
	ComboEdit KEndDateDecrease;
	CLabel laKEndDateSame;
	CLabel laKEndDateDecrease;
	CLabel laKEndDateIncrease;
	ComboEdit KEndDateIncrease;
	CSeparator cSeparator1;
	/// <summary>
	/// SetDataSource stores it and GetDataSource returns it; no other member of this class reads
	/// it.
	/// </summary>
	BindingSource bindingSource;
	IContainer components = null;

	#endregion

	#region Ctor & Init

	public MappingEditor3() {
		InitializeComponent();
	}

	#endregion

	#region Methods

	#region Helper methods

	/// <summary>
	/// Climbs exactly four Parent levels and casts the result to ImportMappingDialog. If the
	/// control sits at another depth or in another dialog, content is null and the call below
	/// throws NullReferenceException.
	/// </summary>
	private void SetSrcTableName( string name ) {
		var content = ( ( ( Parent.Parent ).Parent ).Parent as ImportMappingDialog );
		content.SetHintLabel( name );
	}

	#endregion

	#region Event handlers

	/// <summary>
	/// Обработчик события Enter для источника.
	/// </summary>
	/// <param name="sender">Источник события.</param>
	/// <param name="e">События параметров <see cref="EventArgs"/>.</param>
	private void ActiveControl_Enter( object sender, EventArgs e ) {
		// Dispatches on the designer Name string, so renaming a control in the designer silently
		// drops its hint. Enter is wired to eleven controls, and each of them has a case here.
		var control = sender as Control;
		switch( control.Name ) {
			case "meKStartDate": SetSrcTableName( ImageResources.SofStartDate() ); break;
			case "KStartDateSame": SetSrcTableName( ImageResources.SofStartDateSame() ); break;
			case "KStartDateIncrease": SetSrcTableName( ImageResources.SofStartDateIncrease() ); break;
			case "KStartDateDecrease": SetSrcTableName( ImageResources.SofStartDateDecrease() ); break;
			case "KStartDateNew": SetSrcTableName( ImageResources.SofStartDateNew() ); break;
			case "KStartDateClose": SetSrcTableName( ImageResources.SofStartDateClose() ); break;
			case "meKEndDate": SetSrcTableName( ImageResources.SofEndDate() ); break;
			case "KEndDateSame": SetSrcTableName( ImageResources.SofEndDateSame() ); break;
			case "KEndDateIncrease": SetSrcTableName( ImageResources.SofEndDateIncrease() ); break;
			case "KEndDateDecrease": SetSrcTableName( ImageResources.SofEndDateDecrease() ); break;
			case "KEndDateNew": SetSrcTableName( ImageResources.SofEndDateNew() ); break;
		}
	}

	#endregion

	/// <summary>
	/// Processes load the Form.
	/// </summary>
	/// <param name="e">Event parameters <see cref="EventArgs"/>.</param>
	protected override void OnLoad( EventArgs e ) {
		base.OnLoad( e );

		#region Handle events

		// InitParams[0] holds the source table name, and it is used as the key into the importer
		// container's Tables collection.
		var srcTableName = this.FindInstrument().SelectedWindow.InitParams[ 0 ] as string;
		var tables = DataImporter.GetInstance().GetContainer().Tables;
		var scrTable = tables[ srcTableName ];

		// The handlers are attached before Checked is set, so the change made here reaches them
		// and sets the initial enabled state. The two buttons sit in different panels, so both can
		// be checked at once.
		this.chKStartDate.CheckedChanged += ChKStartDate_CheckedChanged;
		this.chKStartDate.Checked = true;
		this.chKEndDate.CheckedChanged += ChKEndDate_CheckedChanged;
		this.chKEndDate.Checked = true;

		// MultiEditorControl - Дата начала
		this.meKStartDate.RadioButton1Image = ImageResources.pct1();
		this.meKStartDate.RadioButton2Image = ImageResources.pct2();
		this.meKStartDate.Behavior2 = new DropDownListBehavior();
		// The second behavior offers every column of the source table, with each name used as both
		// key and value. DataTable column names are unique, so Add meets no duplicate keys.
		var dropDownBehavior = new DropDownListBehavior {
			DropButtonImage = ImageResources.pic3()
		};
		this.meKStartDate.Behavior2 = dropDownBehavior;
		foreach( DataColumn column in scrTable.Columns ) {
			dropDownBehavior.SourceDictionary.Add( column.ColumnName, column.ColumnName );
		}
		// This single instance is shared by both multi-editors and by all nine combo editors.
		var behavior1 = BehaviorBase.GetDefaultBehavior( ComboEditBehaviorStyle.ClickableDropDown );
		this.meKStartDate.Behavior1 = behavior1;
		// Starts in the first behavior; RefreshData may switch this per row.
		this.meKStartDate.UsedFirstBehavior = true;

		// MultiEditorControl - Дата окончания
		this.meKEndDate.RadioButton1Image = ImageResources.pct1();
		this.meKEndDate.RadioButton2Image = ImageResources.pct2();
		this.meKEndDate.Behavior2 = new DropDownListBehavior();
		// A fresh instance, so the end-date drop-down has its own dictionary, separate from the
		// start-date one.
		dropDownBehavior = new DropDownListBehavior {
			DropButtonImage = ImageResources.pic3()
		};
		this.meKEndDate.Behavior2 = dropDownBehavior;
		foreach( DataColumn column in scrTable.Columns ) {
			dropDownBehavior.SourceDictionary.Add( column.ColumnName, column.ColumnName );
		}
		this.meKEndDate.Behavior1 = behavior1;
		this.meKEndDate.UsedFirstBehavior = true;

		// Остальные элементы
		this.KStartDateSame.Behavior = behavior1;
		this.KStartDateDecrease.Behavior = behavior1;
		this.KStartDateIncrease.Behavior = behavior1;
		this.KStartDateNew.Behavior = behavior1;
		this.KStartDateClose.Behavior = behavior1;
		this.KEndDateSame.Behavior = behavior1;
		this.KEndDateIncrease.Behavior = behavior1;
		this.KEndDateDecrease.Behavior = behavior1;
		this.KEndDateNew.Behavior = behavior1;

		#endregion
	}

	/// <summary>
	/// Событие, срабатывающее при переключении источника даты начала.
	/// </summary>
	/// <param name="sender">Источник события.</param>
	/// <param name="e">События параметров <see cref="EventArgs"/>.</param>
	private void ChKStartDate_CheckedChanged( object sender, EventArgs e ) {
		// Checked enables the multi-editor and disables the five start-date combo editors;
		// unchecked does the reverse.
		var rb = ( sender as CRadioButton );
		var enable = rb.Checked;
		this.meKStartDate.Enabled = enable;
		this.KStartDateSame.Enabled = !enable;
		this.KStartDateDecrease.Enabled = !enable;
		this.KStartDateIncrease.Enabled = !enable;
		this.KStartDateNew.Enabled = !enable;
		this.KStartDateClose.Enabled = !enable;
	}

	/// <summary>
	/// Событие, срабатывающее при переключении источника даты окончания.
	/// </summary>
	/// <param name="sender">Источник события.</param>
	/// <param name="e">События параметров <see cref="EventArgs"/>.</param>
	private void ChKEndDate_CheckedChanged( object sender, EventArgs e ) {
		// Same toggle as the start-date side, but over four editors, because this side has no
		// Close editor.
		var rb = ( sender as CRadioButton );
		var enable = rb.Checked;
		this.meKEndDate.Enabled = enable;
		this.KEndDateSame.Enabled = !enable;
		this.KEndDateIncrease.Enabled = !enable;
		this.KEndDateDecrease.Enabled = !enable;
		this.KEndDateNew.Enabled = !enable;
	}

	public BindingSource GetDataSource() {
		return this.bindingSource;
	}

	public void SetDataSource( BindingSource value ) {
		this.bindingSource = value;
	}

	#region Fields for interface IBindingHost

	/// <summary>
	/// Matched against MappingTableRow.Direction to choose which row RefreshData and SaveData use.
	/// </summary>
	private string caption;

	#endregion

	#region Properties of interface IBindingHost

	public string GetCaption() {
		return this.caption;
	}

	public void SetCaption( string value ) {
		this.caption = value;
	}

	#endregion

	#region Interface IBindingHost

	#region Methods of interface IBindingHost

	/// <summary>
	/// Takes the first row that is neither Deleted nor Detached and matches both the table name and
	/// the caption. When no row matches, the controls keep whatever values they held before.
	/// </summary>
	public void RefreshData() {
		var instrument = this.FindInstrument().SelectedWindow.InitParams[ 0 ] as string;

		var table = DataImporter.GetInstance().GetContainer().MappingTable;
		var row = ( from item in table.Rows.Cast<RawDataContainer.MappingTableRow>()
					where ( item.RowState != DataRowState.Deleted ) &&
						  ( item.RowState != DataRowState.Detached ) &&
						  ( item.TableName == instrument &&
							item.Direction == this.GetCaption() )
					select item ).FirstOrDefault();
		if( row != null ) {
			// Редактирование существующей записи
			// Отображение существующих данных в элементах управления
			this.chKStartDateChangesMarkers.Checked = row.Start_date_changes_markers;
			this.chKEndDateChangesMarkers.Checked = row.End_date_changes_markers;
			// A string in Start_date marks a column reference written by SaveData inside single
			// quotes. Trim strips them, so "'Date'" is shown as "Date" in the column drop-down.
			this.meKStartDate.UsedFirstBehavior = !( row.Start_date is string );
			this.meKStartDate.ComboEdit.Value = ( this.meKStartDate.UsedFirstBehavior ? row.Start_date : ( row.Start_date as string )?.Trim( '\'' ) );
			this.meKEndDate.UsedFirstBehavior = !( row.End_date is string );
			this.meKEndDate.ComboEdit.Value = ( this.meKEndDate.UsedFirstBehavior ? row.End_date : ( row.End_date as string )?.Trim( '\'' ) );
			// Typed row properties throw on DBNull, so the raw indexer is tested first and an
			// empty field becomes a null editor value.
			if( row[ "Start_date_same" ] is DBNull ) {
				this.KStartDateSame.Value = null;
			} else {
				this.KStartDateSame.Value = row.Start_date_same;
			}
			if( row[ "Start_date_increase" ] is DBNull ) {
				this.KStartDateIncrease.Value = null;
			} else {
				this.KStartDateIncrease.Value = row.Start_date_increase;
			}
			if( row[ "Start_date_decrease" ] is DBNull ) {
				this.KStartDateDecrease.Value = null;
			} else {
				this.KStartDateDecrease.Value = row.Start_date_decrease;
			}
			if( row[ "Start_date_new" ] is DBNull ) {
				this.KStartDateNew.Value = null;
			} else {
				this.KStartDateNew.Value = row.Start_date_new;
			}
			if( row[ "Start_date_close" ] is DBNull ) {
				this.KStartDateClose.Value = null;
			} else {
				this.KStartDateClose.Value = row.Start_date_close;
			}
			if( row[ "End_date_same" ] is DBNull ) {
				this.KEndDateSame.Value = null;
			} else {
				this.KEndDateSame.Value = row.End_date_same;
			}
			if( row[ "End_date_increase" ] is DBNull ) {
				this.KEndDateIncrease.Value = null;
			} else {
				this.KEndDateIncrease.Value = row.End_date_increase;
			}
			if( row[ "End_date_decrease" ] is DBNull ) {
				this.KEndDateDecrease.Value = null;
			} else {
				this.KEndDateDecrease.Value = row.End_date_decrease;
			}
			if( row[ "End_date_new" ] is DBNull ) {
				this.KEndDateNew.Value = null;
			} else {
				this.KEndDateNew.Value = row.End_date_new;
			}
		}
		// An editor with no value falls back to the second behavior, the column drop-down.
		if( this.meKStartDate.ComboEdit.Value == null ) {
			this.meKStartDate.UsedFirstBehavior = false;
		}
		if( this.meKEndDate.ComboEdit.Value == null ) {
			this.meKEndDate.UsedFirstBehavior = false;
		}
		this.meKStartDate.Focus();
	}

	/// <summary>
	/// Writes into the in-memory MappingTable only; nothing here accepts the changes or persists
	/// them.
	/// </summary>
	public void SaveData() {
		var instrument = this.FindInstrument().SelectedWindow.InitParams[ 0 ] as string;

		var table = DataImporter.GetInstance().GetContainer().MappingTable;
		var row = ( from item in table.Rows.Cast<RawDataContainer.MappingTableRow>()
					where ( item.RowState != DataRowState.Deleted ) &&
						  ( item.RowState != DataRowState.Detached ) &&
						  ( item.TableName == instrument &&
							item.Direction == this.GetCaption() )
					select item ).FirstOrDefault();

		// Комбинированный блок
		object value;

		// A new row stays detached until Rows.Add. The caption check throws NotSupportedException
		// for an empty caption or "None" before the add, so a rejected call leaves no row in the
		// table.
		if( row == null ) {
			// Создание новой записи
			row = table.NewMappingTableRow();
			row.TableName = instrument;
			if( string.IsNullOrEmpty( this.GetCaption() ) || this.GetCaption() == "None" ) {
				throw new NotSupportedException();
			}
			table.Rows.Add( row );
		}

		// Проставление значений
		row.Direction = this.GetCaption();
		row.Start_date_changes_markers = this.chKStartDateChangesMarkers.Checked;
		row.End_date_changes_markers = this.chKEndDateChangesMarkers.Checked;
		// In the first behavior the editor value is stored as is. In the second it is wrapped in
		// quotes, so column "Date" becomes "'Date'", which RefreshData recognises through its
		// string test. An empty editor stores null.
		row.Start_date = ( this.meKStartDate.UsedFirstBehavior ? ( this.meKStartDate.ComboEdit.TryGetValue( out value )
				? value : null ) : ( this.meKStartDate.ComboEdit.TryGetValue( out value ) && value != null ? string.Format( "'{0}'", value ) : null ) );
		row.End_date = ( this.meKEndDate.UsedFirstBehavior ? ( this.meKEndDate.ComboEdit.TryGetValue( out value )
				? value : null ) : ( this.meKEndDate.ComboEdit.TryGetValue( out value ) && value != null ? string.Format( "'{0}'", value ) : null ) );

		// КомбоРедакторы
		if( this.KStartDateSame.TryGetValue( out value ) && value != null ) {
			row.Start_date_same = ( DateTime ) value;
		} else {
			row[ "Start_date_same" ] = DBNull.Value;
		}
		if( this.KStartDateIncrease.TryGetValue( out value ) && value != null ) {
			row.Start_date_increase = ( DateTime ) value;
		} else {
			row[ "Start_date_increase" ] = DBNull.Value;
		}
		if( this.KStartDateDecrease.TryGetValue( out value ) && value != null ) {
			row.Start_date_decrease = ( DateTime ) value;
		} else {
			row[ "Start_date_decrease" ] = DBNull.Value;
		}
		if( this.KStartDateNew.TryGetValue( out value ) && value != null ) {
			row.Start_date_new = ( DateTime ) value;
		} else {
			row[ "Start_date_new" ] = DBNull.Value;
		}
		if( this.KStartDateClose.TryGetValue( out value ) && value != null ) {
			row.Start_date_close = ( DateTime ) value;
		} else {
			row[ "Start_date_close" ] = DBNull.Value;
		}
		if( this.KEndDateSame.TryGetValue( out value ) && value != null ) {
			row.End_date_same = ( DateTime ) value;
		} else {
			row[ "End_date_same" ] = DBNull.Value;
		}
		if( this.KEndDateIncrease.TryGetValue( out value ) && value != null ) {
			row.End_date_increase = ( DateTime ) value;
		} else {
			row[ "End_date_increase" ] = DBNull.Value;
		}
		if( this.KEndDateDecrease.TryGetValue( out value ) && value != null ) {
			row.End_date_decrease = ( DateTime ) value;
		} else {
			row[ "End_date_decrease" ] = DBNull.Value;
		}
		if( this.KEndDateNew.TryGetValue( out value ) && value != null ) {
			row.End_date_new = ( DateTime ) value;
		} else {
			row[ "End_date_new" ] = DBNull.Value;
		}
	}

	#endregion

	#endregion

	/// <summary>
	/// Disposes the designer container when it exists, then lets the base class release the child
	/// controls.
	/// </summary>
	protected override void Dispose( bool disposing ) {
		if( disposing && ( components != null ) ) {
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#endregion

	#region Windows Form Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		this.laSrcTableName = new CLabel();
		this.chKStartDate = new CRadioButton();
		this.chKEndDate = new CRadioButton();
		this.tableLayoutPanel1 = new TableLayoutPanel();
		this.panel1 = new Panel();
		this.KStartDateClose = new ComboEdit();
		this.laKStartDateClose = new CLabel();
		this.KStartDateNew = new ComboEdit();
		this.laKStartDateNew = new CLabel();
		this.KStartDateDecrease = new ComboEdit();
		this.laKStartDateDecrease = new CLabel();
		this.KStartDateIncrease = new ComboEdit();
		this.laKStartDateIncrease = new CLabel();
		this.KStartDateSame = new ComboEdit();
		this.laKStartDateSame = new CLabel();
		this.chKStartDateChangesMarkers = new CRadioButton();
		this.meKStartDate = new MultiEditorControl();
		this.panel2 = new Panel();
		this.chKEndDateChangesMarkers = new CRadioButton();
		this.meKEndDate = new MultiEditorControl();
		this.KEndDateNew = new ComboEdit();
		this.laKEndDateNew = new CLabel();
		this.KEndDateSame = new ComboEdit();
		this.KEndDateDecrease = new ComboEdit();
		this.laKEndDateSame = new CLabel();
		this.laKEndDateDecrease = new CLabel();
		this.laKEndDateIncrease = new CLabel();
		this.KEndDateIncrease = new ComboEdit();
		this.cSeparator1 = new CSeparator();
		this.tableLayoutPanel1.SuspendLayout();
		this.panel1.SuspendLayout();
		this.panel2.SuspendLayout();
		this.SuspendLayout();
		// 
		// laSrcTableName
		// 
		this.laSrcTableName.AutoSize = true;
		this.laSrcTableName.Font = new Font( "Microsoft Sans Serif", 12.75F );
		this.laSrcTableName.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 40 ) ) ) ), ( ( int )( ( ( byte )( 40 ) ) ) ), ( ( int )( ( ( byte )( 40 ) ) ) ) );
		this.laSrcTableName.Location = new System.Drawing.Point( 3, 3 );
		this.laSrcTableName.Name = "laSrcTableName";
		this.laSrcTableName.Size = new System.Drawing.Size( 111, 21 );
		this.laSrcTableName.TabIndex = 5;
		this.laSrcTableName.Text = "Источник";
		// 
		// chKStartDate
		// 
		this.chKStartDate.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ( ( byte )( 204 ) ) );
		this.chKStartDate.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ) );
		this.chKStartDate.Location = new System.Drawing.Point( 0, 0 );
		this.chKStartDate.Name = "chInch";
		this.chKStartDate.Size = new System.Drawing.Size( 133, 24 );
		this.chKStartDate.TabIndex = 6;
		this.chKStartDate.TabStop = true;
		this.chKStartDate.Text = "Направление";
		this.chKStartDate.UseVisualStyleBackColor = true;
		// 
		// chKEndDate
		// 
		this.chKEndDate.AutoSize = true;
		this.chKEndDate.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ( ( byte )( 204 ) ) );
		this.chKEndDate.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ) );
		this.chKEndDate.Location = new System.Drawing.Point( 0, 0 );
		this.chKEndDate.Name = "chMetric";
		this.chKEndDate.Size = new System.Drawing.Size( 74, 19 );
		this.chKEndDate.TabIndex = 7;
		this.chKEndDate.TabStop = true;
		this.chKEndDate.Text = "Маркер";
		this.chKEndDate.UseVisualStyleBackColor = true;
		// 
		// tableLayoutPanel1
		// 
		this.tableLayoutPanel1.Anchor = ( ( AnchorStyles )( ( ( ( AnchorStyles.Top | AnchorStyles.Bottom )
					| AnchorStyles.Left )
					| AnchorStyles.Right ) ) );
		this.tableLayoutPanel1.ColumnCount = 2;
		this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
		this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
		this.tableLayoutPanel1.Controls.Add( this.panel1, 0, 0 );
		this.tableLayoutPanel1.Controls.Add( this.panel2, 1, 0 );
		this.tableLayoutPanel1.Location = new System.Drawing.Point( 0, 36 );
		this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		this.tableLayoutPanel1.RowCount = 1;
		this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Percent, 50F ) );
		this.tableLayoutPanel1.Size = new System.Drawing.Size( 466, 228 );
		this.tableLayoutPanel1.TabIndex = 8;
		// 
		// panel1
		// 
		this.panel1.Controls.Add( this.KStartDateClose );
		this.panel1.Controls.Add( this.laKStartDateClose );
		this.panel1.Controls.Add( this.KStartDateNew );
		this.panel1.Controls.Add( this.laKStartDateNew );
		this.panel1.Controls.Add( this.KStartDateDecrease );
		this.panel1.Controls.Add( this.laKStartDateDecrease );
		this.panel1.Controls.Add( this.KStartDateIncrease );
		this.panel1.Controls.Add( this.laKStartDateIncrease );
		this.panel1.Controls.Add( this.KStartDateSame );
		this.panel1.Controls.Add( this.laKStartDateSame );
		this.panel1.Controls.Add( this.chKStartDateChangesMarkers );
		this.panel1.Controls.Add( this.meKStartDate );
		this.panel1.Controls.Add( this.chKStartDate );
		this.panel1.Dock = DockStyle.Fill;
		this.panel1.Location = new System.Drawing.Point( 3, 3 );
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size( 227, 222 );
		this.panel1.TabIndex = 0;
		// 
		// KStartDateClose
		// 
		this.KStartDateClose.Anchor = ( ( AnchorStyles )( ( ( AnchorStyles.Top | AnchorStyles.Left )
					| AnchorStyles.Right ) ) );
		this.KStartDateClose.BackColor = SystemColors.Window;
		this.KStartDateClose.Location = new System.Drawing.Point( 84, 187 );
		this.KStartDateClose.Name = "KStartDateClose";
		this.KStartDateClose.Size = new System.Drawing.Size( 127, 19 );
		this.KStartDateClose.TabIndex = 10;
		this.KStartDateClose.Enter += ActiveControl_Enter;
		// 
		// laKStartDateClose
		// 
		this.laKStartDateClose.AutoSize = true;
		this.laKStartDateClose.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ( ( byte )( 204 ) ) );
		this.laKStartDateClose.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ) );
		this.laKStartDateClose.Location = new System.Drawing.Point( 17, 189 );
		this.laKStartDateClose.Name = "laKStartDateClose";
		this.laKStartDateClose.Size = new System.Drawing.Size( 40, 15 );
		this.laKStartDateClose.TabIndex = 9;
		this.laKStartDateClose.Text = "Закрыто";
		// 
		// KStartDateNew
		// 
		this.KStartDateNew.Anchor = ( ( AnchorStyles )( ( ( AnchorStyles.Top | AnchorStyles.Left )
					| AnchorStyles.Right ) ) );
		this.KStartDateNew.BackColor = SystemColors.Window;
		this.KStartDateNew.Location = new System.Drawing.Point( 84, 162 );
		this.KStartDateNew.Name = "KStartDateNew";
		this.KStartDateNew.Size = new System.Drawing.Size( 127, 19 );
		this.KStartDateNew.TabIndex = 10;
		this.KStartDateNew.Enter += ActiveControl_Enter;
		// 
		// laKStartDateNew
		// 
		this.laKStartDateNew.AutoSize = true;
		this.laKStartDateNew.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ( ( byte )( 204 ) ) );
		this.laKStartDateNew.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ) );
		this.laKStartDateNew.Location = new System.Drawing.Point( 17, 164 );
		this.laKStartDateNew.Name = "laKStartDateNew";
		this.laKStartDateNew.Size = new System.Drawing.Size( 32, 15 );
		this.laKStartDateNew.TabIndex = 9;
		this.laKStartDateNew.Text = "Пусто";
		// 
		// KStartDateDecrease
		// 
		this.KStartDateDecrease.Anchor = ( ( AnchorStyles )( ( ( AnchorStyles.Top | AnchorStyles.Left )
					| AnchorStyles.Right ) ) );
		this.KStartDateDecrease.BackColor = SystemColors.Window;
		this.KStartDateDecrease.Location = new System.Drawing.Point( 84, 137 );
		this.KStartDateDecrease.Name = "KStartDateDecrease";
		this.KStartDateDecrease.Size = new System.Drawing.Size( 127, 19 );
		this.KStartDateDecrease.TabIndex = 10;
		this.KStartDateDecrease.Enter += ActiveControl_Enter;
		// 
		// laKStartDateDecrease
		// 
		this.laKStartDateDecrease.AutoSize = true;
		this.laKStartDateDecrease.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ( ( byte )( 204 ) ) );
		this.laKStartDateDecrease.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ) );
		this.laKStartDateDecrease.Location = new System.Drawing.Point( 17, 139 );
		this.laKStartDateDecrease.Name = "laKStartDateDecrease";
		this.laKStartDateDecrease.Size = new System.Drawing.Size( 61, 15 );
		this.laKStartDateDecrease.TabIndex = 9;
		this.laKStartDateDecrease.Text = "Неизменен";
		// 
		// KStartDateIncrease
		// 
		this.KStartDateIncrease.Anchor = ( ( AnchorStyles )( ( ( AnchorStyles.Top | AnchorStyles.Left )
					| AnchorStyles.Right ) ) );
		this.KStartDateIncrease.BackColor = SystemColors.Window;
		this.KStartDateIncrease.Location = new System.Drawing.Point( 84, 112 );
		this.KStartDateIncrease.Name = "KStartDateIncrease";
		this.KStartDateIncrease.Size = new System.Drawing.Size( 127, 19 );
		this.KStartDateIncrease.TabIndex = 10;
		this.KStartDateIncrease.Enter += ActiveControl_Enter;
		// 
		// laKStartDateIncrease
		// 
		this.laKStartDateIncrease.AutoSize = true;
		this.laKStartDateIncrease.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ( ( byte )( 204 ) ) );
		this.laKStartDateIncrease.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ) );
		this.laKStartDateIncrease.Location = new System.Drawing.Point( 17, 114 );
		this.laKStartDateIncrease.Name = "laKStartDateIncrease";
		this.laKStartDateIncrease.Size = new System.Drawing.Size( 55, 15 );
		this.laKStartDateIncrease.TabIndex = 9;
		this.laKStartDateIncrease.Text = "Убыл (-)";
		// 
		// KStartDateSame
		// 
		this.KStartDateSame.Anchor = ( ( AnchorStyles )( ( ( AnchorStyles.Top | AnchorStyles.Left )
					| AnchorStyles.Right ) ) );
		this.KStartDateSame.BackColor = SystemColors.Window;
		this.KStartDateSame.Location = new System.Drawing.Point( 84, 87 );
		this.KStartDateSame.Name = "KStartDateSame";
		this.KStartDateSame.Size = new System.Drawing.Size( 127, 19 );
		this.KStartDateSame.TabIndex = 10;
		this.KStartDateSame.Enter += ActiveControl_Enter;
		// 
		// laKStartDateSame
		// 
		this.laKStartDateSame.AutoSize = true;
		this.laKStartDateSame.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ( ( byte )( 204 ) ) );
		this.laKStartDateSame.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ) );
		this.laKStartDateSame.Location = new System.Drawing.Point( 17, 89 );
		this.laKStartDateSame.Name = "laKStartDateSame";
		this.laKStartDateSame.Size = new System.Drawing.Size( 40, 15 );
		this.laKStartDateSame.TabIndex = 9;
		this.laKStartDateSame.Text = "Новый";
		// 
		// chKStartDateChangesMarkers
		// 
		this.chKStartDateChangesMarkers.AutoSize = true;
		this.chKStartDateChangesMarkers.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ( ( byte )( 204 ) ) );
		this.chKStartDateChangesMarkers.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ) );
		this.chKStartDateChangesMarkers.Location = new System.Drawing.Point( 0, 57 );
		this.chKStartDateChangesMarkers.Name = "chKStartDateChangesMarkers";
		this.chKStartDateChangesMarkers.Size = new System.Drawing.Size( 71, 19 );
		this.chKStartDateChangesMarkers.TabIndex = 8;
		this.chKStartDateChangesMarkers.TabStop = true;
		this.chKStartDateChangesMarkers.Text = "Таблица";
		this.chKStartDateChangesMarkers.UseVisualStyleBackColor = true;
		// 
		// meKStartDate
		// 
		this.meKStartDate.Anchor = ( ( AnchorStyles )( ( ( AnchorStyles.Top | AnchorStyles.Left )
					| AnchorStyles.Right ) ) );
		this.meKStartDate.Behavior1 = null;
		this.meKStartDate.Behavior2 = null;
		this.meKStartDate.Location = new System.Drawing.Point( 20, 30 );
		this.meKStartDate.MaximumSize = new System.Drawing.Size( 1000, 21 );
		this.meKStartDate.MinimumSize = new System.Drawing.Size( 0, 21 );
		this.meKStartDate.Name = "meKStartDate";
		this.meKStartDate.RadioButton1Image = null;
		this.meKStartDate.RadioButton2Image = null;
		this.meKStartDate.Size = new System.Drawing.Size( 191, 21 );
		this.meKStartDate.TabIndex = 7;
		this.meKStartDate.Enter += ActiveControl_Enter;
		// 
		// panel2
		// 
		this.panel2.Controls.Add( this.chKEndDateChangesMarkers );
		this.panel2.Controls.Add( this.meKEndDate );
		this.panel2.Controls.Add( this.KEndDateNew );
		this.panel2.Controls.Add( this.chKEndDate );
		this.panel2.Controls.Add( this.laKEndDateNew );
		this.panel2.Controls.Add( this.KEndDateSame );
		this.panel2.Controls.Add( this.KEndDateDecrease );
		this.panel2.Controls.Add( this.laKEndDateSame );
		this.panel2.Controls.Add( this.laKEndDateDecrease );
		this.panel2.Controls.Add( this.laKEndDateIncrease );
		this.panel2.Controls.Add( this.KEndDateIncrease );
		this.panel2.Dock = DockStyle.Fill;
		this.panel2.Location = new System.Drawing.Point( 236, 3 );
		this.panel2.Name = "panel2";
		this.panel2.Size = new System.Drawing.Size( 227, 222 );
		this.panel2.TabIndex = 1;
		// 
		// chKEndDateChangesMarkers
		// 
		this.chKEndDateChangesMarkers.AutoSize = true;
		this.chKEndDateChangesMarkers.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ( ( byte )( 204 ) ) );
		this.chKEndDateChangesMarkers.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ) );
		this.chKEndDateChangesMarkers.Location = new System.Drawing.Point( 0, 57 );
		this.chKEndDateChangesMarkers.Name = "chKEndDateChangesMarkers";
		this.chKEndDateChangesMarkers.Size = new System.Drawing.Size( 71, 19 );
		this.chKEndDateChangesMarkers.TabIndex = 8;
		this.chKEndDateChangesMarkers.TabStop = true;
		this.chKEndDateChangesMarkers.Text = "Таблица";
		this.chKEndDateChangesMarkers.UseVisualStyleBackColor = true;
		// 
		// meKEndDate
		// 
		this.meKEndDate.Anchor = ( ( AnchorStyles )( ( ( AnchorStyles.Top | AnchorStyles.Left )
					| AnchorStyles.Right ) ) );
		this.meKEndDate.Behavior1 = null;
		this.meKEndDate.Behavior2 = null;
		this.meKEndDate.Location = new System.Drawing.Point( 17, 30 );
		this.meKEndDate.MaximumSize = new System.Drawing.Size( 1000, 21 );
		this.meKEndDate.MinimumSize = new System.Drawing.Size( 0, 21 );
		this.meKEndDate.Name = "meKEndDate";
		this.meKEndDate.RadioButton1Image = null;
		this.meKEndDate.RadioButton2Image = null;
		this.meKEndDate.Size = new System.Drawing.Size( 191, 21 );
		this.meKEndDate.TabIndex = 7;
		this.meKEndDate.Enter += ActiveControl_Enter;
		// 
		// KEndDateNew
		// 
		this.KEndDateNew.Anchor = ( ( AnchorStyles )( ( ( AnchorStyles.Top | AnchorStyles.Left )
					| AnchorStyles.Right ) ) );
		this.KEndDateNew.BackColor = SystemColors.Window;
		this.KEndDateNew.Location = new System.Drawing.Point( 81, 162 );
		this.KEndDateNew.Name = "KEndDateNew";
		this.KEndDateNew.Size = new System.Drawing.Size( 127, 19 );
		this.KEndDateNew.TabIndex = 10;
		this.KEndDateNew.Enter += ActiveControl_Enter;
		// 
		// laKEndDateNew
		// 
		this.laKEndDateNew.AutoSize = true;
		this.laKEndDateNew.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ( ( byte )( 204 ) ) );
		this.laKEndDateNew.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ) );
		this.laKEndDateNew.Location = new System.Drawing.Point( 14, 164 );
		this.laKEndDateNew.Name = "laKEndDateNew";
		this.laKEndDateNew.Size = new System.Drawing.Size( 32, 15 );
		this.laKEndDateNew.TabIndex = 9;
		this.laKEndDateNew.Text = "Пусто";
		// 
		// KEndDateSame
		// 
		this.KEndDateSame.Anchor = ( ( AnchorStyles )( ( ( AnchorStyles.Top | AnchorStyles.Left )
					| AnchorStyles.Right ) ) );
		this.KEndDateSame.BackColor = SystemColors.Window;
		this.KEndDateSame.Location = new System.Drawing.Point( 81, 87 );
		this.KEndDateSame.Name = "KEndDateSame";
		this.KEndDateSame.Size = new System.Drawing.Size( 127, 19 );
		this.KEndDateSame.TabIndex = 10;
		this.KEndDateSame.Enter += ActiveControl_Enter;
		// 
		// KEndDateDecrease
		// 
		this.KEndDateDecrease.Anchor = ( ( AnchorStyles )( ( ( AnchorStyles.Top | AnchorStyles.Left )
					| AnchorStyles.Right ) ) );
		this.KEndDateDecrease.BackColor = SystemColors.Window;
		this.KEndDateDecrease.Location = new System.Drawing.Point( 81, 137 );
		this.KEndDateDecrease.Name = "KEndDateDecrease";
		this.KEndDateDecrease.Size = new System.Drawing.Size( 127, 19 );
		this.KEndDateDecrease.TabIndex = 10;
		this.KEndDateDecrease.Enter += ActiveControl_Enter;
		// 
		// laKEndDateSame
		// 
		this.laKEndDateSame.AutoSize = true;
		this.laKEndDateSame.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ( ( byte )( 204 ) ) );
		this.laKEndDateSame.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ) );
		this.laKEndDateSame.Location = new System.Drawing.Point( 14, 89 );
		this.laKEndDateSame.Name = "laKEndDateSame";
		this.laKEndDateSame.Size = new System.Drawing.Size( 40, 15 );
		this.laKEndDateSame.TabIndex = 9;
		this.laKEndDateSame.Text = "Новый";
		// 
		// laKEndDateDecrease
		// 
		this.laKEndDateDecrease.AutoSize = true;
		this.laKEndDateDecrease.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ( ( byte )( 204 ) ) );
		this.laKEndDateDecrease.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ) );
		this.laKEndDateDecrease.Location = new System.Drawing.Point( 14, 139 );
		this.laKEndDateDecrease.Name = "laKEndDateDecrease";
		this.laKEndDateDecrease.Size = new System.Drawing.Size( 61, 15 );
		this.laKEndDateDecrease.TabIndex = 9;
		this.laKEndDateDecrease.Text = "Неизменен";
		// 
		// laKEndDateIncrease
		// 
		this.laKEndDateIncrease.AutoSize = true;
		this.laKEndDateIncrease.Font = new Font( "Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ( ( byte )( 204 ) ) );
		this.laKEndDateIncrease.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ), ( ( int )( ( ( byte )( 70 ) ) ) ) );
		this.laKEndDateIncrease.Location = new System.Drawing.Point( 14, 114 );
		this.laKEndDateIncrease.Name = "laKEndDateIncrease";
		this.laKEndDateIncrease.Size = new System.Drawing.Size( 55, 15 );
		this.laKEndDateIncrease.TabIndex = 9;
		this.laKEndDateIncrease.Text = "Убыл (-)";
		// 
		// KEndDateIncrease
		// 
		this.KEndDateIncrease.Anchor = ( ( AnchorStyles )( ( ( AnchorStyles.Top | AnchorStyles.Left )
					| AnchorStyles.Right ) ) );
		this.KEndDateIncrease.BackColor = SystemColors.Window;
		this.KEndDateIncrease.Location = new System.Drawing.Point( 81, 112 );
		this.KEndDateIncrease.Name = "KEndDateIncrease";
		this.KEndDateIncrease.Size = new System.Drawing.Size( 127, 19 );
		this.KEndDateIncrease.TabIndex = 10;
		this.KEndDateIncrease.Enter += ActiveControl_Enter;
		// 
		// cSeparator1
		// 
		this.cSeparator1.Anchor = ( ( AnchorStyles )( ( ( AnchorStyles.Top | AnchorStyles.Left )
					| AnchorStyles.Right ) ) );
		this.cSeparator1.Location = new System.Drawing.Point( 0, 27 );
		this.cSeparator1.Name = "cSeparator1";
		this.cSeparator1.Size = new System.Drawing.Size( 466, 3 );
		this.cSeparator1.TabIndex = 12;
		this.cSeparator1.Text = "cSeparator1";
		// 
		// MappingEditor3
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add( this.cSeparator1 );
		this.Controls.Add( this.tableLayoutPanel1 );
		this.Controls.Add( this.laSrcTableName );
		this.Name = "MappingEditor3";
		this.Size = new System.Drawing.Size( 466, 264 );
		this.tableLayoutPanel1.ResumeLayout( false );
		this.panel1.ResumeLayout( false );
		this.panel1.PerformLayout();
		this.panel2.ResumeLayout( false );
		this.panel2.PerformLayout();
		this.ResumeLayout( false );
		this.PerformLayout();

	}

	#endregion
}
