/*
 * Filters a rates-changes table through its DefaultView.RowFilter, driven by three radio buttons
 * (total, valid, invalid changes), each enabling its own group of check boxes. Five of the
 * total-group boxes also have arrow buttons whose popup menus split that change type into
 * sub-types such as "new/same" or "close/same". Initialize wires up bindings and event handlers,
 * and CalculateFilterItemsCount writes row counts into the labels and builds the popup menus.
 * Every check box, radio or menu change ends in GetRateListFilterExpression, which reads the state
 * of all these controls and returns one filter string. The _checkByChecked flag keeps the check
 * boxes and their menus from overwriting each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.Application;
using System.Data;

namespace Bramelor.Interconnect.App
{
	public partial class RatesChangesFilterPanel : UserControl
	{
		/// <summary>
		/// Table that both count queries and the row filter run against; assigned in Initialize, so
		/// neither public method works before that call.
		/// </summary>
		private RatesChangesDataSet.RATES_CHANGESDataTable _ratesChangesTable;
		/// <summary>
		/// False only while code sets a check box's CheckState from its menu; the shared handler
		/// returns early then, so the menu's partial selection is not overwritten.
		/// </summary>
		private bool _checkByChecked = true;
        /// <summary>
        /// Extra filter clause; when non-empty it is ANDed onto whatever the active group produces.
        /// </summary>
        private string countryCodeFilter;
		public RatesChangesFilterPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Stores the table and wires the controls. The popup menus these handlers use are only
		/// assigned later by CalculateFilterItemsCount.
		/// </summary>
		public void Initialize( RatesChangesDataSet.RATES_CHANGESDataTable ratesChangesTable )
		{
			_ratesChangesTable = ratesChangesTable;

			// The five arrow buttons get the same image and square style; each opens the popup
			// menu for its neighbouring check box.
			cButton3.Image = Properties.Resources.arrowlatentcontIL;
			cButton3.ImageCustomIndex = 0;
			cButton3.ButtonStyle = ButtonStyle.Square;
			// Shows the button's current PopupMenuStrip just below its bottom edge (y = button
			// height).
			cButton3.Click += new EventHandler( ( x, y ) =>
			{
				cButton3.PopupMenuStrip.Show( cButton3, new System.Drawing.Point( 0, cButton3.Height ) );
			} );

			cButton4.Image = Properties.Resources.arrowlatentcontIL;
			cButton4.ImageCustomIndex = 0;
			cButton4.ButtonStyle = ButtonStyle.Square;
			cButton4.Click += new EventHandler( ( x, y ) =>
			{
				cButton4.PopupMenuStrip.Show( cButton4, new System.Drawing.Point( 0, cButton4.Height ) );
			} );

			cButton6.Image = Properties.Resources.arrowlatentcontIL;
			cButton6.ImageCustomIndex = 0;
			cButton6.ButtonStyle = ButtonStyle.Square;
			cButton6.Click += new EventHandler( ( x, y ) =>
			{
				cButton6.PopupMenuStrip.Show( cButton6, new System.Drawing.Point( 0, cButton6.Height ) );
			} );

			cButton7.Image = Properties.Resources.arrowlatentcontIL;
			cButton7.ImageCustomIndex = 0;
			cButton7.ButtonStyle = ButtonStyle.Square;
			cButton7.Click += new EventHandler( ( x, y ) =>
			{
				cButton7.PopupMenuStrip.Show( cButton7, new System.Drawing.Point( 0, cButton7.Height ) );
			} );
						
			cButton8.Image = Properties.Resources.arrowlatentcontIL;
			cButton8.ImageCustomIndex = 0;
			cButton8.ButtonStyle = ButtonStyle.Square;
			cButton8.Click += new EventHandler( ( x, y ) =>
			{
				cButton8.PopupMenuStrip.Show( cButton8, new System.Drawing.Point( 0, cButton8.Height ) );
			} );

			// All boxes start checked, so no rows are excluded. The CheckStateChanged handlers are
			// attached further down, so these assignments don't run the filter.
			cCheckBox1.Checked = true;
			cCheckBox2.Checked = true;
			cCheckBox3.Checked = true;
			cCheckBox4.Checked = true;
			cCheckBox5.Checked = true;
			cCheckBox6.Checked = true;
			cCheckBox7.Checked = true;
			cCheckBox8.Checked = true;
			cCheckBox9.Checked = true;
			cCheckBox10.Checked = true;
			cCheckBox11.Checked = true;
			
			// A box can only be edited while its group's radio button is selected: boxes 1–6 go
			// with the total radio, 7–9 with valid, 10–11 with invalid.
			cCheckBox1.DataBindings.Add( "Enabled", cRadioButton3, "Checked" );
			cCheckBox2.DataBindings.Add( "Enabled", cRadioButton3, "Checked" );
			cCheckBox3.DataBindings.Add( "Enabled", cRadioButton3, "Checked" );
			cCheckBox4.DataBindings.Add( "Enabled", cRadioButton3, "Checked" );
			cCheckBox5.DataBindings.Add( "Enabled", cRadioButton3, "Checked" );
			cCheckBox6.DataBindings.Add( "Enabled", cRadioButton3, "Checked" );

			cCheckBox7.DataBindings.Add( "Enabled", cRadioButton4, "Checked" );
			cCheckBox8.DataBindings.Add( "Enabled", cRadioButton4, "Checked" );
			cCheckBox9.DataBindings.Add( "Enabled", cRadioButton4, "Checked" );

			cCheckBox10.DataBindings.Add( "Enabled", cRadioButton5, "Checked" );
			cCheckBox11.DataBindings.Add( "Enabled", cRadioButton5, "Checked" );

			// All five arrow buttons belong to the total group.
			cButton3.DataBindings.Add( "Enabled", cRadioButton3, "Checked" );
			cButton4.DataBindings.Add( "Enabled", cRadioButton3, "Checked" );
			cButton6.DataBindings.Add( "Enabled", cRadioButton3, "Checked" );
			cButton7.DataBindings.Add( "Enabled", cRadioButton3, "Checked" );
			cButton8.DataBindings.Add( "Enabled", cRadioButton3, "Checked" );
			
			// Shared handler for every check box and radio. It syncs a box's menu items to the
			// box, then rebuilds and applies the row filter.
			EventHandler eventHandler = new EventHandler( ( x, y ) => 
			{
				// Skipped while a menu handler is setting a box to reflect its items, otherwise
				// the items would all be forced to the box's Checked value.
				if ( !_checkByChecked )
					return;

				CContextMenuStrip contextMenu = null;

				// Matches the sender by control name. Only the five boxes with arrow buttons have
				// menus; cCheckBox4, the condition boxes and the radios leave contextMenu null.
				switch ( ( x as Control ).Name )
				{
					case "cCheckBox1":
						contextMenu = cButton3.PopupMenuStrip as CContextMenuStrip;
						break;
					case "cCheckBox2":
						contextMenu = cButton4.PopupMenuStrip as CContextMenuStrip;
						break;
					case "cCheckBox3":
						contextMenu = cButton6.PopupMenuStrip as CContextMenuStrip;
						break;
					case "cCheckBox5":
						contextMenu = cButton7.PopupMenuStrip as CContextMenuStrip;
						break;
					case "cCheckBox6":
						contextMenu = cButton8.PopupMenuStrip as CContextMenuStrip;
						break;
				}
								
				if ( contextMenu != null )
				{
					// Clicking a box checks or unchecks every sub-type in its menu, e.g.
					// unchecking "same" unchecks "same", "new/same" and "close/same".
					foreach( CToolStripMenuItem item in contextMenu.Items )
					{
						item.Checked = ( x as CCheckBox ).Checked;
					}
				}

				string filterValue = GetRateListFilterExpression();
				Logger.Write( "RateList: " + filterValue );

				// Assigning RowFilter refilters the default view, which is the view of the table
				// shown elsewhere.
				_ratesChangesTable.DefaultView.RowFilter = filterValue;
			} );

			cCheckBox1.CheckStateChanged += eventHandler;
			cCheckBox2.CheckStateChanged += eventHandler;
			cCheckBox3.CheckStateChanged += eventHandler;
			cCheckBox4.CheckStateChanged += eventHandler;
			cCheckBox5.CheckStateChanged += eventHandler;
			cCheckBox6.CheckStateChanged += eventHandler;
			cCheckBox7.CheckStateChanged += eventHandler;
			cCheckBox8.CheckStateChanged += eventHandler;
			cCheckBox9.CheckStateChanged += eventHandler;
			cCheckBox10.CheckStateChanged += eventHandler;
			cCheckBox11.CheckStateChanged += eventHandler;

			// Switching radios changes which branch GetRateListFilterExpression takes, so the
			// filter is recomputed.
			cRadioButton3.CheckedChanged += eventHandler;
			cRadioButton4.CheckedChanged += eventHandler;
			cRadioButton5.CheckedChanged += eventHandler;

			// Double-clicking a radio toggles its whole group. If every box is fully Checked, all
			// are unchecked; otherwise all become Checked.
			CCheckBox[] cRadioButton3CheckBoxes = new CCheckBox[] { cCheckBox1, cCheckBox2, cCheckBox3, cCheckBox4, cCheckBox5, cCheckBox6 };
			cRadioButton3.DoubleClick += new EventHandler( ( x, y ) =>
			{
				// Example: boxes 1–6 Checked except box 2 Indeterminate, so isChecked is false and
				// all six are set Checked. Each change fires the shared handler, which re-checks
				// box 2's menu items.
				bool isChecked = cRadioButton3CheckBoxes.All( z => z.CheckState == CheckState.Checked );
				foreach( CCheckBox box in cRadioButton3CheckBoxes )
				{
					box.CheckState = isChecked ? CheckState.Unchecked : CheckState.Checked;
				}
			} );

			CCheckBox[] cRadioButton4CheckBoxes = new CCheckBox[] { cCheckBox7, cCheckBox8, cCheckBox9 };
			cRadioButton4.DoubleClick += new EventHandler( ( x, y ) =>
			{
				bool isChecked = cRadioButton4CheckBoxes.All( z => z.CheckState == CheckState.Checked );
				foreach ( CCheckBox box in cRadioButton4CheckBoxes )
				{
					box.CheckState = isChecked ? CheckState.Unchecked : CheckState.Checked;
				}
			} );

			CCheckBox[] cRadioButton5CheckBoxes = new CCheckBox[] { cCheckBox10, cCheckBox11 };
			cRadioButton5.DoubleClick += new EventHandler( ( x, y ) =>
			{
				bool isChecked = cRadioButton5CheckBoxes.All( z => z.CheckState == CheckState.Checked );
				foreach ( CCheckBox box in cRadioButton5CheckBoxes )
				{
					box.CheckState = isChecked ? CheckState.Unchecked : CheckState.Checked;
				}
			} );

			// Hint balloon placed at the mouse's horizontal position and just below the radio.
			cRadioButton3.MouseHover += new EventHandler( ( x, y ) =>
			{
				cRadioButton3.ShowBalloon( string.Empty, "Dbl-click to select/deselect all filter items in group", ToolTipIcon.None, AnchorStyles.None, new System.Drawing.Point( cRadioButton3.PointToClient( Control.MousePosition ).X, cRadioButton3.Height ) );
			} );
			cRadioButton4.MouseHover += new EventHandler( ( x, y ) =>
			{
				cRadioButton4.ShowBalloon( string.Empty, "Dbl-click to select/deselect all filter items in group", ToolTipIcon.None, AnchorStyles.None, new System.Drawing.Point( cRadioButton4.PointToClient( Control.MousePosition ).X, cRadioButton4.Height ) );
			} );
			cRadioButton5.MouseHover += new EventHandler( ( x, y ) =>
			{
				cRadioButton5.ShowBalloon( string.Empty, "Dbl-click to select/deselect all filter items in group", ToolTipIcon.None, AnchorStyles.None, new System.Drawing.Point( cRadioButton5.PointToClient( Control.MousePosition ).X, cRadioButton5.Height ) );
			} );

		}

		/// <summary>
		/// Refreshes every label with row counts and rebuilds the five popup menus with all items
		/// checked. It then re-applies the filter. It can be called again after the table's data
		/// changes; each call replaces the menus.
		/// </summary>
		public void CalculateFilterItemsCount()
		{
			// DataTable.Select runs on the table's rows, not the filtered view, so the counts
			// ignore the current filter. Select() with no expression returns every row, giving the
			// total. Valid means CHANGE_CONDITION 2 or more; invalid means 0 or 1.
			cRadioButton3.Text = string.Format( "Total changes ({0})", _ratesChangesTable.Select().Length );
			cRadioButton4.Text = string.Format( "Valid changes ({0})", _ratesChangesTable.Select( "CHANGE_CONDITION >= 2" ).Length );
			cRadioButton5.Text = string.Format( "Invalid changes ({0})", _ratesChangesTable.Select( "CHANGE_CONDITION >= 0 AND CHANGE_CONDITION < 2" ).Length );

			// A box's count covers its plain type plus the new/ and close/ variants its menu
			// lists. For example, 5 "same", 2 "new/same" and 1 "close/same" show "same (8)".
			cCheckBox1.Text = string.Format( "same ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'same' or CHANGE_TYPE = 'new/same' or CHANGE_TYPE = 'close/same'" ).Length );
			cCheckBox2.Text = string.Format( "increase ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'increase' or CHANGE_TYPE = 'new/increase' or CHANGE_TYPE = 'close/increase'" ).Length );
			cCheckBox3.Text = string.Format( "decrease ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'decrease' or CHANGE_TYPE = 'new/decrease' or CHANGE_TYPE = 'close/decrease'" ).Length );
			cCheckBox4.Text = string.Format( "new ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'new'" ).Length );
			cCheckBox5.Text = string.Format( "close ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'close' or CHANGE_TYPE = 'auto close'" ).Length );
			cCheckBox6.Text = string.Format( "changed ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'changed' or CHANGE_TYPE = 'new/changed' or CHANGE_TYPE = 'close/changed'" ).Length );

			cCheckBox7.Text = string.Format( "with warnings ({0})", _ratesChangesTable.Select( "CHANGE_CONDITION = 2" ).Length );
			cCheckBox8.Text = string.Format( "ok ({0})", _ratesChangesTable.Select( "CHANGE_CONDITION = 3" ).Length );
			cCheckBox9.Text = string.Format( "applied to rates ({0})", _ratesChangesTable.Select( "CHANGE_CONDITION = 4" ).Length );

			cCheckBox10.Text = string.Format( "with errors ({0})", _ratesChangesTable.Select( "CHANGE_CONDITION = 1" ).Length );
			cCheckBox11.Text = string.Format( "not checked ({0})", _ratesChangesTable.Select( "CHANGE_CONDITION = 0" ).Length );

			CContextMenuStrip contextMenu = null;
			CToolStripMenuItem toolStripItem = null;
			// Shared by all five menus. It rebuilds and applies the filter after an item is
			// toggled.
			Action itemClicked = new Action( () =>
			{
				string filterValue = GetRateListFilterExpression();
				Logger.Write( "RateList: " + filterValue );

				_ratesChangesTable.DefaultView.RowFilter = filterValue;
			} );
			#region cButton3
			{
				// Each region builds a fresh menu. The order of items added here must match the
				// filterItems arrays in GetRateListFilterExpression, which pair them by index.
				contextMenu = new CContextMenuStrip();
				toolStripItem = new CToolStripMenuItem();
				toolStripItem.Text = string.Format( "same ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'same'" ).Length );
				toolStripItem.Checked = true;
				contextMenu.Items.Add( toolStripItem );

				toolStripItem = new CToolStripMenuItem();
				toolStripItem.Text = string.Format( "new/same ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'new/same'" ).Length );
				toolStripItem.Checked = true;
				contextMenu.Items.Add( toolStripItem );

				toolStripItem = new CToolStripMenuItem();
				toolStripItem.Text = string.Format( "close/same ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'close/same'" ).Length );
				toolStripItem.Checked = true;
				contextMenu.Items.Add( toolStripItem );

				// Toggles the clicked item by hand, then derives the box state from all items: all
				// checked gives Checked, none gives Unchecked, a mix gives Indeterminate.
				contextMenu.ItemClicked += new ToolStripItemClickedEventHandler( ( x, y ) =>
				{
					CToolStripMenuItem selectedItem = ( y.ClickedItem as CToolStripMenuItem );
					selectedItem.Checked = !selectedItem.Checked;

					CheckState sameChecked;
					// Example: "same" and "close/same" checked, "new/same" unchecked, so the box
					// becomes Indeterminate.
					if ( ( x as ContextMenuStrip ).Items.Cast<CToolStripMenuItem>().All( z => z.Checked ) )
						sameChecked = CheckState.Checked;
					else if ( ( x as ContextMenuStrip ).Items.Cast<CToolStripMenuItem>().All( z => !z.Checked ) )
						sameChecked = CheckState.Unchecked;
					else
						sameChecked = CheckState.Indeterminate;

					// The flag is cleared so the shared handler, fired by this CheckState change,
					// leaves the mixed menu selection intact. The finally block restores it even
					// if the assignment throws.
					try
					{
						_checkByChecked = false;
						cCheckBox1.CheckState = sameChecked;
					}
					finally
					{
						_checkByChecked = true;
					}

					// The shared handler was suppressed, so the filter is applied here instead.
					itemClicked();
				} );

				// Replaces any menu from an earlier call, so the arrow button's click handler
				// shows this one.
				cButton3.PopupMenuStrip = contextMenu;
			}
			#endregion

			#region cButton4
			{
				contextMenu = new CContextMenuStrip();
				toolStripItem = new CToolStripMenuItem();
				toolStripItem.Text = string.Format( "increase ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'increase'" ).Length );
				toolStripItem.Checked = true;
				contextMenu.Items.Add( toolStripItem );

				toolStripItem = new CToolStripMenuItem();
				toolStripItem.Checked = true;
				toolStripItem.Text = string.Format( "new/increase ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'new/increase'" ).Length );
				contextMenu.Items.Add( toolStripItem );

				toolStripItem = new CToolStripMenuItem();
				toolStripItem.Text = string.Format( "close/increase ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'close/increase'" ).Length );
				toolStripItem.Checked = true;
				contextMenu.Items.Add( toolStripItem );

				contextMenu.ItemClicked += new ToolStripItemClickedEventHandler( ( x, y ) =>
				{
					CToolStripMenuItem selectedItem = ( y.ClickedItem as CToolStripMenuItem );
					selectedItem.Checked = !selectedItem.Checked;

					CheckState increaseChecked;
					if ( ( x as ContextMenuStrip ).Items.Cast<CToolStripMenuItem>().All( z => z.Checked ) )
						increaseChecked = CheckState.Checked;
					else if ( ( x as ContextMenuStrip ).Items.Cast<CToolStripMenuItem>().All( z => !z.Checked ) )
						increaseChecked = CheckState.Unchecked;
					else
						increaseChecked = CheckState.Indeterminate;

					try
					{
						_checkByChecked = false;
						cCheckBox2.CheckState = increaseChecked;
					}
					finally
					{
						_checkByChecked = true;
					}

					itemClicked();
				} );

				cButton4.PopupMenuStrip = contextMenu;
			}
			#endregion
			#region cButton6
			{
				contextMenu = new CContextMenuStrip();
				toolStripItem = new CToolStripMenuItem();
				toolStripItem.Text = string.Format( "decrease ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'decrease'" ).Length );
				toolStripItem.Checked = true;
				contextMenu.Items.Add( toolStripItem );

				toolStripItem = new CToolStripMenuItem();
				toolStripItem.Text = string.Format( "new/decrease ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'new/decrease'" ).Length );
				toolStripItem.Checked = true;
				contextMenu.Items.Add( toolStripItem );

				toolStripItem = new CToolStripMenuItem();
				toolStripItem.Text = string.Format( "close/decrease ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'close/decrease'" ).Length );
				toolStripItem.Checked = true;
				contextMenu.Items.Add( toolStripItem );

				contextMenu.ItemClicked += new ToolStripItemClickedEventHandler( ( x, y ) =>
				{
					CToolStripMenuItem selectedItem = ( y.ClickedItem as CToolStripMenuItem );
					selectedItem.Checked = !selectedItem.Checked;

					CheckState decreaseChecked;
					if ( ( x as ContextMenuStrip ).Items.Cast<CToolStripMenuItem>().All( z => z.Checked ) )
						decreaseChecked = CheckState.Checked;
					else if ( ( x as ContextMenuStrip ).Items.Cast<CToolStripMenuItem>().All( z => !z.Checked ) )
						decreaseChecked = CheckState.Unchecked;
					else
						decreaseChecked = CheckState.Indeterminate;

					try
					{
						_checkByChecked = false;
						cCheckBox3.CheckState = decreaseChecked;
					}
					finally
					{
						_checkByChecked = true;
					}

					itemClicked();
				} );

				cButton6.PopupMenuStrip = contextMenu;
			}
			#endregion
			#region cButton7
			{
				contextMenu = new CContextMenuStrip();
				toolStripItem = new CToolStripMenuItem();
				toolStripItem.Text = string.Format( "close ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'close'" ).Length );
				toolStripItem.Checked = true;
				contextMenu.Items.Add( toolStripItem );

				toolStripItem = new CToolStripMenuItem();
				toolStripItem.Text = string.Format( "auto close ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'auto close'" ).Length );
				toolStripItem.Checked = true;
				contextMenu.Items.Add( toolStripItem );

				contextMenu.ItemClicked += new ToolStripItemClickedEventHandler( ( x, y ) =>
				{
					CToolStripMenuItem selectedItem = ( y.ClickedItem as CToolStripMenuItem );
					selectedItem.Checked = !selectedItem.Checked;

					CheckState closeChecked;
					if ( ( x as ContextMenuStrip ).Items.Cast<CToolStripMenuItem>().All( z => z.Checked ) )
						closeChecked = CheckState.Checked;
					else if ( ( x as ContextMenuStrip ).Items.Cast<CToolStripMenuItem>().All( z => !z.Checked ) )
						closeChecked = CheckState.Unchecked;
					else
						closeChecked = CheckState.Indeterminate;

					try
					{
						_checkByChecked = false;
						cCheckBox5.CheckState = closeChecked;
					}
					finally
					{
						_checkByChecked = true;
					}

					itemClicked();
				} );

				cButton7.PopupMenuStrip = contextMenu;
			}
			#endregion
			#region cButton8
			{
				contextMenu = new CContextMenuStrip();
				toolStripItem = new CToolStripMenuItem();
				toolStripItem.Text = string.Format( "changed ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'changed'" ).Length );
				toolStripItem.Checked = true;
				contextMenu.Items.Add( toolStripItem );

				toolStripItem = new CToolStripMenuItem();
				toolStripItem.Text = string.Format( "new/changed ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'new/changed'" ).Length );
				toolStripItem.Checked = true;
				contextMenu.Items.Add( toolStripItem );

				toolStripItem = new CToolStripMenuItem();
				toolStripItem.Text = string.Format( "close/changed ({0})", _ratesChangesTable.Select( "CHANGE_TYPE = 'close/changed'" ).Length );
				toolStripItem.Checked = true;
				contextMenu.Items.Add( toolStripItem );

				contextMenu.ItemClicked += new ToolStripItemClickedEventHandler( ( x, y ) =>
				{
					CToolStripMenuItem selectedItem = ( y.ClickedItem as CToolStripMenuItem );
					selectedItem.Checked = !selectedItem.Checked;

					CheckState closeChecked;
					if ( ( x as ContextMenuStrip ).Items.Cast<CToolStripMenuItem>().All( z => z.Checked ) )
						closeChecked = CheckState.Checked;
					else if ( ( x as ContextMenuStrip ).Items.Cast<CToolStripMenuItem>().All( z => !z.Checked ) )
						closeChecked = CheckState.Unchecked;
					else
						closeChecked = CheckState.Indeterminate;

					try
					{
						_checkByChecked = false;
						cCheckBox6.CheckState = closeChecked;
					}
					finally
					{
						_checkByChecked = true;
					}

					itemClicked();
				} );

				cButton8.PopupMenuStrip = contextMenu;
			}
			#endregion

			// The rebuilt menus have every item checked, so a partly checked box is set to
			// checked and the filter is applied again to match the menus.
			try
			{
				_checkByChecked = false;
				foreach ( CCheckBox box in new CCheckBox[] { cCheckBox1, cCheckBox2, cCheckBox3, cCheckBox5, cCheckBox6 } )
					if ( box.CheckState == CheckState.Indeterminate )
						box.CheckState = CheckState.Checked;
			}
			finally
			{
				_checkByChecked = true;
			}

			// Runs even if no box changed, so the view matches the newly rebuilt menus and counts.
			itemClicked();
		}

		/// <summary>
		/// Builds the row-filter string from the selected radio's group. Each excluded category
		/// adds one clause; the clauses are combined with "and", so a row must pass all of them.
		/// </summary>
		private string GetRateListFilterExpression()
		{
			string expression = string.Empty;
			List<string> filters = new List<string>();
			if ( cRadioButton3.Checked )
			{
				// An unchecked box excludes all of its sub-types. If it is checked, the menu
				// decides which sub-types to exclude.
				if ( !cCheckBox1.Checked )
					filters.Add( "CHANGE_TYPE <> 'same' and CHANGE_TYPE <> 'new/same' and CHANGE_TYPE <> 'close/same'" );
				else
				{
					// Adds a clause only when the menu is partly checked. A fully checked menu
					// excludes nothing from this type.
					CToolStripMenuItem[] contextMenu = cButton3.PopupMenuStrip.Items.Cast<CToolStripMenuItem>().ToArray();
					if ( !contextMenu.All( x => x.Checked ) )
					{
						List<string> invalidFilters = new List<string>();
						string[] filterItems = new string[] { "same", "new/same", "close/same" };

						// Menu item i and filterItems[i] refer to the same sub-type, given the
						// order the menu was built in.
						for ( int i = 0; i < filterItems.Length; i++ )
							if ( !contextMenu[i].Checked )
								invalidFilters.Add( filterItems[i] );

						// Example: "new/same" and "close/same" unchecked give "CHANGE_TYPE <>
						// 'new/same' and CHANGE_TYPE <> 'close/same'".
						filters.Add( string.Join( " and ", invalidFilters.Select( x => string.Format( "CHANGE_TYPE <> '{0}'", x ) ).ToArray() ) );
					}
				}

				if ( !cCheckBox2.Checked )
					filters.Add( "CHANGE_TYPE <> 'increase' and CHANGE_TYPE <> 'new/increase' and CHANGE_TYPE <> 'close/increase'" );
				else
				{
					CToolStripMenuItem[] contextMenu = cButton4.PopupMenuStrip.Items.Cast<CToolStripMenuItem>().ToArray();
					if ( !contextMenu.All( x => x.Checked ) )
					{
						List<string> invalidFilters = new List<string>();
						string[] filterItems = new string[] { "increase", "new/increase", "close/increase" };

						for ( int i = 0; i < filterItems.Length; i++ )
							if ( !contextMenu[i].Checked )
								invalidFilters.Add( filterItems[i] );

						filters.Add( string.Join( " and ", invalidFilters.Select( x => string.Format( "CHANGE_TYPE <> '{0}'", x ) ).ToArray() ) );
					}
				}

				if ( !cCheckBox3.Checked )
					filters.Add( "CHANGE_TYPE <> 'decrease' and CHANGE_TYPE <> 'new/decrease' and CHANGE_TYPE <> 'close/decrease'" );
				else
				{
					CToolStripMenuItem[] contextMenu = cButton6.PopupMenuStrip.Items.Cast<CToolStripMenuItem>().ToArray();
					if ( !contextMenu.All( x => x.Checked ) )
					{
						List<string> invalidFilters = new List<string>();
						string[] filterItems = new string[] { "decrease", "new/decrease", "close/decrease" };

						for ( int i = 0; i < filterItems.Length; i++ )
							if ( !contextMenu[i].Checked )
								invalidFilters.Add( filterItems[i] );

						filters.Add( string.Join( " and ", invalidFilters.Select( x => string.Format( "CHANGE_TYPE <> '{0}'", x ) ).ToArray() ) );
					}
				}

				// "new" has no menu, so only the box itself counts.
				if ( !cCheckBox4.Checked )
					filters.Add( "CHANGE_TYPE <> 'new'" );

				if ( !cCheckBox5.Checked )
					filters.Add( "CHANGE_TYPE <> 'close' and CHANGE_TYPE <> 'auto close'" );
				else
				{
					CToolStripMenuItem[] contextMenu = cButton7.PopupMenuStrip.Items.Cast<CToolStripMenuItem>().ToArray();
					if ( !contextMenu.All( x => x.Checked ) )
					{
						List<string> invalidFilters = new List<string>();
						string[] filterItems = new string[] { "close", "auto close" };

						for ( int i = 0; i < filterItems.Length; i++ )
							if ( !contextMenu[i].Checked )
								invalidFilters.Add( filterItems[i] );

						filters.Add( string.Join( " and ", invalidFilters.Select( x => string.Format( "CHANGE_TYPE <> '{0}'", x ) ).ToArray() ) );
					}
				}

				if ( !cCheckBox6.Checked )
					filters.Add( "CHANGE_TYPE <> 'changed' and CHANGE_TYPE <> 'new/changed' and CHANGE_TYPE <> 'close/changed'" );
				else
				{
					CToolStripMenuItem[] contextMenu = cButton8.PopupMenuStrip.Items.Cast<CToolStripMenuItem>().ToArray();
					if ( !contextMenu.All( x => x.Checked ) )
					{
						List<string> invalidFilters = new List<string>();
						string[] filterItems = new string[] { "changed", "new/changed", "close/changed" };

						for ( int i = 0; i < filterItems.Length; i++ )
							if ( !contextMenu[i].Checked )
								invalidFilters.Add( filterItems[i] );

						filters.Add( string.Join( " and ", invalidFilters.Select( x => string.Format( "CHANGE_TYPE <> '{0}'", x ) ).ToArray() ) );
					}
				}
			}
			else if (cRadioButton4.Checked)
			{
				// Each unchecked box adds its exclusion together with "> 1", so only valid rows
				// remain. Example: only cCheckBox7 unchecked gives "(CHANGE_CONDITION <> 2 and
				// CHANGE_CONDITION > 1) and (CHANGE_CONDITION > 1)", leaving conditions 3 and 4.
				if (!cCheckBox7.Checked)
				    filters.Add("CHANGE_CONDITION <> 2 and CHANGE_CONDITION > 1");
				if (!cCheckBox8.Checked)
				    filters.Add("CHANGE_CONDITION <> 3 and CHANGE_CONDITION > 1");
				if (!cCheckBox9.Checked)
				    filters.Add("CHANGE_CONDITION <> 4 and CHANGE_CONDITION > 1");

				// With every box checked no exclusion is added, and this clause alone limits the
				// view to conditions 2–4.
				if (cCheckBox7.Checked || cCheckBox8.Checked || cCheckBox9.Checked)
				    filters.Add("CHANGE_CONDITION > 1");
			}
			else if ( cRadioButton5.Checked )
			{
				// Mirrors the valid branch for conditions 0 and 1. Each exclusion also keeps "<
				// 2".
				if ( !cCheckBox10.Checked )
					filters.Add( "CHANGE_CONDITION <> 1 and CHANGE_CONDITION < 2" );
				if ( !cCheckBox11.Checked )
					filters.Add( "CHANGE_CONDITION <> 0 and CHANGE_CONDITION < 2" );
				if ( cCheckBox10.Checked && cCheckBox10.Checked )
					filters.Add( "CHANGE_CONDITION < 2" );
			}

		    // Added after the group clauses, so it applies whichever radio is selected.
		    if (!string.IsNullOrEmpty(countryCodeFilter))
		    {
		        filters.Add(countryCodeFilter);
		    }

			// A single clause is used as is. Otherwise each clause is wrapped in parentheses, so
			// its own "and"/"<>" parts stay grouped. Example: ["CHANGE_TYPE <> 'new'", "X"]
			// becomes "(CHANGE_TYPE <> 'new') and (X)".
			if ( filters.Count == 1 )
				expression = filters[0];
			else
				expression = string.Join( " and ", filters.Select( x => string.Format( "({0})", x ) ).ToArray() );

			// With no clauses, string.Join over an empty list gives an empty string. As a
			// RowFilter that shows every row.
			return expression;
		}
	}
}
