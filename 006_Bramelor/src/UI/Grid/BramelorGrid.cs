/*
 * Wraps a data grid view in a control that adds a filter panel, a header panel with command
 * buttons, a right-click command menu, clipboard copying and per-user column settings. Most public
 * properties and events pass straight through to the inner BramelorGridView, the filter panel or
 * the grid's SourceController; the few change events that raise themselves first tell the inner
 * grid to update or repaint. Commands live in GridCommands: registering one wires its property
 * changes and can create a toolbar button, and the context menu is rebuilt from the same
 * collection on every right-click. Column settings are read when the window handle is created and
 * written back when the control is disposed.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;

using Bramelor.Application;
using Bramelor.UI.Grid.Settings;
using System.Text;
using ICommandExecutor = Bramelor.Application.ICommandExecutor;

namespace Bramelor.UI.Grid
{
	public partial class BramelorGrid : Control, ITypedServiceProvider
	{
		/// <summary>
		/// Wrapper collection over the inner grid's columns; the constructor keeps the edit and
		/// select columns at its head at run time.
		/// </summary>
		private readonly BramelorGridViewColumnCollection _columns;
		private readonly FilterPanel _filterPanel;
		private readonly BramelorGridView _grid;

		/// <summary>
		/// Created lazily by the GridCommands getter, which also attaches the registered and
		/// unregistered handlers; always read it through that getter, except where a null check has
		/// to avoid creating it.
		/// </summary>
		private BramelorGridCommandsCollection gridCommands;
		private readonly GridHeaderPanel _headerPanel;

		/// <summary>
		/// Context menu shared by every right-click; its items are cleared and rebuilt each time it
		/// opens.
		/// </summary>
		readonly CContextMenuStrip gridContextMenu = new CContextMenuStrip();
		/// <summary>
		/// Maps each command, or command group, to the menu item or separator made for it during
		/// the current menu build; a command already in the map is not added again.
		/// </summary>
		readonly IDictionary<IApplicationCommand, ToolStripItem> gridMenuCommands = new Dictionary<IApplicationCommand, ToolStripItem>();
		/// <summary>
		/// Maps each command to the toolbar button or check box shown for it in the header panel,
		/// so that visibility, check state and removal can find the control again.
		/// </summary>
		readonly IDictionary<IApplicationCommand, ButtonBase> gridToolBarCommands = new Dictionary<IApplicationCommand, ButtonBase>();

		/// <summary>
		/// Null until Load succeeds; Save writes nothing while it is still null.
		/// </summary>
		private ISettingsCollection<string, ColumnsInfo> settings;
		private bool allowEditColumnsProperties;
		private bool disposed;
		private string _settingsKey;

		/// <summary>
		/// Builds the child controls, adds the fixed columns and commands, and defers loading
		/// settings until the window handle exists.
		/// </summary>
		public BramelorGrid()
		{
			_grid = new BramelorGridView( this )
						 {
							 Dock = DockStyle.Fill,
						 };
			// Handlers are attached here and removed in Dispose through UnSubscribeGrid.
			SubscribeGrid();

			// The Fill grid is added before the two Top panels; WinForms docks the last-added
			// controls first, so the grid takes only the space the panels leave.
			Controls.Add( _grid );

			_headerPanel = new GridHeaderPanel
							{
								Dock = DockStyle.Top,
							};
			Controls.Add( _headerPanel );

			_filterPanel = new FilterPanel()
							{
								Dock = DockStyle.Top
							};
			Controls.Add( _filterPanel );

			_columns = new BramelorGridViewColumnCollection( this );

			// Gives the inner grid a strategy from the start, so later strategy swaps always have
			// an old one to restore.
			SetBramelorGridViewStrategyCore( new ReadOnlyStrategy() );

			// At design time the columns come from designer serialization, so the fixed columns
			// and the refresh handler are only added at run time.
			if ( LicenseManager.UsageMode != LicenseUsageMode.Designtime ) {
				// Both inserts go to position 0, so the edit column ends up at index 0 and the
				// select column at index 1.
				_columns.Insert( 0, Grid.SelectColumn );
				_columns.Insert( 0, Grid.EditColumn );
				_grid.Columns.CollectionChanged += Columns_CollectionChanged;
			}

			RegisterGridCommands();
			HandleCreated += BramelorGrid_HandleCreated;

			ShowCommandsMenu = true;
			SetStyle( ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true );
		}

		/// <summary>
		/// After the inner column collection is refreshed, puts back whichever fixed column is
		/// missing, in the same order as the constructor: edit column first, then select column.
		/// </summary>
		private void Columns_CollectionChanged( object sender, System.ComponentModel.CollectionChangeEventArgs e )
		{
			if ( e.Action == CollectionChangeAction.Refresh ) {
				if ( !_columns.Contains( Grid.SelectColumn ) )
					_columns.Insert( 0, Grid.SelectColumn );

				if ( !_columns.Contains( Grid.EditColumn ) )
					_columns.Insert( 0, Grid.EditColumn );
			}
		}

		/// <summary>
		/// The disposed flag lets settings be saved and handlers be detached only once, even if
		/// Dispose is called again.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( !disposed ) {
				if ( disposing ) {
					// Saving runs first, while the columns still hold their current widths, order,
					// formats and visibility.
					Save();
					UnSubscribeGridCommands();
					UnSubscribeGrid();
				}

				disposed = true;
			}

			base.Dispose( disposing );
		}
		#region BramelorGrid Properties

		/// <summary>
		/// Setting it to true registers a GridProperties command and setting it to false
		/// unregisters it; setting the current value again does nothing, so the command is never
		/// registered twice through this property.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool AllowEditColumnsProperties
		{
			get { return allowEditColumnsProperties; }
			set
			{
				if ( value == allowEditColumnsProperties ) return;

				allowEditColumnsProperties = value;

				if ( !value )
					GridCommands.UnregisterCommand( GridCommands.FindCommand( typeof( GridProperties ) ) );
				else
					GridCommands.RegisterCommand( new GridProperties( this, true ), "Grid's properties func" );
			}
		}

		[System.ComponentModel.DefaultValue( null )]
		[Browsable( false )]
		public string SettingsKey
		{
			get { return _settingsKey; }
			set
			{
				_settingsKey = value;
			}
		}
		[Editor( typeof( BramelorGridViewColumnCollectionEditor ), typeof( UITypeEditor ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public BramelorGridViewColumnCollection Columns
		{
			get { return _columns; }
		}

		/// <summary>
		/// The first read creates the collection and attaches its handlers, so every command
		/// registered afterwards, including those from the constructor, passes through
		/// gridCommands_CommandRegistered.
		/// </summary>
		[Browsable( false )]
		public BramelorGridCommandsCollection GridCommands
		{
			get
			{
				if ( gridCommands == null ) {
					gridCommands = new BramelorGridCommandsCollection( this );
					gridCommands.CommandRegistered += gridCommands_CommandRegistered;
					gridCommands.CommandUnRegistered += gridCommands_CommandUnRegistered;
				}

				return gridCommands;
			}
		}

		/// <summary>
		/// A change is pushed to the inner grid and then reported with both counts; setting the
		/// same value raises nothing.
		/// </summary>
		[System.ComponentModel.DefaultValue( 0 )]
		public int FrozenColumnsCount
		{
			get { return Grid.FrozenColumnsCount; }
			set
			{
				var oldVal = Grid.FrozenColumnsCount;

				if ( oldVal != value ) {
					Grid.FrozenColumnsCount = value;
					OnFrozenColumnsCountChanged( this, new FrozenColumnsArgs( oldVal, value ) );
				}
			}
		}

		/// <summary>
		/// Run-time selection is tied to the select column's visibility: the Space key and
		/// Ctrl+left-click only change selection while that column is visible.
		/// </summary>
		[System.ComponentModel.DefaultValue( false )]
		public bool Selectable
		{
			get { return Grid.SelectColumn.Visible; }
			set { Grid.SelectColumn.Visible = value; }
		}

		internal BramelorGridSelectColumn SelectColumn
		{
			get { return Grid.SelectColumn; }
		}

		[System.ComponentModel.DefaultValue( true )]
		public bool ShowHeaders
		{
			get { return Grid.ColumnHeadersVisible; }
			set
			{
				var oldVal = Grid.ColumnHeadersVisible;

				if ( oldVal != value ) {
					Grid.ColumnHeadersVisible = value;
					OnShowHeadersChanged( this, EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Stored on the controller, so without a SourceController the getter returns an empty
		/// string and the setter drops the value; set SourceController first.
		/// </summary>
		[System.ComponentModel.DefaultValue( "" )]
		public string ImportanceProperty
		{
			get { return Grid.Controller == null ? string.Empty : Grid.Controller.ImportanceProperty; }
			set
			{
				if ( Grid.Controller == null )
					return;
				var oldVal = Grid.Controller.ImportanceProperty;

				if ( oldVal != value ) {
					Grid.Controller.ImportanceProperty = value;
				}
			}
		}

		bool showCommandsMenu = true;

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool ShowCommandsMenu
		{
			get { return showCommandsMenu; }
			set { showCommandsMenu = value; }
		}

		bool showCommandsInToolbar = true;

		/// <summary>
		/// The setter also pushes the value to every command that already has a toolbar control;
		/// commands without one keep their own ShowInGridToolbar.
		/// </summary>
		[DefaultValue( true )]
		public bool ShowCommandsInToolbar
		{
			get { return showCommandsInToolbar; }
			set
			{
				showCommandsInToolbar = value;

				foreach ( var command in gridToolBarCommands.Keys ) {
					var cmd = command as BramelorGridCommand;
					if ( cmd != null )
						cmd.ShowInGridToolbar = value;
				}
			}
		}

		[System.ComponentModel.DefaultValue( "" )]
		public string TotalProperty
		{
			get { return Grid.Controller != null ? Grid.Controller.TotalProperty : string.Empty; }
			set
			{
				if ( Grid.Controller == null )
					return;
				var oldVal = Grid.Controller.TotalProperty;

				if ( oldVal != value ) {
					Grid.Controller.TotalProperty = value;
				}
			}
		}

		/// <summary>
		/// A non-null controller gets handlers that repaint the grid whenever its importance or
		/// total property changes.
		/// </summary>
		[DefaultValue( null )]
		public ControllerBase SourceController
		{
			get { return Grid.Controller; }
			set
			{
				Grid.Controller = value;

				if ( value == null )
					return;
				Grid.Controller.ImportancePropertyChanged += Controller_ImportancePropertyChanged;
				Grid.Controller.TotalPropertyChanged += Controller_TotalPropertyChanged;
			}
		}

		[System.ComponentModel.DefaultValue( false )]
		public bool FrozenTotals
		{
			get { return Grid.FrozenTotals; }
			set
			{
				var oldVal = Grid.FrozenTotals;

				if ( oldVal != value ) {
					Grid.FrozenTotals = value;
					Grid.ManageTotals( value );
					OnFrozenTotalsChanged( this, EventArgs.Empty );
				}
			}
		}

		internal BramelorGridView Grid
		{
			get { return _grid; }
		}

		[System.ComponentModel.DefaultValue( true )]
		public bool ShowHorizontalFrames
		{
			get { return Grid.ShowHorizontalFrames; }
			set
			{
				var oldVal = Grid.ShowHorizontalFrames;

				if ( oldVal != value ) {
					Grid.ShowHorizontalFrames = value;
					OnShowHorizontalFramesChanged( this, EventArgs.Empty );
				}
			}
		}

		[System.ComponentModel.DefaultValue( true )]
		public bool ShowVerticalFrames
		{
			get { return Grid.ShowVerticalFrames; }
			set
			{
				var oldVal = Grid.ShowVerticalFrames;

				if ( oldVal != value ) {
					Grid.ShowVerticalFrames = value;
					OnShowVerticalFramesChanged( this, EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Unlike the other properties, every set (even the current value) restores the old
		/// strategy, installs a new one built by GridStrategyBase.GetStrategy, and raises
		/// GridModeChanged.
		/// </summary>
		[System.ComponentModel.DefaultValue( GridMode.ReadOnly )]
		public GridMode GridMode
		{
			get { return Grid.GridMode; }
			set
			{
				Grid.GridMode = value;
				var strategy = GridStrategyBase.GetStrategy( value );
				SetBramelorGridViewStrategyCore( strategy );
				OnGridModeChanged( this, EventArgs.Empty );
			}
		}
		/// <summary>
		/// Restores the outgoing strategy before replacing it, so its changes to the grid are
		/// undone before the new strategy takes over.
		/// </summary>
		internal void SetBramelorGridViewStrategyCore( GridStrategyBase strategy )
		{
			if ( Grid.Strategy != null )
				Grid.Strategy.Restore();
			Grid.Strategy = strategy;
		}

		[Browsable( false )]
		public int FirstUserColumnIndex
		{
			get { return Grid.FirstUserColumnIndex; }
		}

		/// <summary>
		/// Reads and writes go to SourceController; the getter returns null and the setter throws
		/// when Grid.AssertRow(0) reports false.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public RowContext CurrentRow
		{
			get
			{
				return !Grid.AssertRow( 0 ) ? null : SourceController.CurrentRow;
			}
			set
			{
				if ( !Grid.AssertRow( 0 ) )
					throw new InvalidOperationException( "To set CurrentRow you must have at least one row" );

				SourceController.CurrentRow = value;
			}
		}

		/// <summary>
		/// Returns -1 instead of asking the controller when Grid.AssertRow(0) reports false; the
		/// setter throws in that case.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int CurrentRowIndex
		{
			get
			{
				return Grid.AssertRow( 0 ) ? SourceController.CurrentRowIndex : -1;
			}
			set
			{
				if ( !Grid.AssertRow( 0 ) )
					throw new InvalidOperationException( "To set CurrentRow you must have at least one row" );
				SourceController.CurrentRowIndex = value;
			}
		}

		[Browsable( false )]
		internal DataGridViewRowCollection Rows
		{
			get { return Grid.Rows; }
		}

		[System.ComponentModel.DefaultValue( typeof( FilterFormBase ) )]
		public Type FilterEditorType
		{
			get { return _filterPanel.FilterFormType; }
			set { _filterPanel.FilterFormType = value; }
		}

		internal bool StandardTab
		{
			get { return Grid.StandardTab; }
			set { Grid.StandardTab = value; }
		}

		internal BramelorGridEditColumn EditColumn
		{
			get { return Grid.EditColumn; }
		}

		#endregion

		#region BramelorGrid Members

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int FirstDisplayedScrollingRowIndex
		{
			get { return Grid.FirstDisplayedScrollingRowIndex; }
			set { Grid.FirstDisplayedScrollingRowIndex = value; }
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int VerticalScrollingOffset
		{
			get { return Grid.VerticalScrollingOffset; }
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int FirstDisplayedScrollingColumnIndex
		{
			get { return Grid.FirstDisplayedScrollingColumnIndex; }
			set { Grid.FirstDisplayedScrollingColumnIndex = value; }
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public int HorizontalScrollingOffset
		{
			get { return Grid.HorizontalScrollingOffset; }
			set { Grid.HorizontalScrollingOffset = value; }
		}

		internal Rectangle InnerClientRectangle
		{
			get { return Grid.GetVisibleRectnagle(); }
		}

		internal DataGridViewSelectionMode SelectionMode
		{
			get { return Grid.SelectionMode; }
			set { Grid.SelectionMode = value; }
		}

		[System.ComponentModel.DefaultValue( true )]
		public bool ShowFilterPanel
		{
			get { return _filterPanel.Visible; }
			set { _filterPanel.Visible = value; }
		}

		/// <summary>
		/// Setting it forces a layout pass so that the grid fills the space the header panel gives
		/// up or takes back.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[DefaultValue( true )]
		public bool ShowHeaderPanel
		{
			get { return _headerPanel.Visible; }
			set
			{
				_headerPanel.Visible = value;
				OnLayout( new LayoutEventArgs( this, "Size" ) );
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public DataGridViewCell CurrentCell
		{
			get { return Grid.CurrentCell; }
		}

		[Browsable( false )]
		public DataGridView.HitTestInfo MouseHit
		{
			get { return _grid.MouseHit; }
		}

		[DefaultValue( ScrollBars.Both )]
		public ScrollBars ScrollBars
		{
			get { return Grid.ScrollBars; }
			set { Grid.ScrollBars = value; }
		}

		public string HeaderText { get => _headerPanel.HeaderText; set => _headerPanel.HeaderText = value; }

		#endregion

		#region Events

		DataGridViewCellEventHandler cellContentClick;

		/// <summary>
		/// Events with their own backing field are raised by this control with itself as sender;
		/// those whose add and remove go to the inner grid or filter panel attach handlers directly
		/// to that control.
		/// </summary>
		public event DataGridViewCellEventHandler CellContentClick
		{
			add { cellContentClick += value; }
			remove { cellContentClick -= value; }
		}

		EventHandler<EditRowArgs> editRow;

		public event EventHandler<EditRowArgs> EditRow
		{
			add { editRow += value; }
			remove { editRow -= value; }
		}

		EventHandler<FrozenColumnsArgs> frozenColumnsCountChanged;

		public event EventHandler<FrozenColumnsArgs> FrozenColumnsCountChanged
		{
			add { frozenColumnsCountChanged += value; }
			remove { frozenColumnsCountChanged -= value; }
		}

		/// <summary>
		/// Lets the inner grid adjust its frozen columns before any subscriber runs, so handlers
		/// see the new layout.
		/// </summary>
		protected internal void OnFrozenColumnsCountChanged( object sender, FrozenColumnsArgs e )
		{
			Grid.ManageFrozenColumns( e.OldCount, e.NewCount );
			if ( frozenColumnsCountChanged != null ) {
				frozenColumnsCountChanged( sender, e );
			}
		}

		EventHandler gridDoubleClicked;

		public event EventHandler GridDoubleClicked
		{
			add { gridDoubleClicked += value; }
			remove { gridDoubleClicked -= value; }
		}

		public event DataGridViewCellCancelEventHandler CellBeginEdit
		{
			add { _grid.CellBeginEdit += value; }
			remove { _grid.CellBeginEdit -= value; }
		}

		public event DataGridViewCellFormattingEventHandler CellFormatting
		{
			add { _grid.CellFormatting += value; }
			remove { _grid.CellFormatting -= value; }
		}

		EventHandler showHorizontalFramesChanged;

		public event EventHandler ShowHorizontalFramesChanged
		{
			add { showHorizontalFramesChanged += value; }
			remove { showHorizontalFramesChanged -= value; }
		}

		protected internal void OnShowHorizontalFramesChanged( object sender, EventArgs e )
		{
			Grid.Invalidate( true );
			if ( showHorizontalFramesChanged != null ) {
				showHorizontalFramesChanged( sender, e );
			}
		}

		EventHandler frozenTotalsChanged;

		public event EventHandler FrozenTotalsChanged
		{
			add { frozenTotalsChanged += value; }
			remove { frozenTotalsChanged -= value; }
		}

		protected internal void OnFrozenTotalsChanged( object sender, EventArgs e )
		{
			Grid.Invalidate( true );
			if ( frozenTotalsChanged != null ) {
				frozenTotalsChanged( sender, e );
			}
		}

		EventHandler showHeadersChanged;

		public event EventHandler ShowHeadersChanged
		{
			add { showHeadersChanged += value; }
			remove { showHeadersChanged -= value; }
		}

		protected internal void OnShowHeadersChanged( object sender, EventArgs e )
		{
			if ( showHeadersChanged != null ) {
				showHeadersChanged( sender, e );
			}
		}

		EventHandler showVerticalFramesChanged;

		public event EventHandler ShowVerticalFramesChanged
		{
			add { showVerticalFramesChanged += value; }
			remove { showVerticalFramesChanged -= value; }
		}

		protected internal void OnShowVerticalFramesChanged( object sender, EventArgs e )
		{
			Grid.Invalidate( true );
			if ( showVerticalFramesChanged != null ) {
				showVerticalFramesChanged( sender, e );
			}
		}

		EventHandler gridModeChanged;
		public event EventHandler GridModeChanged
		{
			add { gridModeChanged += value; }
			remove { gridModeChanged -= value; }
		}

		protected internal void OnGridModeChanged( object sender, EventArgs e )
		{
			Grid.Invalidate( true );
			if ( gridModeChanged != null ) {
				gridModeChanged( sender, e );
			}
		}

		public event DataGridViewColumnEventHandler ColumnWidthChanged
		{
			add { Grid.ColumnWidthChanged += value; }
			remove { Grid.ColumnWidthChanged -= value; }
		}

		public event ScrollEventHandler GridScroll
		{
			add { Grid.Scroll += value; }
			remove { Grid.Scroll -= value; }
		}

		/// <summary>
		/// These three events belong to the filter panel; their handlers receive the panel's sender
		/// and arguments.
		/// </summary>
		public event EventHandler<FilterEventsArgs> InitialFilterNameNeeded
		{
			add { _filterPanel.InitialFilterNameNeeded += value; }
			remove { _filterPanel.InitialFilterNameNeeded -= value; }
		}

		public event EventHandler<FilterEventsArgs> FiltersApplied
		{
			add { _filterPanel.Applied += value; }
			remove { _filterPanel.Applied -= value; }
		}

		public event EventHandler<FilterEventsArgs> FiltersCleared
		{
			add { _filterPanel.Cleared += value; }
			remove { _filterPanel.Cleared -= value; }
		}

		EventHandler<CurrentRowChangedEventArgs> currentRowChanged;

		public event EventHandler<CurrentRowChangedEventArgs> CurrentRowChanged
		{
			add { currentRowChanged += value; }
			remove { currentRowChanged -= value; }
		}

		/// <summary>
		/// NoteCurrentRow runs before subscribers are told about the change.
		/// </summary>
		protected internal void OnCurrentRowChanged( CurrentRowChangedEventArgs crcea )
		{
			NoteCurrentRow();
			if ( currentRowChanged != null ) {
				currentRowChanged( this, crcea );
			}
		}

		protected internal void OnRowEdit( EditRowArgs e )
		{
			if ( editRow != null )
				editRow( this, e );
		}

		protected internal void OnGridDoubleClicked( EventArgs e )
		{
			if ( gridDoubleClicked != null ) {
				gridDoubleClicked( this, e );
			}
		}

		#endregion

		#region ITypedServiceProvider Members

		/// <summary>
		/// Typed form of GetService; yields null when the service is missing or is not a TService.
		/// </summary>
		public TService GetService<TService>() where TService : class
		{
			var result = GetService( typeof( TService ) ) as TService;
			return result;
		}

		public object GetService( Type serviceType )
		{
			// Matches the exact runtime type only: asking an instance of a derived class for
			// BramelorGrid returns null.
			if ( serviceType == GetType() )
				return this;
			// Command nodes are served by the grid's command collection; any other type gets null.
			return serviceType == typeof( ICommandsNode ) ? GridCommands : null;
		}

		#endregion

		#region Clipboard Copy
		/// <summary>
		/// Copies the column header and the cell value on two lines; passing true to SetDataObject
		/// keeps the data on the clipboard after the application exits.
		/// </summary>
		internal void CopyCellValueToClipboard( int rowIndex, int colIndex )
		{
			Clipboard.SetDataObject( _grid.Columns[colIndex].HeaderText + "\r\n" + GetFormattedValueFromGrid( rowIndex, colIndex ), true );
		}

		internal void CopyRecordValuesToClipboard( int rowIndex )
		{
			Clipboard.SetDataObject( GetFormattedRowFromGrid( rowIndex, true ), true );
		}

		/// <summary>
		/// Joins the column's values from every grid row with CRLF, with no separator after the
		/// last value; a grid without rows copies an empty string.
		/// </summary>
		internal void CopyColumnValuesToClipboard( int colIndex )
		{
			var sb = new StringBuilder();
			for ( int rowIndex = 0; rowIndex < _grid.Rows.Count; rowIndex++ ) {
				if ( sb.Length > 0 )
					sb.Append( "\r\n" );

				sb.Append( GetFormattedValueFromGrid( rowIndex, colIndex ) );
			}

			Clipboard.SetDataObject( sb.ToString(), true );
		}

		/// <summary>
		/// Copies every selected record as one tab-separated line ended by CRLF, with the header
		/// line written only before the first record.
		/// </summary>
		internal void CopySelectedRecordsToClipboard()
		{
			if ( SourceController.SelectedRows.Count == 0 )
				return;

			var stb = new StringBuilder();
			bool writeHeaders = true;

			foreach ( RowContext element in SourceController.SelectedRows ) {
				// Uses the record's position in SourceController.Rows as the grid row index, so
				// controller rows and grid rows must stay in the same order.
				stb.Append( GetFormattedRowFromGrid( SourceController.Rows.IndexOf( element ), writeHeaders ) );
				stb.Append( "\r\n" );
				writeHeaders = false;
			}

			Clipboard.SetDataObject( stb.ToString(), true );
		}

		/// <summary>
		/// Returns the visible cells joined by tabs. If headers are asked for, a header line ended
		/// by CRLF comes first; without headers only the cell values are returned.
		/// </summary>
		private string GetFormattedRowFromGrid( int rowIndex, bool isNeededHeaders )
		{
			// With visible columns at indexes 0 and 1, headers "A" and "B" and values 1 and 2, the
			// result is "A\tB\r\n1\t2".
			var stb = new StringBuilder();
			var hdr = new StringBuilder();

			for ( int index = 0; index < _grid.Columns.Count; index++ ) {
				var column = _grid.Columns[index];
				if ( !column.Visible )
					continue;

				object val = GetFormattedValueFromGrid( rowIndex, column.Index );
				if ( index > 0 ) stb.Append( '\t' );
				stb.Append( val );

				if ( !isNeededHeaders ) continue;

				if ( index > 0 ) hdr.Append( '\t' );
				hdr.Append( column.HeaderText );
			}

			if ( isNeededHeaders ) hdr.Append( "\r\n" );
			stb.Insert( 0, hdr.ToString() );

			return stb.ToString();
		}

		/// <summary>
		/// Converts the cell's stored Value, not its display-formatted text; Convert.ToString turns
		/// a null value into an empty string.
		/// </summary>
		private string GetFormattedValueFromGrid( int rowIndex, int colIndex )
		{
			object val = _grid[colIndex, rowIndex].Value;
			return Convert.ToString( val );
		}
		#endregion

		#region Grid Members

		internal void AutoresizeColumn( int columnIndex )
		{
			_grid.AutoResizeColumn( columnIndex );
		}

		internal void AutoResizeColumns()
		{
			_grid.AutoResizeColumns();
		}

		public void AutoResizeRow( int rowIndex, DataGridViewAutoSizeRowMode dataGridViewAutoSizeRowMode )
		{
			_grid.AutoResizeRow( rowIndex, dataGridViewAutoSizeRowMode );
		}

		/// <summary>
		/// With no rows there is nothing for the controller to sort, so the grid is only repainted.
		/// </summary>
		internal void Sort( List<SortDescription> sortList )
		{
			if ( !AssertRow( 0 ) ) {
				Grid.Invalidate();
			}
			else SourceController.Sort( sortList );
		}

		public bool AssertRow( int rowIndex )
		{
			return Grid.AssertRow( rowIndex );
		}

		public void InvalidateCell( DataGridViewCell cell )
		{
			Grid.InvalidateCell( cell );
		}

		internal void InvalidateRow( DataGridViewRow row )
		{
			Grid.InvalidateRow( row.Index );
		}
		public void InvalidateRow( int index )
		{
			Grid.InvalidateRow( index );
		}

		public Rectangle GetCellDisplayRectangle( int columnIndex, int rowIndex, bool cutOverlow )
		{
			return Grid.GetCellDisplayRectangle( columnIndex, rowIndex, cutOverlow );
		}

		public bool AssertFocusRectangle()
		{
			return Grid.Focused;
		}

		public Rectangle GetRowDisplayRectangle( int rowIndex, bool cutOverflow )
		{
			return Grid.GetRowDisplayRectangle( rowIndex, cutOverflow );
		}

		#endregion


		internal void SetEnabledCore( bool val )
		{
			Grid.Enabled = val;
		}

		internal void QuickSearch( BramelorGridColumnBase searchColumn )
		{
			Grid.QuickSearch( searchColumn );
		}

		internal DataGridViewRow GetCurrentRow()
		{
			return Grid.CurrentRow;
		}

		internal void SetDataGridViewReadOnly( bool value )
		{
			Grid.ReadOnly = value;
		}

		internal void EditColumnsProperties()
		{
			var grp = new GridPropertiesDialog( this );
			grp.ShowDialog();
		}

		#region Handled Events
		/// <summary>
		/// Shared path for toolbar and menu clicks; a null command, such as a Tag that is not a
		/// command, is ignored.
		/// </summary>
		private void ExecuteCustomCommand( ICommandExecutor command )
		{
			if ( command != null )
				command.Execute();
		}

		/// <summary>
		/// Detaches the click handler and removes the toolbar control before dropping the map
		/// entry; removing a command without a control is harmless.
		/// </summary>
		private void OnCommandRemoved( IApplicationCommand command )
		{
			if ( gridToolBarCommands.ContainsKey( command ) ) {
				gridToolBarCommands[command].Click -= commandButton_Click;
				_headerPanel.CommandsPanel.Controls.Remove( gridToolBarCommands[command] );
			}
			gridToolBarCommands.Remove( command );
		}

		/// <summary>
		/// Called on registration and whenever ShowInGridToolbar changes; a control that already
		/// exists is only shown or hidden, and a new one is created only when the command should be
		/// shown.
		/// </summary>
		private void OnShowInGridToolbarValueChanged( BramelorGridCommand command )
		{
			// Commands whose Context is a different grid are left alone.
			if ( command == null || this != command.Context )
				return;

			if ( gridToolBarCommands.ContainsKey( command ) )
				gridToolBarCommands[command].Visible = command.ShowInGridToolbar;
			else {
				if ( !command.ShowInGridToolbar )
					return;
				var ctrl = GridHeaderPanel.CreateCommandButton( command );
				// Plain buttons run the command on Click; any other control is treated as a check
				// box that runs it on CheckedChanged and follows the command's state.
				if ( ctrl is CButton )
					ctrl.Click += commandButton_Click;
				else {
					( (CheckBox)ctrl ).CheckedChanged += commandButton_Click;
					command.CommandStateChanged += command_CommandStateChanged;
				}
				_headerPanel.CommandsPanel.Controls.Add( ctrl );
				gridToolBarCommands.Add( command, ctrl );
			}

		}

		/// <summary>
		/// Default commands; each goes through GridCommands, so its handlers are attached before
		/// any of them is added.
		/// </summary>
		private void RegisterGridCommands()
		{
			GridCommands.RegisterCommand( new GridUnSelectAllRows( this ), "Selection func" );
			GridCommands.RegisterCommand( new GridSelectAllRows( this ), "Selection func" );
			GridCommands.RegisterCommand( new GridCopySelectedRecords( this ), "Clipboard func" );
			GridCommands.RegisterCommand( new GridCopyRecordValues( this ), "Clipboard func" );
			GridCommands.RegisterCommand( new GridCopyColumn( this ), "Clipboard func" );
			GridCommands.RegisterCommand( new GridCopyCellValue( this ), "Clipboard func" );
			GridCommands.RegisterCommand( new GridMatchColumnWidth( this ), "Match column width func" );
			GridCommands.RegisterCommand( new GridDeleteItem( this ), "Items editing func" );
			GridCommands.RegisterCommand( new GridCreateNewItem( this ), "Items editing func" );
		}

		static void OnCommandMenuItemPropertyChanged( IApplicationCommand command )
		{
		}

		/// <summary>
		/// Builds menu items from the command tree: each CommandGroup becomes a separator and its
		/// children are placed after that separator, then leading and trailing separators are
		/// trimmed.
		/// </summary>
		private void PopulateToolStripCollection( ToolStripItemCollection items, IEnumerable<ICommandsNode> commands, IApplicationCommand group )
		{
			foreach ( var node in commands ) {
				var command = node.Command;
				// The group is mapped even when no separator is inserted, so its children can
				// still look up a position.
				if ( command is CommandGroup ) {
					var ddi = new ToolStripSeparator();
					if ( !gridMenuCommands.ContainsKey( command ) ) {
						// Avoids two separators in a row and a separator at the very top of an
						// empty menu.
						if ( items.Count > 0 && !( items[items.Count - 1] is ToolStripSeparator ) )
							items.Add( ddi );
						gridMenuCommands.Add( command, ddi );
					}
					if ( node.Childs.Count > 0 )
						PopulateToolStripCollection( items, node.Childs, command );
				}
				else {
					// A command reached twice through the tree gets only one menu item.
					if ( gridMenuCommands.ContainsKey( command ) ) {
						continue;
					}
					var item = new ToolStripMenuItem( command.Caption, command.Image )
					{
						Tag = command,
					};
					item.Click += commandMenuItem_Click;
					item.Enabled = command.Enabled;
					item.Text = command.Caption;
					item.Image = command.Image;
					item.DisplayStyle = command.Image != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;

					gridMenuCommands.Add( command, item );
					// For the top level, group is null and index becomes 0, so top-level items go
					// to the head of the list.
					var index = group != null ? items.IndexOf( gridMenuCommands[group] ) + 1 : 0;
					// When the group's separator is not in the list, IndexOf returns -1 and the
					// index becomes 0; each new child goes right after its separator, so later
					// children end up above earlier ones.
					index = index > 0 ? index : 0;
					items.Insert( index, item );
					// The handler is attached before Visible is set, so a change from this
					// assignment can update the surrounding separators.
					item.VisibleChanged += commandMenuItem_VisibleChanged;
					item.Visible = command.Visible;
				}
			}
			// Only one separator is removed at each end, which is enough because the loop never
			// adds two in a row.
			if ( items.Count == 0 )
				return;
			if ( items[0] is ToolStripSeparator )
				items.RemoveAt( 0 );
			if ( items[items.Count - 1] is ToolStripSeparator )
				items.RemoveAt( items.Count - 1 );
		}

		#endregion

		private void SubscribeGrid()
		{
			_grid.CellClick += _grid_CellClick;
			_grid.CellFormatting += _grid_CellFormatting;
			_grid.CellMouseDown += _grid_CellMouseDown;
			_grid.DoubleClick += _grid_DoubleClick;
			_grid.KeyUp += _grid_KeyUp;
		}

		private void UnSubscribeGrid()
		{
			_grid.CellClick -= _grid_CellClick;
			_grid.CellFormatting -= _grid_CellFormatting;
			_grid.CellMouseDown -= _grid_CellMouseDown;
			_grid.DoubleClick -= _grid_DoubleClick;
			_grid.KeyUp -= _grid_KeyUp;
		}

		private void UnSubscribeGridCommands()
		{
			if ( gridCommands == null )
				return;
			gridCommands.CommandRegistered -= gridCommands_CommandRegistered;
			gridCommands.CommandUnRegistered -= gridCommands_CommandUnRegistered;
		}
		#region Grid's Events Handling

		private void _grid_CellClick( object sender, DataGridViewCellEventArgs e )
		{
			if ( cellContentClick != null )
				cellContentClick( this, e );
		}

		/// <summary>
		/// Ctrl shortcuts match only when Control is the sole modifier, so Ctrl+Shift+C does not
		/// copy.
		/// </summary>
		private void _grid_KeyUp( object sender, KeyEventArgs e )
		{
			if ( ModifierKeys == Keys.Control ) {
				switch ( e.KeyCode ) {
					case Keys.C:
					case Keys.Insert:
						CopySelectedRecordsToClipboard();
						break;
					case Keys.A:
						SourceController.SelectAll();
						break;
					case Keys.D:
						SourceController.UnSelectAll();
						break;
				}
			}

			// This switch runs whether or not Control is held, so Ctrl+Space still toggles the
			// current row's selection.
			switch ( e.KeyCode ) {
				case Keys.Space:
				{
					if ( !Selectable ) return;

					if ( !SourceController.CurrentRow.Selected )
						SourceController.SelectRow( SourceController.CurrentRowIndex );
					else SourceController.UnSelectRow( SourceController.CurrentRowIndex );
				}
				break;

				// Plus and minus, on either the main keyboard or the numeric keypad, expand or
				// collapse the current row through the controller.
				case Keys.Oemplus:
				case Keys.Add:
					SourceController.Expand( SourceController.CurrentRowIndex );
					break;

				case Keys.OemMinus:
				case Keys.Subtract:
					SourceController.Collapse( SourceController.CurrentRowIndex );
					break;
			}
		}

		/// <summary>
		/// Every column's Format overwrites the cell style, but its Font replaces the style's font
		/// only when the column defines one.
		/// </summary>
		private void _grid_CellFormatting( object sender, DataGridViewCellFormattingEventArgs e )
		{
			e.CellStyle.Format = Columns[e.ColumnIndex].Format;
			e.CellStyle.Font = Columns[e.ColumnIndex].Font ?? e.CellStyle.Font;
		}

		/// <summary>
		/// Ctrl+left-click toggles a row's selection while Selectable is true; a right-click may
		/// then open the command menu.
		/// </summary>
		private void _grid_CellMouseDown( object sender, DataGridViewCellMouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Left && ModifierKeys == Keys.Control && Selectable ) {
				if ( !AssertRow( e.RowIndex ) )
					return;

				RowContext row = SourceController[e.RowIndex];
				if ( row.Selected ) {
					SourceController.UnSelectRow( e.RowIndex );
				}
				else {
					SourceController.SelectRow( e.RowIndex );
				}
			}
			if ( e.Button != MouseButtons.Right || !ShowCommandsMenu )
				return;

			// The hit cell's rectangle is moved to the origin because e.Location is relative to
			// that cell, then narrowed by the sort region width at its right edge.
			Rectangle rect = _grid.GetCellDisplayRectangle( MouseHit.ColumnIndex, MouseHit.RowIndex, false );

			rect.Location = new Point( 0, 0 );
			rect.Width -= GridViewStyle.SortRegionWidth;

			// The menu opens for clicks outside the column headers, and in a header only when the
			// click is left of the sort region.
			if ( rect.Contains( e.Location ) || MouseHit.Type != DataGridViewHitTestType.ColumnHeader ) {
				// The menu and its command map are rebuilt from scratch each time, so they reflect
				// the commands' current captions, images and enabled state.
				gridContextMenu.Items.Clear();
				gridMenuCommands.Clear();
				PopulateToolStripCollection( gridContextMenu.Items, GridCommands, null );
				gridContextMenu.Show( Cursor.Position );
			}
		}

		private void _grid_DoubleClick( object sender, EventArgs e )
		{
			OnGridDoubleClicked( EventArgs.Empty );
		}

		/// <summary>
		/// Reads the command from the sending control's Tag; for a check box the new check state is
		/// copied into the command before it runs.
		/// </summary>
		private void commandButton_Click( object sender, EventArgs e )
		{
			var command = ( (Control)sender ).Tag as BramelorGridCommand;

			var box = sender as CheckBox;
			if ( box != null ) command.CommandState = box.CheckState;

			ExecuteCustomCommand( command );
		}

		/// <summary>
		/// Pushes a command's new state back onto its toolbar check box; plain buttons and commands
		/// without a toolbar control are ignored.
		/// </summary>
		private void command_CommandStateChanged( object sender, EventArgs e )
		{
			var cmd = (IApplicationCommand)sender;
			if ( !gridToolBarCommands.ContainsKey( cmd ) )
				return;
			var box = gridToolBarCommands[cmd] as CheckBox;
			if ( box != null ) box.CheckState = ( (BramelorGridCommand)cmd ).CommandState;
		}

		private void commandMenuItem_Click( object sender, EventArgs e )
		{
			ExecuteCustomCommand( ( (ToolStripMenuItem)sender ).Tag as IApplicationCommand );
		}

		/// <summary>
		/// Registered commands are expected to raise PropertyChanged; watching it lets the toolbar
		/// follow later ShowInGridToolbar changes.
		/// </summary>
		private void gridCommands_CommandRegistered( object sender, EventArgs e )
		{
			( (INotifyPropertyChanged)sender ).PropertyChanged += commandProperty_PropertyChanged;
			OnShowInGridToolbarValueChanged( sender as BramelorGridCommand );
		}

		/// <summary>
		/// Stops watching the command and removes its toolbar control.
		/// </summary>
		private void gridCommands_CommandUnRegistered( object sender, EventArgs e )
		{
			( (INotifyPropertyChanged)sender ).PropertyChanged -= commandProperty_PropertyChanged;
			OnCommandRemoved( (IApplicationCommand)sender );
		}

		/// <summary>
		/// Only ShowInGridToolbar changes reach the toolbar; all other property changes go to
		/// OnCommandMenuItemPropertyChanged.
		/// </summary>
		private void commandProperty_PropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			if ( e.PropertyName == BramelorGridCommand.ShowInGridToolbarPropertyName )
				OnShowInGridToolbarValueChanged( sender as BramelorGridCommand );
			else OnCommandMenuItemPropertyChanged( sender as IApplicationCommand );
		}

		private void commandMenuItem_VisibleChanged( object sender, EventArgs e )
		{
			// keeps the separators around a menu item visible only while their group has a visible item
			var menuItem = sender as ToolStripMenuItem;
			if ( menuItem == null )
				return;

			var items = menuItem.Owner;
			var itemIndex = items.Items.IndexOf( menuItem );

			bool vis = menuItem.Visible;

			// Walks back from the item to the nearest separator, ORing in the visibility of each
			// item passed; index stops at 0 if none is found.
			int index = itemIndex;
			for ( ; index > 0; index-- ) {
				if ( items.Items[index] is ToolStripSeparator )
					break;
				vis |= items.Items[index].Visible;
			}

			// The index > 0 check leaves a separator at position 0 untouched.
			if ( items.Items[index] is ToolStripSeparator && index > 0 )
				items.Items[index].Visible = vis;

			// Walks forward to the next separator, carrying over the visibility already gathered
			// from the items above, and stops at the last index.
			index = itemIndex;
			for ( ; index < items.Items.Count - 1; index++ ) {
				if ( items.Items[index] is ToolStripSeparator )
					break;
				vis |= items.Items[index].Visible;
			}

			if ( items.Items[index] is ToolStripSeparator && index < items.Items.Count - 1 )
				items.Items[index].Visible = vis;
		}

		private void Controller_TotalPropertyChanged( object sender, EventArgs e )
		{
			Grid.Invalidate( true );
		}

		private void Controller_ImportancePropertyChanged( object sender, EventArgs e )
		{
			Grid.Invalidate( true );
		}

		#endregion

		#region Settings

		/// <summary>
		/// Settings are loaded once the handle exists, by which point the designer code has
		/// assigned Name and the columns.
		/// </summary>
		private void BramelorGrid_HandleCreated( object sender, EventArgs e )
		{
			Load();
		}

		/// <summary>
		/// Lets callers load settings again, for example once control settings become available
		/// after the handle was created.
		/// </summary>
		public void LoadSettingsManual()
		{
			if ( this.GetControlSettings() != null ) Load();
		}


		private void Load()
		{
			// Nothing is loaded in design mode, for an unnamed control, or when no control
			// settings exist; settings then stays null and Save does nothing.
			if ( DesignMode || string.IsNullOrEmpty( Name ) || this.GetControlSettings() == null )
				return;

			// An empty key falls back to the control's Name.
			if ( string.IsNullOrEmpty( SettingsKey ) )
				SettingsKey = Name;

			// The collection is created on the first successful load only, and later loads reuse
			// it.
			if ( settings == null ) {
				settings = new BramelorGridSettingsCollection<string, ColumnsInfo>( this.GetControlSettings(), SettingsKey, Bramelor.Application.Settings.SettingsScope.UserMachine );
			}

			// The grid's own entry is keyed by the control's Name, and column entries by column
			// name, in the same collection.
			if ( settings.ContainsKey( Name ) ) {
				FrozenTotals = settings[Name].FrozenTotals;
			}

			// Columns without a name or without a stored entry keep their current display index,
			// format, width and visibility.
			foreach ( BramelorGridColumnBase col in Columns ) {
				if ( string.IsNullOrEmpty( col.Name ) || !settings.ContainsKey( col.Name ) )
					continue;
				col.DisplayIndex = settings[col.Name].ColumnsDisplayIndex;
				col.Format = settings[col.Name].ColumnsFormat;
				col.Width = settings[col.Name].ColumnsWidth;
				col.Visible = settings[col.Name].ColumnsVisibility;
			}
		}

		private void Save()
		{
			if ( settings == null )
				return;

			// Writes the grid-level entry first, then one entry per named column, replacing
			// existing entries or adding new ones.
			var data = new ColumnsInfo( FrozenTotals, TotalProperty );

			if ( settings.ContainsKey( Name ) )
				settings[Name] = data;
			else settings.Add( Name, data );


			foreach ( BramelorGridColumnBase col in Columns ) {
				if ( string.IsNullOrEmpty( col.Name ) )
					continue;

				data = new ColumnsInfo( col.DisplayIndex, col.Format, col.Visible, col.Width );

				if ( settings.ContainsKey( col.Name ) )
					settings[col.Name] = data;
				else settings.Add( col.Name, data );
			}
			// Entries are only persisted by this call, which runs once per save after all entries
			// have been written.
			settings.Save();
		}

		/// <summary>
		/// Carries the frozen column count before and after a FrozenColumnsCount change;
		/// OnFrozenColumnsCountChanged passes both to the inner grid.
		/// </summary>
		public class FrozenColumnsArgs : EventArgs
		{
			private readonly int _oldCount;
			private readonly int _newCount;

			public FrozenColumnsArgs( int oldCount, int newCount )
			{
				_oldCount = oldCount;
				_newCount = newCount;
			}

			public int OldCount
			{
				get { return _oldCount; }
			}

			public int NewCount
			{
				get { return _newCount; }
			}
		}
		#endregion
	}
}
