using System.Collections.Generic;

namespace Bramelor.UI.Grid
{
	public abstract partial class ControllerBase
	{
		/// <summary>
		/// True while the controller holds at least one row.
		/// </summary>
		public bool HasRow
		{
			get { return _allRows.Count > 0; }
		}

		/// <summary>
		/// Moves a row where the source moved its item. As in ManageItemChanged, list indexes are
		/// used as row indexes. The current row stays the same row, so no CurrentRowChanged fires.
		/// </summary>
		private void ManageMoveRows(CollectionChangedEventArgsAdapter e)
		{
			RowContext row = _allRows[e.OldStartingIndex];
			RowContext curRow = CurrentRow;

			_allRows.RemoveAt(e.OldStartingIndex);
			_allRows.Insert(e.NewStartingIndex, row);

			_currentRowIndex = _allRows.IndexOf(curRow);

			OnRowCollectionChanged(this,
				new CollectionChangedEventArgs(new List<RowContext> { row },
				new List<ChangedActions> { ChangedActions.Moved }));
		}
	}
}
