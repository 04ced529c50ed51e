/*
 * Reconciles two DataTables, each given by a key column and an amount column, into a new result
 * table added to the container, and returns that table's name, or an empty string when validation
 * fails or the progress handler cancels. Both sides are first checked for blank keys, duplicate
 * keys and missing values, with every offending row logged to the message list. Key-matched pairs,
 * then one-sided rows from each side, are written into a table shaped like the left table with
 * three comparison columns inserted. A final pass trims candidate keys one character at a time to
 * pair rows with other result rows and annotates their status and detail. One shared
 * ProgressEventArgs carries every phase, and its Cancel flag is read after each reported step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using RawDataManager;

public sealed partial class DataImporter : IDisposable
{
    /// <summary>
    /// Index 0 of each array is the key column and index 1 the amount column, and both must belong
    /// to the table the side is read from. On success the new table stays in the container; on
    /// validation failure or cancellation the return value is empty.
    /// </summary>
    public string BuildReconciliation(DataColumn[] leftColumns, DataColumn[] rightColumns, EventHandler<ProgressEventArgs> progress)
    {
        ComparisonContext context = new ComparisonContext();
        context.KeyColumns = leftColumns;
        context.AltKeyColumns = rightColumns;
        context.Merger = this;

        // Clearing first means the message list reflects only this run.
        if (dataContainer.MessageList.Rows.Count > 0)
        {
            dataContainer.MessageList.Rows.Clear();
        }

        // Two rows of type 0 are loaded before any type-2 row messages that AddRowMessage adds
        // below.
        RawDataContainer.MessageListRow messageRow = dataContainer.MessageList.NewMessageListRow();
        messageRow.MessageType = 0;
        dataContainer.MessageList.LoadDataRow(messageRow.ItemArray, LoadOption.OverwriteChanges);
        messageRow = dataContainer.MessageList.NewMessageListRow();
        messageRow.MessageType = 0;
        dataContainer.MessageList.LoadDataRow(messageRow.ItemArray, LoadOption.OverwriteChanges);

        EnumerableRowCollection<DataRow> leftRows = context.KeyColumns[0].Table.AsEnumerable();
        EnumerableRowCollection<DataRow> rightRows = context.AltKeyColumns[0].Table.AsEnumerable();
        // Both queries are lazy, so every Count, foreach, GroupBy, Join or Where below re-runs
        // CreateRecord or CreateAltRecord over every source row.
        var leftKeyed = leftRows.Select(row => context.CreateRecord(row));
        var rightKeyed = rightRows.Select(row => context.CreateAltRecord(row));

        bool cancelled = false;
        ProgressEventArgs args = new ProgressEventArgs();
        int processed = 0;

        if (progress != null)
        {
            StartProgressStep(args, ResourceStrings.GetString(-1196755809), 1);
            progress(this, args);
        }

        // The checks run in a fixed order, and the first one that finds anything logs all its
        // offenders and returns, so later checks never run. For example, a side with one blank key
        // and two duplicates reports only the blank key.
        var invalidLeftKeys = leftKeyed.Where(item => HasEmptyName(item));
        if (invalidLeftKeys.Count() > 0)
        {
            foreach (var item in invalidLeftKeys)
            {
                AddRowMessage(ResourceStrings.GetString(-1196755750) + context.KeyColumns[0].ColumnName + ResourceStrings.GetString(-1196766413), item.GetThird());
            }
            return string.Empty;
        }

        var invalidRightKeys = rightKeyed.Where(item => HasEmptyLabel(item));
        if (invalidRightKeys.Count() > 0)
        {
            foreach (var item in invalidRightKeys)
            {
                AddRowMessage(ResourceStrings.GetString(-1196755750) + context.AltKeyColumns[0].ColumnName + ResourceStrings.GetString(-1196766413), item.GetThird());
            }
            return string.Empty;
        }

        // One message per duplicate group, attached to the group's first row and starting with the
        // group size; three rows sharing one key give a single message beginning "3".
        var duplicateLeftKeys = leftKeyed.GroupBy(item => GetValuedName(item)).Where(group => HasDuplicateNames(group));
        if (duplicateLeftKeys.Count() > 0)
        {
            foreach (var group in duplicateLeftKeys)
            {
                AddRowMessage(group.Count().ToString() + ResourceStrings.GetString(-1196766423) + group.Key + ResourceStrings.GetString(-1196766450) + context.KeyColumns[0].ColumnName + ResourceStrings.GetString(-1196777310), group.First().GetThird());
            }
            return string.Empty;
        }

        var duplicateRightKeys = rightKeyed.GroupBy(item => GetLabel(item)).Where(group => HasDuplicateLabels(group));
        if (duplicateRightKeys.Count() > 0)
        {
            foreach (var group in duplicateRightKeys)
            {
                AddRowMessage(group.Count().ToString() + ResourceStrings.GetString(-1196766423) + group.Key + ResourceStrings.GetString(-1196766450) + context.AltKeyColumns[0].ColumnName + ResourceStrings.GetString(-1196777310), group.First().GetThird());
            }
            return string.Empty;
        }

        // Missing-value messages name the record's key and the amount column, so the user can find
        // the row.
        var invalidLeftValues = leftKeyed.Where(item => HasNoValue(item));
        if (invalidLeftValues.Count() > 0)
        {
            foreach (var item in invalidLeftValues)
            {
                AddRowMessage(ResourceStrings.GetString(-1196766350) + item.GetFirst() + ResourceStrings.GetString(-1196766450) + context.KeyColumns[1].ColumnName + ResourceStrings.GetString(-1196777310), item.GetThird());
            }
            return string.Empty;
        }

        var invalidRightValues = rightKeyed.Where(item => HasNoAmount(item));
        if (invalidRightValues.Count() > 0)
        {
            foreach (var item in invalidRightValues)
            {
                AddRowMessage(ResourceStrings.GetString(-1196766350) + item.GetFirst() + ResourceStrings.GetString(-1196766450) + context.AltKeyColumns[1].ColumnName + ResourceStrings.GetString(-1196777310), item.GetThird());
            }
            return string.Empty;
        }

        // No progress event is raised during validation, so Cancel can only have been set by the
        // handler call that opened phase 1.
        cancelled = args.Cancel;
        if (cancelled)
        {
            return string.Empty;
        }

        // The result name has three cases: a table named after an existing file uses the file name
        // without its extension; a name already containing the suffix is cut at its first
        // occurrence, so reconciling a result again does not stack suffixes; any other name just
        // gets the suffix.
        string suffix = ResourceStrings.GetString(-1196766384);
        string sourceName = context.KeyColumns[0].Table.TableName;
        string tableName = string.Empty;
        if (File.Exists(sourceName))
        {
            FileInfo sourceFile = new FileInfo(sourceName);
            tableName = sourceFile.Name.Substring(0, sourceFile.Name.Length - sourceFile.Extension.Length);
            tableName += suffix;
        }
        else if (sourceName.Contains(suffix))
        {
            tableName = sourceName.Substring(0, sourceName.IndexOf(suffix));
            tableName += suffix;
        }
        else
        {
            tableName = sourceName + suffix;
        }

        // If the name is taken, numbers are appended from 1 upward; with the name and its "1" form
        // taken, the "2" form is used.
        string uniqueName = tableName;
        int counter = 1;
        while (GetContainer().Tables.Contains(uniqueName))
        {
            uniqueName = tableName + counter.ToString();
            counter++;
        }
        tableName = uniqueName;

        string compareColumn = ResourceStrings.GetString(-1196766392);
        string statusColumn = ResourceStrings.GetString(-1196759213);
        string detailColumn = ResourceStrings.GetString(-1196766279);

        // Clone copies only the schema. Comparison columns left over from reconciling an earlier
        // result table are dropped so they are not added twice.
        DataTable template = context.KeyColumns[0].Table.Clone();
        if (template.Columns.Contains(compareColumn))
        {
            template.Columns.Remove(compareColumn);
        }
        if (template.Columns.Contains(statusColumn))
        {
            template.Columns.Remove(statusColumn);
        }
        if (template.Columns.Contains(detailColumn))
        {
            template.Columns.Remove(detailColumn);
        }

        DataTable result = new DataTable();
        // Defaults to the last column, so the three new columns go at the end if the amount column
        // is absent. With columns Name, Amount, Note and Amount as the amount column, the result
        // is Name, Amount, comparison, status, detail, Note.
        int insertAfter = template.Columns.Count - 1;
        for (int i = 0; i < template.Columns.Count; i++)
        {
            if (template.Columns[i].ColumnName == context.KeyColumns[1].ColumnName)
            {
                insertAfter = i;
                break;
            }
        }
        for (int i = 0; i < template.Columns.Count; i++)
        {
            result.Columns.Add(template.Columns[i].ColumnName, template.Columns[i].DataType);
            if (i == insertAfter)
            {
                result.Columns.Add(compareColumn, typeof(decimal));
                result.Columns.Add(statusColumn, typeof(string));
                result.Columns.Add(detailColumn, typeof(string));
            }
        }
        // Forced types match the later Field<string> and Field<decimal> reads of these columns.
        result.Columns[context.KeyColumns[0].ColumnName].DataType = typeof(string);
        result.Columns[context.KeyColumns[1].ColumnName].DataType = typeof(decimal);
        result.TableName = tableName;
        dataContainer.Tables.Add(result);

        // Inner join on the key selectors; unmatched records on either side are left for the
        // one-sided passes. The query is lazy and is enumerated once for the count and again by
        // the loop.
        var joined = leftKeyed.Join(rightKeyed, left => GetItemName(left), right => GetItemLabel(right), (left, right) => MakeRowTriple(left, right));

        if (progress != null)
        {
            StartProgressStep(args, ResourceStrings.GetString(-1196766316), 2);
            args.SetTotalCount(joined.Count());
            progress(this, args);
        }

        // Filled by the matched loop and read by IsNewRecord and IsNewAltRecord.
        context.ExcludedNames = new List<string>();
        processed = 0;
        foreach (var pair in joined)
        {
            if (AdvanceProgress(progress, args, ref processed))
            {
                cancelled = true;
                break;
            }

            // Non-key columns come from the left record's source row; key and amount are written
            // separately because their column types were changed above.
            DataRow row = result.NewRow();
            CopyNonKeyColumns(pair.GetSecond().GetThird(), row, context.KeyColumns);
            row[context.KeyColumns[0].ColumnName] = pair.GetFirst();
            row[context.KeyColumns[1].ColumnName] = pair.GetSecond().GetSecond();
            row[compareColumn] = pair.GetThird().GetSecond();
            // Status depends only on how the left amount compares with the right: equal, left
            // greater (100 against 90) or left smaller.
            if (pair.GetSecond().GetSecond() == pair.GetThird().GetSecond())
            {
                row[statusColumn] = ResourceStrings.GetString(-1196773561);
            }
            else if (pair.GetSecond().GetSecond() > pair.GetThird().GetSecond())
            {
                row[statusColumn] = ResourceStrings.GetString(-1196773546);
            }
            else
            {
                row[statusColumn] = ResourceStrings.GetString(-1196773535);
            }
            result.Rows.Add(row);
            // Keys recorded here decide which rows IsNewRecord and IsNewAltRecord treat as
            // one-sided.
            context.ExcludedNames.Add(pair.GetSecond().GetFirst());
        }

        // Removing the table keeps a partly filled result out of the container.
        if (cancelled)
        {
            dataContainer.Tables.Remove(result);
            return string.Empty;
        }

        // These lazy filters are only enumerated after the matched loop, when ExcludedNames is
        // complete.
        var unmatchedLeft = leftKeyed.Where(item => context.IsNewRecord(item));
        var unmatchedRight = rightKeyed.Where(item => context.IsNewAltRecord(item));

        if (progress != null)
        {
            StartProgressStep(args, ResourceStrings.GetString(-1196766663), 3);
            // With 10 left rows, 8 right rows and 6 matches, the total is 4 + 2 = 6.
            args.SetTotalCount(context.KeyColumns[0].Table.Rows.Count - context.ExcludedNames.Count + (context.AltKeyColumns[0].Table.Rows.Count - context.ExcludedNames.Count));
            progress(this, args);
        }

        // Reset once here: the left-only and right-only loops share the counter, so the percentage
        // runs across the combined total.
        processed = 0;
        foreach (var item in unmatchedLeft)
        {
            if (AdvanceProgress(progress, args, ref processed))
            {
                cancelled = true;
                break;
            }

            // Left-only rows leave the comparison and detail columns null.
            DataRow row = result.NewRow();
            CopyNonKeyColumns(item.GetThird(), row, context.KeyColumns);
            row[context.KeyColumns[0].ColumnName] = item.GetFirst();
            row[context.KeyColumns[1].ColumnName] = item.GetSecond();
            row[statusColumn] = ResourceStrings.GetString(-1196773505);
            result.Rows.Add(row);
        }

        if (cancelled)
        {
            dataContainer.Tables.Remove(result);
            return string.Empty;
        }

        // Right-only rows carry just the key, the right amount in the comparison column and a
        // status; the amount column stays null and no other columns are copied.
        foreach (var item in unmatchedRight)
        {
            if (AdvanceProgress(progress, args, ref processed))
            {
                cancelled = true;
                break;
            }

            DataRow row = result.NewRow();
            row[context.KeyColumns[0].ColumnName] = item.GetFirst();
            row[compareColumn] = item.GetSecond();
            row[statusColumn] = ResourceStrings.GetString(-1196773627);
            result.Rows.Add(row);
        }

        if (cancelled)
        {
            dataContainer.Tables.Remove(result);
            return string.Empty;
        }

        EnumerableRowCollection<DataRow> resultRows = result.AsEnumerable();
        var prefixCandidates = resultRows.Where(row => IsTotalRow(row));

        if (progress != null)
        {
            StartProgressStep(args, ResourceStrings.GetString(-1196766614), 4);
            args.SetTotalCount(prefixCandidates.Count());
            progress(this, args);
        }

        List<KeyValuePair<DataRow, DataRow>> prefixMatches = new List<KeyValuePair<DataRow, DataRow>>();
        processed = 0;
        foreach (DataRow candidate in prefixCandidates)
        {
            // A new trimmer per candidate, because the Where lambda below captures it while
            // ExpectedValue keeps changing.
            PrefixTrimmer trimmer = new PrefixTrimmer();
            trimmer.Mapper = context;
            if (AdvanceProgress(progress, args, ref processed))
            {
                cancelled = true;
                break;
            }

            string candidateKey = candidate.Field<string>(context.KeyColumns[0].ColumnName);
            // The key must have at least one character. Trimming starts one character short and
            // shortens by one per attempt until a row matches or nothing is left; key "4105" tries
            // "410", "41", then "4".
            trimmer.ExpectedValue = candidateKey.Substring(0, candidateKey.Length - 1);
            while (trimmer.ExpectedValue.Length != 0)
            {
                // Each attempt rescans every result row, so cost grows with candidates times key
                // length times rows.
                var found = resultRows.Where(row => trimmer.MatchesValue(row));
                if (found.Count() > 0)
                {
                    // Only the first matching row in table order is kept for a candidate.
                    prefixMatches.Add(new KeyValuePair<DataRow, DataRow>(candidate, found.First()));
                    break;
                }
                trimmer.ExpectedValue = trimmer.ExpectedValue.Substring(0, trimmer.ExpectedValue.Length - 1);
            }
        }

        if (cancelled)
        {
            dataContainer.Tables.Remove(result);
            return string.Empty;
        }

        var suffixCandidates = resultRows.Where(row => IsSubtotalRow(row));

        if (progress != null)
        {
            StartProgressStep(args, ResourceStrings.GetString(-1196766471), 5);
            args.SetTotalCount(suffixCandidates.Count());
            progress(this, args);
        }

        List<KeyValuePair<DataRow, DataRow>> suffixMatches = new List<KeyValuePair<DataRow, DataRow>>();
        processed = 0;
        foreach (DataRow candidate in suffixCandidates)
        {
            // Same trimming loop as the prefix pass, driven by a SuffixTrimmer and its own match
            // test.
            SuffixTrimmer trimmer = new SuffixTrimmer();
            trimmer.columnSchema = context;
            if (AdvanceProgress(progress, args, ref processed))
            {
                cancelled = true;
                break;
            }

            string candidateKey = candidate.Field<string>(context.KeyColumns[0].ColumnName);
            trimmer.expectedName = candidateKey.Substring(0, candidateKey.Length - 1);
            while (trimmer.expectedName.Length != 0)
            {
                var found = resultRows.Where(row => trimmer.MatchesRow(row));
                if (found.Count() > 0)
                {
                    suffixMatches.Add(new KeyValuePair<DataRow, DataRow>(candidate, found.First()));
                    break;
                }
                trimmer.expectedName = trimmer.expectedName.Substring(0, trimmer.expectedName.Length - 1);
            }
        }

        if (cancelled)
        {
            dataContainer.Tables.Remove(result);
            return string.Empty;
        }

        if (progress != null)
        {
            StartProgressStep(args, ResourceStrings.GetString(-1196766968), 5);
            // One step covers annotating both match lists, and the shared counter runs across both
            // loops below.
            args.SetTotalCount(prefixMatches.Count + suffixMatches.Count);
            progress(this, args);
        }

        processed = 0;
        for (int i = 0; i < prefixMatches.Count; i++)
        {
            if (AdvanceProgress(progress, args, ref processed))
            {
                cancelled = true;
                break;
            }

            // Prefix pairs compare the candidate's own amount with the matched row's comparison
            // value and annotate the candidate. Candidate 500 against matched 450 gives a
            // difference of 50 and the "greater" status; the detail names the matched key and its
            // value.
            string matchedKey = prefixMatches[i].Value.Field<string>(context.KeyColumns[0].ColumnName);
            decimal leftValue = prefixMatches[i].Key.Field<decimal>(context.KeyColumns[1].ColumnName);
            decimal rightValue = prefixMatches[i].Value.Field<decimal>(compareColumn);
            decimal difference = leftValue - rightValue;
            if (difference == 0m)
            {
                prefixMatches[i].Key[statusColumn] = ResourceStrings.GetString(-1196766827);
            }
            else if (difference > 0m)
            {
                prefixMatches[i].Key[statusColumn] = ResourceStrings.GetString(-1196766844);
            }
            else
            {
                prefixMatches[i].Key[statusColumn] = ResourceStrings.GetString(-1196766733);
            }
            prefixMatches[i].Key[detailColumn] = ResourceStrings.GetString(-1196766738) + matchedKey + ResourceStrings.GetString(-1196766771) + rightValue.ToString();
        }

        if (cancelled)
        {
            dataContainer.Tables.Remove(result);
            return string.Empty;
        }

        // processed is not reset, so progress continues from the prefix loop toward the combined
        // total.
        for (int i = 0; i < suffixMatches.Count; i++)
        {
            if (AdvanceProgress(progress, args, ref processed))
            {
                cancelled = true;
                break;
            }

            // Here the direction is reversed: the matched row's amount is set against the
            // candidate's comparison value, and the detail shows the matched row's amount, but the
            // candidate row is still the one annotated.
            string matchedKey = suffixMatches[i].Value.Field<string>(context.KeyColumns[0].ColumnName);
            decimal leftValue = suffixMatches[i].Value.Field<decimal>(context.KeyColumns[1].ColumnName);
            decimal rightValue = suffixMatches[i].Key.Field<decimal>(compareColumn);
            decimal difference = leftValue - rightValue;
            if (difference == 0m)
            {
                suffixMatches[i].Key[statusColumn] = ResourceStrings.GetString(-1196767169);
            }
            else if (difference > 0m)
            {
                suffixMatches[i].Key[statusColumn] = ResourceStrings.GetString(-1196767192);
            }
            else
            {
                suffixMatches[i].Key[statusColumn] = ResourceStrings.GetString(-1196767231);
            }
            suffixMatches[i].Key[detailColumn] = ResourceStrings.GetString(-1196766738) + matchedKey + ResourceStrings.GetString(-1196767106) + leftValue.ToString();
        }

        if (cancelled)
        {
            dataContainer.Tables.Remove(result);
            return string.Empty;
        }

        // The caller finds the new table in the container by this name.
        return result.TableName;
    }

    /// <summary>
    /// Links the message to the offending source row through both ParentRow and ResultRow and marks
    /// it type 2, the type the validation checks use.
    /// </summary>
    private void AddRowMessage(string message, DataRow row)
    {
        RawDataContainer.MessageListRow messageRow = dataContainer.MessageList.NewMessageListRow();
        messageRow.Message = message;
        messageRow.ParentRow = row;
        messageRow.ResultRow = row;
        messageRow.MessageType = 2;
        dataContainer.MessageList.LoadDataRow(messageRow.ItemArray, LoadOption.OverwriteChanges);
    }

    /// <summary>
    /// Columns are written by name, so the target needs a column of each name; key columns are
    /// skipped because callers write them with converted types.
    /// </summary>
    private static void CopyNonKeyColumns(DataRow source, DataRow target, DataColumn[] keyColumns)
    {
        foreach (DataColumn column in source.Table.Columns)
        {
            if (!keyColumns.Contains(column))
            {
                target[column.ColumnName] = source[column];
            }
        }
    }

    /// <summary>
    /// Resets the shared args for a new phase: the phase label goes in as the sheet name, the phase
    /// number through SetErrorCount, a fixed column count of 6, and the counters at 0. Callers set
    /// the total count afterward.
    /// </summary>
    private static void StartProgressStep(ProgressEventArgs args, string message, int step)
    {
        args.SetSheetName(message);
        args.SetRecordIndex(0);
        args.SetColumnCount(6);
        args.SetErrorCount(step);
        args.SetSkippedCount(0);
    }

    /// <summary>
    /// Without a handler nothing is counted and only the Cancel flag is returned. Otherwise the
    /// record index becomes a whole percentage: 25 of 200 gives 12.
    /// </summary>
    private bool AdvanceProgress(EventHandler<ProgressEventArgs> progress, ProgressEventArgs args, ref int processed)
    {
        if (progress != null)
        {
            processed++;
            args.SetSkippedCount(processed);
            args.SetRecordIndex((int)((double)processed / (double)args.GetTotalCount() * 100d));
            progress(this, args);
        }
        return args.Cancel;
    }
}
