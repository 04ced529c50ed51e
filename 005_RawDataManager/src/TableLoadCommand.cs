/*
 * Runs one table-building job through DataImporter, either on the calling thread or asynchronously
 * when an async operation is set. Importer progress events are filtered so that only changed
 * values are posted. The cancel flag is checked before the build starts, inside each progress
 * event and after the build. The result table name goes to the caller's callback before completion
 * is posted, and on cancellation the built table is removed from the importer's container and
 * cleared.
 */
using System;
using System.Data;
using Bramelor.Application.Tests;

public sealed class TableLoadCommand:
	AsyncCommand
{
	private DataColumn _AccountCodeColumn;
	private DataColumn _RateValueColumn;
	private bool _RemoveUnmatchedAccountCodes;
	private bool _ReplaceExistingRates;
	private Action<string> _SetResultTableName;

	public
	TableLoadCommand(
		DataColumn AccountCodeColumn,
		DataColumn RateValueColumn,
		bool RemoveUnmatchedAccountCodes,
		bool ReplaceExistingRates,
		Action<string> SetResultTableName
	)
	{
		this._AccountCodeColumn = AccountCodeColumn;
		this._RateValueColumn = RateValueColumn;
		this._RemoveUnmatchedAccountCodes = RemoveUnmatchedAccountCodes;
		this._ReplaceExistingRates = ReplaceExistingRates;
		this._SetResultTableName = SetResultTableName;
	}//TableLoadCommand()


	public override void Execute()
	{
		// With no async operation the work runs synchronously; otherwise the delegate's
		// BeginInvoke starts it asynchronously and Execute returns at once.
		if (this._asyncOperation == null)
		{
			_RawDataManagerImportActualMethod();
		}//if
		else
		{
			new Action(_RawDataManagerImportActualMethod).BeginInvoke(null, null);
		}//else
	}//Execute()
	
	
	private void
	_RawDataManagerImportActualMethod()
	{
		if (!this._cancel)
		{
			string ResultTableName = null;
			try
			{
				// The values -1 and null mean nothing has been posted yet, so the first event
				// counts as a change unless it reports exactly -1, -1 and null.
				int		LastPercentComplete	= -1;
				int		LastSecondaryPercentComplete	= -1;
				string	LastText			= null;

				void
				PercentCompleteChanged(
					object aSender,
					DataImporter.ProgressEventArgs aArgs
				)
				{
					if (this._cancel)
					{
						// Setting Cancel asks the importer to stop building the table.
						aArgs.Cancel = true;
					}//if
					else
					{
						bool ChangedSinceLast = false;

						if (
							(LastPercentComplete != aArgs.GetRecordIndex())
						  || (LastSecondaryPercentComplete != aArgs.GetColumnCount())
						  || (LastText != aArgs.GetSheetName())
						)
						{
							ChangedSinceLast = true;
							LastPercentComplete = aArgs.GetRecordIndex();
							LastSecondaryPercentComplete = aArgs.GetColumnCount();
							LastText = aArgs.GetSheetName();
						}//if

						if (ChangedSinceLast)
						{
							// Only the record index and sheet name are posted, so a change in
							// column count alone posts the same index again.
							base.PostProgressChanged(
								aArgs.GetRecordIndex(),
								aArgs.GetSheetName()
							);
						}//if
					}//else
				}//PercentCompleteChanged()

				DataImporter TempRawDataManager = DataImporter.GetInstance();
				ResultTableName = TempRawDataManager.BuildResultTable(
						this._AccountCodeColumn,
						this._RateValueColumn,
						this._RemoveUnmatchedAccountCodes,
						this._ReplaceExistingRates,
						PercentCompleteChanged
				);
				// The name is reported even on cancellation, before the table is dropped below.
				this._SetResultTableName(ResultTableName);
				if (this._cancel)
				{
					base.PostCompleted(null, true);
					TempRawDataManager = DataImporter.GetInstance();
					// Removing the table, clearing its rows and forcing a full collection aims to
					// free the cancelled result's memory.
					if (TempRawDataManager.GetContainer().Tables.Contains(ResultTableName))
					{
						DataTable TempDataTable = TempRawDataManager.GetContainer().Tables[ResultTableName];

						TempRawDataManager.GetContainer().Tables.Remove(ResultTableName);
						TempDataTable.Clear();
						TempDataTable.AcceptChanges();
						TempDataTable = null;
						GC.GetTotalMemory(true);
					}//if
				}//if
				else
				{
					base.PostCompleted(null, false);
				}//else
			}//try
			catch (Exception E)
			{
				// An exception from the build or from the name callback is reported as an error
				// completion, not as a cancellation.
				base.PostCompleted(E, false);
			}//catch
		}//if
		else
		{
			// When cancelled before the start, nothing is built and the name callback is never
			// called.
			base.PostCompleted(null, true);
		}//else
	}//_RawDataManagerImportActualMethod()
}//TableLoadCommand
