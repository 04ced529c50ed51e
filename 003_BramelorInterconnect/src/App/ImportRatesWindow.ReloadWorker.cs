/*
 * Reloads the import window's rates-changes and rates-changes-messages tables for the selected
 * gateway group, reporting progress through the ProgressServiceEventArgs passed as context. The
 * load is bracketed by the data set's begin- and end-initialize handlers, and a count query before
 * each fill sets the progress item total. A helper builds a click handler that activates the "SQL
 * Editor" child window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using System.IO;
using BLToolkit.DataAccess;
using Bramelor.Application;
using Bramelor.Interconnect.Demo;
using Bramelor.UI;
using Bramelor.UI.Grid;

using Bramelor.Application.Tests;
using Bramelor.UI.Editors;

namespace Bramelor.Interconnect.App
{
	public partial class ImportRatesWindow : ApplicationWindow
	{
		partial class ReloadDataCommand : AsyncCommand
		{
			/// <summary>
			/// Runs on a worker thread and reloads both tables for the current gateway group.
			/// Exceptions are caught and handed back to the progress loop in ReloadData.
			/// </summary>
			private Exception Execute(object context)
			{
				Exception workerException = null;

				ProgressServiceEventArgs psea = (ProgressServiceEventArgs)context;

				try
				{
					try
					{
						// Invoke runs the handler on the window's thread when called from a
						// worker; otherwise it is called directly.
						if (_window.InvokeRequired)
							_window.Invoke(new EventHandler(_dataSet_BeginInitialize), this, EventArgs.Empty);
						else
							_dataSet_BeginInitialize(this, EventArgs.Empty);

						// There are two phases: rates changes are task 1 and messages are task 2.
						psea.TaskCount = 2;

						psea.Message = "Reload data...";

						RatesChangesUtilsAccessor utils = DataAccessor.CreateInstance<RatesChangesUtilsAccessor>(_window.DbManager);

						psea.TaskCurrentNumber = 1;

						long position = 0;
						int rowCount;

						_window._ratesChangesTable.Rows.Clear();
						_window._ratesChangesTable.AcceptChanges();

						psea.Message = "Query rows count..";

						rowCount = utils.RatesChangesCountForGatewayGroup(_window._gatewayGroup.Id);

						psea.TaskItemsCount = rowCount;
						psea.Message = "Retrieving rates changes..";

						using (IDataReader reader = utils.LoadRatesChangesForGatewayGroup(_window._gatewayGroup.Id))
							DataWorker.FillTable(false, _window._ratesChangesTable, reader, null, ref position, ref _cancel);

						RatesChangesMessagesUtilsAccessor msgUtils = DataAccessor.CreateInstance<RatesChangesMessagesUtilsAccessor>(_window.DbManager);

						psea.TaskCurrentNumber++;
						psea.Message = "Query messages count..";

						// position is passed by reference to FillTable, so it is reset before the
						// second table to count from zero.
						position = 0;

						rowCount = msgUtils.RatesChangesMessagesCountForGatewayGroup(_window._gatewayGroup.Id);

						psea.TaskItemsCount = rowCount;
						psea.Message = "Retrieving rates changes messages..";

						_window._ratesChangesMessagesTable.Rows.Clear();
						_window._ratesChangesMessagesTable.AcceptChanges();

						// The messages reader is opened only when the count is above zero; the
						// rates-changes reader is opened regardless.
						if (rowCount > 0)
						{
							using (IDataReader reader = msgUtils.LoadRatesChangesMessagesForGatewayGroup(_window._gatewayGroup.Id))
								DataWorker.FillTable(false, _window._ratesChangesMessagesTable, reader, null, ref position, ref _cancel);
						}

						// AcceptChanges marks every loaded row Unchanged, so fresh data does not
						// read as pending edits.
						_window._ratesChangesTable.AcceptChanges();
						_window._ratesChangesMessagesTable.AcceptChanges();
					}
					finally
					{
						// Being in finally, end-initialize runs even when a query or fill throws.
						if (_window.InvokeRequired)
							_window.Invoke(new EventHandler(_dataSet_EndInitialize), this, EventArgs.Empty);
						else
							_dataSet_EndInitialize(this, EventArgs.Empty);
					}
				}
				catch (Exception x)
				{
					workerException = x;
				}
				return workerException;
			}
		}

		private EventHandler CreateSqlEditorActivator(IApplicationWindowInfrastructure infrastructure)
		{
			return (sender2, e2) =>
			{
				// First throws when no child is named "SQL Editor", on each click rather than when
				// the handler is built.
				IApplicationWindowInfrastructure sqlEditor = infrastructure.Childs.First(x => x.Name == "SQL Editor");
				sqlEditor.Activate();
			};
		}
	}
}
