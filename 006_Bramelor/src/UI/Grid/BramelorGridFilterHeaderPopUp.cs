/*
 * Builds the drop-down list shown under a grid column header for quick filtering.
 * InitializeValueList reads one property from every controller row and fills two index-aligned
 * lists: bold entries for All, Custom, Blanks and NonBlanks, then one entry for each distinct
 * non-blank value, most frequent first. A virtual-mode ListView shows these entries. A click
 * closes the host drop-down and passes the choice to the parent grid view, either to open the
 * custom filter dialog or to add a filter item. PopUpManager must be set before the user clicks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;


namespace Bramelor.UI.Grid
{
	public partial class BramelorGridFilterHeaderPopUp : UserControl
	{
    public BramelorGridFilterHeaderPopUp()
		{
			InitializeComponent();
		}


    #region Fields

    /// <summary>
    /// Rows handed to the virtual ListView; entry i matches _valList[i].
    /// </summary>
    private List<ListViewItem> _listItems = new List<ListViewItem>();

	  /// <summary>
	  /// Raw value for each entry in _listItems: the special entries hold null, and only value
	  /// entries hold their grouped key.
	  /// </summary>
	  private List<object> _valList = new List<object>();

	  internal PopUpManager<BramelorGridFilterHeaderPopUp> PopUpManager { get; set; }

    #endregion Fields



    #region Methods

	/// <summary>
	/// The lists are not cleared here, so a second call appends to the entries already built.
	/// </summary>
	internal void InitializeValueList
        (ControllerBase controller, string dataPropertyName)
    {
      var view = (IBindingListView)controller.DataSource;

      // These are deferred queries, so they run when Count() is called below, and each run reads
      // every row through GetValue again.
      var blanks = controller.Rows.Where(o => BlankValue(controller.GetValue(o, dataPropertyName))).Select(o => new { PropertyValue = controller.GetValue(o, dataPropertyName) });
      var nonblanks = controller.Rows.Where(o => !BlankValue(controller.GetValue(o, dataPropertyName))).Select(o => new { PropertyValue = controller.GetValue(o, dataPropertyName) });
      // Groups rows by value with counts; e.g. values A, B, A, null give A:2, B:1, null:1, and the
      // null group is skipped later by BlankValue.
      var valList = from v in controller.Rows.Select(o => new { PropertyValue = controller.GetValue(o, dataPropertyName) })
                    group v by v.PropertyValue
                    into g
                    select new { g.Key, Count = g.Count() };

      var allSortedValList = valList.OrderByDescending(s => s.Count);


      // The All count comes from the underlying table's full row count when a DataView can be
      // found directly, built from a BindingSource bound to a DataSet table, or taken from a
      // BindingSource that wraps a DataView.
      var dataView = view as DataView;
      if (dataView == null)
      {
        var dataSource = view as BindingSource;
        if (dataSource != null && (dataSource.DataSource is DataSet && !string.IsNullOrEmpty(dataSource.DataMember)))
        {
          // A new DataView over the named table with the BindingSource's filter applied, so its
          // Count is the filtered row count shown on the Custom entry.
          dataView = new DataView(((DataSet)dataSource.DataSource).Tables[dataSource.DataMember]);
          dataView.RowFilter = dataSource.Filter;
        }
        else if (dataSource != null && (dataSource.DataSource as DataView != null))
          dataView = (dataSource.DataSource as DataView);
      }
      if (dataView != null)
      {
        var allItem = new ListViewItem("(All)");
        allItem.Tag = FilterItemType.All;
        allItem.Font = new Font(allItem.Font, FontStyle.Bold);
        // The format groups digits with spaces; e.g. 1234567 gives "1 234 567" and 0 gives "0".
        allItem.SubItems.Add(String.Format("{0:# ### ### ##0}", dataView.Table.Rows.Count));
        _listItems.Add(allItem);
        _valList.Add(null);

        var customItem = new ListViewItem("(Custom...)");
        customItem.Tag = FilterItemType.Custom;
        customItem.Font = new Font(customItem.Font, FontStyle.Bold);
        customItem.SubItems.Add(String.Format("{0:# ### ### ##0}", dataView.Count));
        _listItems.Add(customItem);
        _valList.Add(null);
      }
      else
      {
        // With no DataView, both entries show view.Count, the bound list's current count.
        var allItem = new ListViewItem("(All)");
        allItem.Tag = FilterItemType.All;
        allItem.Font = new Font(allItem.Font, FontStyle.Bold);
        allItem.SubItems.Add(String.Format("{0:# ### ### ##0}", view.Count));
        _listItems.Add(allItem);
        _valList.Add(null);

        var customItem = new ListViewItem("(Custom...)");
        customItem.Tag = FilterItemType.Custom;
        customItem.Font = new Font(customItem.Font, FontStyle.Bold);
        customItem.SubItems.Add(String.Format("{0:# ### ### ##0}", view.Count));
        _listItems.Add(customItem);
        _valList.Add(null);
      }

      var blanksCount = blanks.Count();
      var nonBlanksCount = nonblanks.Count();

      // Blanks and NonBlanks entries appear only when at least one row falls in that group.
      if (blanksCount > 0)
      {
        var allItem = new ListViewItem("(Blanks)");
        allItem.Tag = FilterItemType.Blanks;
        allItem.Font = new Font(allItem.Font, FontStyle.Bold);
        allItem.SubItems.Add(String.Format("{0:# ### ### ##0}", blanksCount));
        _listItems.Add(allItem);
        _valList.Add(null);
      }

      if (nonBlanksCount > 0)
      {
        var allItem = new ListViewItem("(NonBlanks)");
        allItem.Tag = FilterItemType.NonBlanks;
        allItem.Font = new Font(allItem.Font, FontStyle.Bold);
        allItem.SubItems.Add(String.Format("{0:# ### ### ##0}", nonBlanksCount));
        _listItems.Add(allItem);
        _valList.Add(null);
      }

      // A single WeekDaysTimeTable serves as the parse target for every value in the loop.
      var wdt = new WeekDaysTimeTable();
      wdt.CurrentCulture = WeekDaysTimeTable.RecommendCulture;

      foreach (var pair in allSortedValList)
      {
        if (BlankValue(pair.Key))
          continue;
        string presentText = pair.Key.ToString();
        // Only for the "Timeframes" property: a value that parses is shown as the table's text
        // with line breaks replaced by the culture's list separator and a space, while _valList
        // keeps the raw key.
        if (dataPropertyName == "Timeframes" && WeekDaysTimeTable.TryParse(pair.Key.ToString(), wdt))
          presentText = wdt.ToString().Replace(Environment.NewLine, wdt.CurrentCulture.TextInfo.ListSeparator + " ");
        
        var allItem = new ListViewItem(presentText);
        allItem.Tag = FilterItemType.Item;
        allItem.SubItems.Add(String.Format("{0:# ### ### ##0}", pair.Count));
        _listItems.Add(allItem);
        _valList.Add(pair.Key);
      }

      // Sets how many rows the ListView requests through RetrieveVirtualItem.
      listView1.VirtualListSize = _listItems.Count;
      listView1.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);
      listView1.Focus();

      
      // With fewer than 12 entries the control shrinks to fit, counting font height plus 13 pixels
      // for each row; e.g. 5 rows at font height 13 give 130. The height is only reduced, never
      // raised.
      if (_listItems.Count < 12)
      {
        int height = 0;

        for (int i = 0; i < _listItems.Count; ++i)
        {
          height += _listItems[i].Font.Height + 13;
        }

        if (height < this.Height)
          this.Height = height;
      }

      listView1.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.HeaderSize);
    }



    /// <summary>
    /// Null, DBNull and values whose text is empty or only whitespace are blank; e.g. "  " is blank
    /// but 0 is not.
    /// </summary>
    private bool BlankValue(object item)
    {
      if (item == null)
        return true;
      else if (item == DBNull.Value)
        return true;
      else
        return string.IsNullOrEmpty(item.ToString().Trim());
    }



    #endregion Methods


    #region EventHandling


    private void listView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
    {
      // An index outside the list leaves e.Item unset.
      if (e.ItemIndex >= 0 && e.ItemIndex < _listItems.Count)
      {
        e.Item = _listItems[e.ItemIndex];
      }
    }


    /// <summary>
    /// The drop-down closes even when nothing is selected. In virtual mode selectedItem.Index is
    /// the entry's position, which also indexes _valList.
    /// </summary>
    private void listView1_Click(object sender, EventArgs e)
    {
       ListViewItem selectedItem = null;

      if (listView1.SelectedIndices.Count > 0)
        selectedItem = _listItems[listView1.SelectedIndices[0]];

      PopUpManager.ToolStripDropDown.Close();

      if (selectedItem != null)
      {
        // Every entry's Tag was set to a FilterItemType in InitializeValueList.
        var filterType = (FilterItemType)selectedItem.Tag;

        if (filterType == FilterItemType.Custom)
        {
          ((BramelorGridView)(object)this.PopUpManager.ParentControl).OnShowFilterDialog();
        }
        else
        {
          ((BramelorGridView)(object)this.PopUpManager.ParentControl).OnAddFilterItem(new CallFilterEventArgs(filterType, _valList[selectedItem.Index]));
        }
      }
    }
		#endregion EventHandling
	}
}
