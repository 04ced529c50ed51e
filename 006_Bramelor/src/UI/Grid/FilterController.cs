/*
 * Connects a grid's filter notifications to GridFilter instances. The constructor subscribes to
 * the receiver's ShowFilterDialog and AddFilterItem events. Quick choices from the header list go
 * to a GridFilter created on first use. The custom dialog uses a second GridFilter hosted by a
 * pop-up manager, which is created on the first request and shown again on later ones. NeedFilter
 * events from both filters are passed on through this class's NeedFilter event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
	sealed class FilterController
	{
		#region Events


		/// <summary>
		/// Filter for quick header choices; it is a separate instance from the dialog's GridFilter.
		/// </summary>
		GridFilter _gridFilter;
    PopUpManager<GridFilter> popUpManager;
		/// <summary>
		/// Last column and value applied as an Item filter; choosing the same pair again does
		/// nothing until All clears it.
		/// </summary>
		string _previousColumn;
		string _previousValue;
    readonly IFilterNotify _receiver;

    
    public event EventHandler<NeedFilterEventArgs> NeedFilter;

    public FilterController(IFilterNotify receiver)
		{
			_receiver = receiver;
			_receiver.ShowFilterDialog += 
				FilterNotify_ShowFilterDialog;
			_receiver.AddFilterItem += 
				FilterNotify_AddFilterItem;
		}

    /// <summary>
    /// Gives a GridFilter the receiver's current binding source and target column and passes its
    /// NeedFilter on. Each instance goes through here once, so the handler is attached only once.
    /// </summary>
    void InitializeGridFilter(GridFilter gridFilter)
    {
      gridFilter.CurrentBindingSouce = _receiver.BindingSource;
      gridFilter.GenerateField();
      gridFilter.SetCurrentColumn(_receiver.FilterTargetColumn.DataPropertyName);
      gridFilter.NeedFilter += new EventHandler<NeedFilterEventArgs>(gridFilter_NeedFilter);
    }

    void gridFilter_NeedFilter(object sender, NeedFilterEventArgs e)
    {
      if (NeedFilter != null)
			  NeedFilter(this, e);
    }

		void FilterNotify_AddFilterItem
			(object sender, CallFilterEventArgs e)
		{
			if (_gridFilter == null)
			{
				_gridFilter = new GridFilter();
        InitializeGridFilter(_gridFilter);
			}

			switch (e.FilterItemType)
			{
				case FilterItemType.Item:
					// The comparison uses the ToString text, so two values with the same text
					// count as the same choice.
					if (_previousColumn == _receiver.FilterTargetColumn.DataPropertyName &&
						_previousValue == e.Item.ToString())
						return;
					_previousColumn = _receiver.FilterTargetColumn.DataPropertyName;
					_previousValue = e.Item.ToString();
					_gridFilter
						.SetCurrentColumn(_receiver.FilterTargetColumn.DataPropertyName);
          _gridFilter.AddColumnEqualFilter(_receiver.FilterTargetColumn.DataPropertyName, e.Item.ToString());
					break;
				case FilterItemType.All:
					_gridFilter.RemoveFilters();
					_previousColumn = null;
					_previousValue = null;
					break;
				// The Blanks and NonBlanks cases leave the remembered pair unchanged, so choosing
				// that same value again afterwards is still skipped.
				case FilterItemType.NonBlanks:
					_gridFilter
						.SetCurrentColumn(_receiver.FilterTargetColumn.DataPropertyName);
					_gridFilter.AddNonBlunkColumnFilter(_receiver.FilterTargetColumn.DataPropertyName);
					break;
				case FilterItemType.Blanks:
					_gridFilter
						.SetCurrentColumn(_receiver.FilterTargetColumn.DataPropertyName);
					_gridFilter.AddBlunkColumnFilter(_receiver.FilterTargetColumn.DataPropertyName);
					break;

			}
		}

    void FilterNotify_ShowFilterDialog(object sender, EventArgs e)
		{
			var location = _receiver.PoUpPoint;

      // The first request creates the pop-up at the given point; later requests show the existing
      // drop-down again and move it to the new column.
      if (popUpManager == null)
      {
				popUpManager = PopUpManager<GridFilter>.GetInstance((Control)sender, false, location);
				InitializeGridFilter(popUpManager.ChildControl);
				popUpManager.ChildControl.Focus();
			}
			else
			{
				// move filter pane to the given location
				var screen = Screen.FromPoint(location);
				var toolStripDropDown = popUpManager.ChildControl.Parent as ToolStripDropDown;
				// Inside the screen's working area the drop-down opens at the point; otherwise it
				// is moved up by its own height plus one pixel, e.g. height 200 at Y 900 opens at
				// Y 699.
				if (screen.WorkingArea.Contains(location))
					toolStripDropDown.Show(((Control)sender), location, ToolStripDropDownDirection.Right);
				else
					toolStripDropDown.Show(((Control)sender), new Point(location.X, location.Y-toolStripDropDown.Height-1), ToolStripDropDownDirection.Right);

				popUpManager.ChildControl
					.SetCurrentColumn(_receiver.FilterTargetColumn.DataPropertyName);
				popUpManager.ChildControl.Focus();
			}
		}
		#endregion
	}
}
