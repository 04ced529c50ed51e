using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
	/// <summary>
	/// Cell access by row index and data property, whether the current row changed, and row
	/// selection by a condition, over the source controller's rows.
	/// </summary>
	public partial class BramelorGrid
	{
		private object _lastCurrentRowValue;
		private bool _isCurrentRowChanged;

		/// <summary>
		/// True when the last CurrentRowChanged moved to another row value, false when the same row
		/// only got another index (after a sort or a filter).
		/// </summary>
		[System.ComponentModel.Browsable( false )]
		public bool IsCurrentRowChanged
		{
			get { return _isCurrentRowChanged; }
		}

		private void NoteCurrentRow()
		{
			object value = SourceController.CurrentRow == null ? null : SourceController.CurrentRow.RowValue;
			_isCurrentRowChanged = !ReferenceEquals( value, _lastCurrentRowValue );
			_lastCurrentRowValue = value;
		}

		/// <summary>
		/// The value of the data property in the row at that index.
		/// </summary>
		public object GetCellValue( int rowIndex, string dataProperty )
		{
			return SourceController.GetValue( SourceController[rowIndex], dataProperty );
		}

		/// <summary>
		/// Writes the value into the data property of each of the given rows.
		/// </summary>
		public void SetCellValue( JournalDataRow rows, string dataProperty, object value )
		{
			foreach ( RowContext row in rows.Rows )
				SourceController.SetValue( row, dataProperty, value );
			Invalidate( true );
		}

		/// <summary>
		/// Selects the row at that index and no other.
		/// </summary>
		public void SelectSingleRow( int rowIndex )
		{
			if ( rowIndex < 0 )
				return;
			SourceController.UnSelectAll();
			SourceController.SelectRow( rowIndex );
		}

		/// <summary>
		/// Makes current the first row whose data row meets the condition (a DataTable.Select
		/// expression such as "CHANGE_ID = 5").
		/// </summary>
		public void SetCurrentRowByCondition( string condition )
		{
			RowContext first = SourceController.Rows.FirstOrDefault( x => x.Row != null && x.Row.RowState != DataRowState.Deleted && x.Row.Table != null );
			if ( first == null )
				return;
			HashSet<DataRow> found = new HashSet<DataRow>( first.Row.Table.Select( condition ) );
			RowContext row = SourceController.Rows.FirstOrDefault( x => x.Row != null && found.Contains( x.Row ) );
			if ( row != null )
				SourceController.CurrentRow = row;
		}

		/// <summary>
		/// Opens the editor of the current cell, as a click into it does.
		/// </summary>
		public void OpenGridEditors()
		{
			if ( Grid.CurrentCell != null && !Grid.CurrentCell.ReadOnly )
				Grid.BeginEdit( false );
		}
	}

	/// <summary>
	/// The rows of a grid an edit is made on: the selected rows (the current row when none is
	/// selected), or only the current row.
	/// </summary>
	public class JournalDataRow
	{
		private readonly List<RowContext> _rows = new List<RowContext>();

		public JournalDataRow( BramelorGrid grid, bool selected )
		{
			ControllerBase controller = grid.SourceController;
			if ( selected && controller.SelectedRows.Count > 0 )
				_rows.AddRange( controller.SelectedRows );
			else if ( controller.CurrentRow != null )
				_rows.Add( controller.CurrentRow );
		}

		public IEnumerable<RowContext> Rows
		{
			get { return _rows; }
		}
	}
}
