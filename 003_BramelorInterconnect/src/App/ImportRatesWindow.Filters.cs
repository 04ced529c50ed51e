/*
 * Builds the row-filter strings for the rate-change grid and the message grid, groups messages by
 * result code, saves edited rate changes, and refreshes the counts shown on the filter controls.
 * CalculateFilterItemsCount writes counts into the radio and check box captions and creates the
 * popup menus that GetRateListFilterExpression reads by position, so those menus must exist before
 * a filter is built with a category box checked. Clicking any popup item rebuilds the rate filter
 * and applies it to the rate table's default view. Saving commits the selected modified rows
 * inside a savepoint, reloads them and the gateway group's messages, then recounts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Bramelor.UI.Grid;
using Bramelor.Application;
using BLToolkit.DataAccess;
using BLToolkit.Data;
using Bramelor.Data;
using Bramelor.UI;
using System.Linq;
using System.Data;
using BLToolkit.Common;
using System.ComponentModel;

namespace Bramelor.Interconnect.App
{
    public partial class ImportRatesWindow : ApplicationWindow
    {
        /// <summary>
        /// Collects separate conditions in a list, one per excluded category plus the country and
        /// grid auto filters, and combines them at the end; the result is a DataView RowFilter
        /// expression over CHANGE_TYPE and CHANGE_CONDITION.
        /// </summary>
        private string GetRateListFilterExpression ()
        {
            string filterExpression = string.Empty; List<string> expressions = new List<string> ( );
            
            // Only one of the three mode radio buttons contributes terms: total mode filters by
            // CHANGE_TYPE families, while the valid and invalid modes filter by CHANGE_CONDITION.
            if ( cRadioButton3.Checked )
            {
                // An unchecked family box drops the plain type and its "new/" and "close/"
                // variants together; a checked box defers to its popup menu for finer choices.
                if ( !cCheckBox1.Checked ) 
                    expressions.Add ( "CHANGE_TYPE <> 'same' and CHANGE_TYPE <> 'new/same' and CHANGE_TYPE <> 'close/same'" );
                else
                {
                    // Items are matched to the types array by index, so the order here relies on
                    // the order in which CalculateFilterItemsCount adds the menu items.
                    CToolStripMenuItem[] items = cButton3.PopupMenuStrip.Items.Cast<CToolStripMenuItem> ( ).ToArray ( );

                    // When every sub-item is checked no term is added, so the whole family stays
                    // visible.
                    if ( !items.All ( x => x.Checked ) )
                    {
                        List<string> subExprs = new List<string> ( );

                        string[] types = new string [] { "same", "new/same", "close/same" };

                        // For example, with only "new/same" unchecked the term becomes CHANGE_TYPE
                        // <> 'new/same'; with all three unchecked it excludes all three, matching
                        // an unchecked family box.
                        for ( int i = 0 ; i < types.Length ; i++ )
                            if ( !items[ i ].Checked )
                                subExprs.Add ( types[ i ] );

                        expressions.Add ( string.Join ( " and ", subExprs.Select ( x => string.Format ( "CHANGE_TYPE <> '{0}'", x ) ).ToArray ( ) ) );
                    }
                }

                if ( !cCheckBox2.Checked ) 
                    expressions.Add ( "CHANGE_TYPE <> 'increase' and CHANGE_TYPE <> 'new/increase' and CHANGE_TYPE <> 'close/increase'" );
                else
                {
                    CToolStripMenuItem[] items = cButton4.PopupMenuStrip.Items.Cast<CToolStripMenuItem> ( ).ToArray ( );

                    if ( !items.All ( x => x.Checked ) )
                    {
                        List<string> subExprs = new List<string> ( );

                        string[] types = new string [] { "increase", "new/increase", "close/increase" };

                        for ( int i = 0 ; i < types.Length ; i++ )
                            if ( !items[ i ].Checked )
                                subExprs.Add ( types[ i ] );

                        expressions.Add ( string.Join ( " and ", subExprs.Select ( x => string.Format ( "CHANGE_TYPE <> '{0}'", x ) ).ToArray ( ) ) );
                    }
                }

                if ( !cCheckBox3.Checked )
                    expressions.Add ( "CHANGE_TYPE <> 'decrease' and CHANGE_TYPE <> 'new/decrease' and CHANGE_TYPE <> 'close/decrease'" );
                else
                {
                    CToolStripMenuItem[] items = cButton6.PopupMenuStrip.Items.Cast<CToolStripMenuItem> ( ).ToArray ( );

                    if ( !items.All ( x => x.Checked ) )
                    {
                        List<string> subExprs = new List<string> ( );

                        string[] types = new string [] { "decrease", "new/decrease", "close/decrease" };

                        for ( int i = 0 ; i < types.Length ; i++ )
                            if ( !items[ i ].Checked )
                                subExprs.Add ( types[ i ] );

                        expressions.Add ( string.Join ( " and ", subExprs.Select ( x => string.Format ( "CHANGE_TYPE <> '{0}'", x ) ).ToArray ( ) ) );
                    }
                }

                // The "new" family has no popup menu, so its box simply includes or excludes the
                // single type.
                if ( !cCheckBox4.Checked )
                    expressions.Add ( "CHANGE_TYPE <> 'new'" );

                // The close family covers the exact type 'close' and every type starting with
                // 'auto close', matched with a trailing-wildcard like.
                if ( !cCheckBox5.Checked )
                    expressions.Add ( "CHANGE_TYPE <> 'close' and CHANGE_TYPE not like 'auto close*'" );
                else
                {
                    CToolStripMenuItem[] items = cButton7.PopupMenuStrip.Items.Cast<CToolStripMenuItem> ( ).ToArray ( );

                    if ( !items.All ( x => x.Checked ) )
                    {
                        List<string> subExprs = new List<string> ( );

                        // These entries hold the whole comparison, operator included, because the
                        // two sub-items need different operators; they are formatted after
                        // "CHANGE_TYPE " below.
                        string[] types = new string [] { "<> 'close'", "not like 'auto close*'" };

                        for ( int i = 0 ; i < types.Length ; i++ )
                            if ( !items[ i ].Checked )
                                subExprs.Add ( types[ i ] );

                        expressions.Add ( string.Join ( " and ", subExprs.Select ( x => string.Format ( "CHANGE_TYPE {0}", x ) ).ToArray ( ) ) );
                    }
                }

                if ( !cCheckBox6.Checked )
                    expressions.Add ( "CHANGE_TYPE <> 'changed' and CHANGE_TYPE <> 'new/changed' and CHANGE_TYPE <> 'close/changed'" );
                else
                {
                    CToolStripMenuItem[] items = cButton8.PopupMenuStrip.Items.Cast<CToolStripMenuItem> ( ).ToArray ( );

                    if ( !items.All ( x => x.Checked ) )
                    {
                        List<string> subExprs = new List<string> ( );

                        string[] types = new string [] { "changed", "new/changed", "close/changed" };

                        for ( int i = 0 ; i < types.Length ; i++ )
                            if ( !items[ i ].Checked )
                                subExprs.Add ( types[ i ] );

                        expressions.Add ( string.Join ( " and ", subExprs.Select ( x => string.Format ( "CHANGE_TYPE <> '{0}'", x ) ).ToArray ( ) ) );

                    }
                }
            }
            else if ( cRadioButton4.Checked )
            {
                // In valid mode each term also carries "CHANGE_CONDITION > 1", so even the
                // exclusion terms alone keep invalid rows out. For example, with only the warnings
                // box checked the terms exclude 3 and 4 and keep condition 2 within the 2 to 4
                // range.
                if ( !cCheckBox7.Checked )
                    expressions.Add ( "CHANGE_CONDITION <> 2 and CHANGE_CONDITION > 1" );

                if ( !cCheckBox8.Checked )
                    expressions.Add ( "CHANGE_CONDITION <> 3 and CHANGE_CONDITION > 1" );

                if ( !cCheckBox9.Checked )
                    expressions.Add ( "CHANGE_CONDITION <> 4 and CHANGE_CONDITION > 1" );

                // Adds the bare valid-range restriction whenever at least one condition box is
                // checked.
                if ( cCheckBox7.Checked || cCheckBox8.Checked || cCheckBox9.Checked )
                    expressions.Add ( "CHANGE_CONDITION > 1" );
            }
            else if ( cRadioButton5.Checked )
            {
                // Invalid mode mirrors valid mode with the range "CHANGE_CONDITION < 2"; box 10
                // controls condition 1 and box 11 condition 0.
                if ( !cCheckBox10.Checked )
                    expressions.Add ( "CHANGE_CONDITION <> 1 and CHANGE_CONDITION < 2" );

                if ( !cCheckBox11.Checked )
                    expressions.Add ( "CHANGE_CONDITION <> 0 and CHANGE_CONDITION < 2" );

                if ( cCheckBox10.Checked || cCheckBox11.Checked ) 
                    expressions.Add ( "CHANGE_CONDITION < 2" );
            }

            // The country filter is appended as an already formed expression, independent of the
            // mode chosen above.
            if (!string.IsNullOrEmpty(countryCodeFilter))
            {
                expressions.Add(countryCodeFilter);
            }

            // The grid's own auto filter goes first in the list so it leads the combined
            // expression.
            if ( !string.IsNullOrEmpty ( bramelorGrid1.SourceController.AutoFilter ) )
                expressions.Insert ( 0, bramelorGrid1.SourceController.AutoFilter );

            // A single term is used as is; otherwise each term is wrapped in parentheses so its
            // inner "or" or "and" can't bind across terms, e.g. "A" and "B or C" give "(A) and (B
            // or C)". With no terms, joining yields an empty string.
            if ( expressions.Count == 1 )
                filterExpression = expressions[ 0 ];
            else
                filterExpression = string.Join ( " and ", expressions.Select ( x => string.Format ( "({0})", x ) ).ToArray ( ) );

            return filterExpression;
        }
        /// <summary>
        /// Builds the message grid's RowFilter from the show-errors, show-warnings, show-messages
        /// and show-all commands, treating RESULT_CODE 1000 to 1999 as errors, 2000 to 2999 as
        /// warnings and everything else as plain messages.
        /// </summary>
        private string GetMessageListFilterExpression ()
        {
            List<string> expressions = new List<string> ( );


            // Each hidden kind adds a term that excludes its code range; the terms are later
            // and-ed, so hiding errors and warnings leaves codes below 1000 or from 3000 up.
            if ( !_showErrorsCommand.Checked )
            {
                expressions.Add ( "RESULT_CODE < 1000 or RESULT_CODE >= 2000" );
            }

            if ( !_showWarningsCommand.Checked )
            {
                expressions.Add ( "RESULT_CODE < 2000 or RESULT_CODE >= 3000" );
            }

            // Hiding plain messages keeps only the error and warning ranges, 1000 up to but not
            // including 3000.
            if ( !_showMessagesCommand.Checked )
            {
                expressions.Add ( "RESULT_CODE >= 1000 and RESULT_CODE < 3000" );
            }

            // Without show-all, messages are narrowed to the rate change that is current in the
            // rate grid, matched on CHANGE_ID.
            if ( !_showAllCommand.Checked )
            {
                ListController<RatesChangesDataSet.RATES_CHANGESRow> ratesListGridCtrl = bramelorGrid1.SourceController as ListController<RatesChangesDataSet.RATES_CHANGESRow>;

                if ( ratesListGridCtrl.CurrentRowIndex != -1 )
                {
                    RatesChangesDataSet.RATES_CHANGESRow row = ratesListGridCtrl.CurrentRow;
                    // CHANGE_ID is read as a decimal and concatenated straight into the expression
                    // text.
                    decimal ratesChangeId = ( decimal ) row.GetValue ( "CHANGE_ID" );
                    expressions.Add ( "CHANGE_ID = " + ratesChangeId );
                }
                else
                {
                    // With no current rate row, a "CHANGE_ID = null" term is added in place of an
                    // id.
                    expressions.Add ( "CHANGE_ID = null" );
                }
            }

            // As with the rate filter, the message grid's auto filter is placed first.
            if ( !string.IsNullOrEmpty ( messageListGrid.SourceController.AutoFilter ) )
                expressions.Insert ( 0, messageListGrid.SourceController.AutoFilter );


            string filterExpression = string.Empty;

            // Combined the same way as the rate filter: one term unwrapped, several parenthesised
            // and joined with " and ", none giving an empty string.
            if ( expressions.Count == 1 )
                filterExpression = expressions[ 0 ];
            else
                filterExpression = string.Join ( " and ", expressions.Select ( x => string.Format ( "({0})", x ) ).ToArray ( ) );

            return filterExpression;
        }

        /// <summary>
        /// Hands the message data source a grouping function through GroupBy2, passing
        /// generateEvent on unchanged.
        /// </summary>
        private void ApplyGroupBy ( bool generateEvent = false )
        {
            ListController<RatesChangesDataSet.RATES_CHANGES_MESSAGESRow> messageListGridCtrl = messageListGrid.SourceController as ListController<RatesChangesDataSet.RATES_CHANGES_MESSAGESRow>;
            MessagesTableSource dataSource = messageListGridCtrl.DataSource as MessagesTableSource;

            // When grouping is on, the function turns the current view into one summary row per
            // RESULT_CODE.
            if ( _groupByCommand.Checked )
            {
                dataSource.GroupBy2 ( new Func<IBindingListView , IList<RatesChangesDataSet.RATES_CHANGES_MESSAGESRow>> ( ( view ) =>
                {
                    List<RatesChangesDataSet.RATES_CHANGES_MESSAGESRow> list = null;

                    list = new List<RatesChangesDataSet.RATES_CHANGES_MESSAGESRow> ( );

                    // Deleted rows are skipped before the remaining rows are grouped by
                    // RESULT_CODE.
                    var groups = view.Cast<DataRowView> ( ).Where ( x => x.Row.RowState != DataRowState.Deleted && x.Row.RowState != DataRowState.Deleted ).Select ( x => x.Row as RatesChangesDataSet.RATES_CHANGES_MESSAGESRow )
                        .GroupBy ( x => x.RESULT_CODE ).ToArray ( );

                    foreach ( var group in groups )
                    {
                        // NewRow creates a detached row with the table's schema, so summaries are
                        // never added to the messages table itself.
                        RatesChangesDataSet.RATES_CHANGES_MESSAGESRow summary = _ratesChangesMessagesTable.NewRow ( ) as RatesChangesDataSet.RATES_CHANGES_MESSAGESRow;
                        // The summary takes its message text and type from the first row of the
                        // group; rows sharing a code are taken to share that text.
                        summary.RESULT_MESSAGE = group.First ( ).RESULT_MESSAGE;
                        summary.MessageType = group.First ( ).MessageType;

                        // The grouped rows are kept as the summary's children.
                        summary.Childs = group.ToList ( );

                        list.Add ( summary );

                    }

                    return list;
                } ), generateEvent );
            }
            else
            {
                // With grouping off, the function returns null instead of a list.
                dataSource.GroupBy2 ( new Func<IBindingListView , IList<RatesChangesDataSet.RATES_CHANGES_MESSAGESRow>> ( ( view ) =>
                {
                    return null;
                } ), generateEvent );
            }
        }

        private void cLinkLabel2_LinkClicked ( object sender , LinkLabelLinkClickedEventArgs e )
        {
            Infrastructure.Tree.Close ( );
        }

        private void cButton2_Click ( object sender , EventArgs e )
        {
            EditRates.Activate ( );
        }

        /// <summary>
        /// Saves the selected rate changes that have pending edits, reloads them from the database,
        /// then reloads the gateway group's messages and recounts the filter captions.
        /// </summary>
        private void cButton5_Click ( object sender , EventArgs e )
        {
            try
            {
                ( sender as Control ).Enabled = false;

                // BeginLoadData suspends notifications, index upkeep and constraints on the rates
                // table until EndLoadData in the finally block.
                _ratesChangesTable.BeginLoadData ( );

                // Only selected rows whose RowState is Modified are saved; unchanged, added or
                // deleted selections are left out.
                DataRow[] rows = bramelorGrid1.SourceController.SelectedRows.Where ( x => ( x.RowValue as DataRow ).RowState == DataRowState.Modified ).Select ( x => x.RowValue ).Cast<DataRow> ( ).ToArray ( );

                RatesChangesUtilsAccessor accessor = DataAccessor.CreateInstance<RatesChangesUtilsAccessor> ( DbManager );

                try
                {
                    // A savepoint is set first so a failure during commit or reload can be rolled
                    // back to this point.
                    accessor.SetSavePoint ( );

                    // Each row is written through the accessor's "UpdateChange" operation using
                    // its column mapping.
                    DataWorker.CommitRows ( rows , null , accessor , null , "UpdateChange" , null , null , accessor.GetUpdateChangeColumnsMapping ( ) , null );

                    // Reload modified rows.
                    foreach ( DataRow row in rows )
                    {
                        // Each saved row is re-read by its CHANGE_ID and merged back, so values
                        // changed on the database side during the update appear in the grid.
                        using ( IDataReader reader = accessor.LoadRatesChangeByKey ( ( decimal ) row[ "CHANGE_ID" ] ) )
                            DataWorker.MergeRow ( row , reader , null );
                    }
                }
                catch
                {
                    // On failure the work is rolled back to the savepoint and the exception
                    // rethrown; the rows keep their Modified state, and the message reload and
                    // recount below don't run.
                    accessor.RollbackToSavepoint ( );
                    throw;
                }

                // Only after a successful commit and reload are the rows accepted, marking them
                // Unchanged so a later save skips them.
                foreach ( DataRow row in rows )
                    row.AcceptChanges ( );
            }
            finally
            {
                _ratesChangesTable.EndLoadData ( );
                ( sender as Control ).Enabled = true;
            }

            // Reload messages
            RatesChangesMessagesUtilsAccessor messagesAccessor = DataAccessor.CreateInstance<RatesChangesMessagesUtilsAccessor> ( DbManager );

            // The messages for the whole gateway group are loaded again, because the update can
            // change which messages exist.
            using ( IDataReader reader = messagesAccessor.LoadRatesChangesMessagesForGatewayGroup ( _gatewayGroup.Id ) )
            {
                // Existing rows are cleared and changes accepted before filling, so the table
                // holds only the freshly read rows.
                _ratesChangesMessagesTable.Rows.Clear ( ); _ratesChangesMessagesTable.AcceptChanges ( );
                DataWorker.FillTable ( _ratesChangesMessagesTable , reader , null );
            }

            // Counts are refreshed last so they reflect the saved rows.
            CalculateFilterItemsCount ( );
        }

        /// <summary>
        /// Writes row counts into the mode and category captions, then replaces each category's
        /// popup menu with a fresh one whose items are all checked.
        /// </summary>
        private void CalculateFilterItemsCount ( )
        {
            // DataTable.Select with no argument counts current rows, so deleted rows are not
            // included in the total.
            cRadioButton3.Text = string.Format ( "Total changes ({0})" , _ratesChangesTable.Select ( ).Length );
            cRadioButton4.Text = string.Format ( "Valid changes ({0})" , _ratesChangesTable.Select ( "CHANGE_CONDITION >= 2" ).Length );
            // Invalid changes are counted as CHANGE_CONDITION 0 or 1, the same range the invalid
            // mode filters with.
            cRadioButton5.Text = string.Format ( "Invalid changes ({0})" , _ratesChangesTable.Select ( "CHANGE_CONDITION >= 0 AND CHANGE_CONDITION < 2" ).Length );
            cCheckBox1.Text = string.Format ( "same ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'same' or CHANGE_TYPE = 'new/same' or CHANGE_TYPE = 'close/same'" ).Length );
            cCheckBox2.Text = string.Format ( "increase ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'increase' or CHANGE_TYPE = 'new/increase' or CHANGE_TYPE = 'close/increase'" ).Length );
            cCheckBox3.Text = string.Format ( "decrease ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'decrease' or CHANGE_TYPE = 'new/decrease' or CHANGE_TYPE = 'close/decrease'" ).Length );
            cCheckBox4.Text = string.Format ( "new ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'new'" ).Length );
            cCheckBox5.Text = string.Format ( "close ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'close' or CHANGE_TYPE like 'auto close*'" ).Length );
            cCheckBox6.Text = string.Format ( "changed ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'changed' or CHANGE_TYPE = 'new/changed' or CHANGE_TYPE = 'close/changed'" ).Length );
            cCheckBox7.Text = string.Format ( "with warnings ({0})" , _ratesChangesTable.Select ( "CHANGE_CONDITION = 2" ).Length );
            cCheckBox8.Text = string.Format ( "ok ({0})" , _ratesChangesTable.Select ( "CHANGE_CONDITION = 3" ).Length );
            cCheckBox9.Text = string.Format ( "applied to rates ({0})" , _ratesChangesTable.Select ( "CHANGE_CONDITION = 4" ).Length );
            cCheckBox10.Text = string.Format ( "with errors ({0})" , _ratesChangesTable.Select ( "CHANGE_CONDITION = 1" ).Length );

            CContextMenuStrip menu = null;
            CToolStripMenuItem sub = null;

            // Shared by every popup menu: rebuilds the whole rate filter from all controls, logs
            // it and applies it to the rates table's default view.
            Action itemClicked = () =>
            {
                string filter = GetRateListFilterExpression ( );
                Logger.Write ( "RateList: " + filter );
                _ratesChangesTable.DefaultView.RowFilter = filter;
            };
            // Items must stay in the order of the types array for this family in
            // GetRateListFilterExpression, since they are matched by index; each menu is new, so
            // earlier sub-item choices are not carried over.
            menu = new CContextMenuStrip ( );
            menu.Items.Add ( sub = new CToolStripMenuItem ( ) { Text = string.Format ( "same ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'same'" ).Length ), Checked = true } );
            menu.Items.Add ( sub = new CToolStripMenuItem ( ) { Text = string.Format ( "new/same ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'new/same'" ).Length ), Checked = true } );
            menu.Items.Add ( sub = new CToolStripMenuItem ( ) { Text = string.Format ( "close/same ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'close/same'" ).Length ), Checked = true } );
            menu.ItemClicked += ( sender , e ) => itemClicked ( );
            cButton3.PopupMenuStrip = menu;

            
            menu = new CContextMenuStrip ( );
            menu.Items.Add ( sub = new CToolStripMenuItem ( ) { Text = string.Format ( "increase ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'increase'" ).Length ), Checked = true } );
            menu.Items.Add ( sub = new CToolStripMenuItem ( ) { Checked = true, Text = string.Format ( "new/increase ({0})", _ratesChangesTable.Select ( "CHANGE_TYPE = 'new/increase'" ).Length ) } );
            menu.Items.Add ( sub = new CToolStripMenuItem ( ) { Text = string.Format ( "close/increase ({0})", _ratesChangesTable.Select ( "CHANGE_TYPE = 'close/increase'" ).Length ), Checked = true } );
            menu.ItemClicked += ( sender , e ) => itemClicked ( );
            cButton4.PopupMenuStrip = menu;


            menu = new CContextMenuStrip ( );
            menu.Items.Add ( sub = new CToolStripMenuItem ( ) { Text = string.Format ( "decrease ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'decrease'" ).Length ), Checked = true } );
            menu.Items.Add ( sub = new CToolStripMenuItem ( ) { Text = string.Format ( "new/decrease ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'new/decrease'" ).Length ), Checked = true } );
            menu.Items.Add ( sub = new CToolStripMenuItem ( ) { Text = string.Format ( "close/decrease ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'close/decrease'" ).Length ), Checked = true } );
            menu.ItemClicked += ( sender , e ) => itemClicked ( );
            cButton6.PopupMenuStrip = menu;


            menu = new CContextMenuStrip ( );
            // The "auto close" count uses the same wildcard match as the close filter, so it
            // counts every type starting with 'auto close'.
            menu.Items.Add ( sub = new CToolStripMenuItem ( ) { Text = string.Format ( "close ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'close'" ).Length ), Checked = true } );
            menu.Items.Add ( sub = new CToolStripMenuItem ( ) { Text = string.Format ( "auto close ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE like 'auto close*'" ).Length ), Checked = true } );
            menu.ItemClicked += ( sender , e ) => itemClicked ( );
            cButton7.PopupMenuStrip = menu;


            menu = new CContextMenuStrip ( );
            menu.Items.Add ( sub = new CToolStripMenuItem ( ) { Text = string.Format ( "changed ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'changed'" ).Length ), Checked = true } );
            menu.Items.Add ( sub = new CToolStripMenuItem ( ) { Text = string.Format ( "new/changed ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'new/changed'" ).Length ), Checked = true } );
            menu.Items.Add ( sub = new CToolStripMenuItem ( ) { Text = string.Format ( "close/changed ({0})" , _ratesChangesTable.Select ( "CHANGE_TYPE = 'close/changed'" ).Length ), Checked = true } );
            menu.ItemClicked += ( sender , e ) => itemClicked ( );
            cButton8.PopupMenuStrip = menu;
        }

        private void cButton5_Click_1 ( object sender , EventArgs e )
        {
            ApplyRows ( false );
        }
    }
}
