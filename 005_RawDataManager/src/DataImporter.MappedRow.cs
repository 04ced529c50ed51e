/*
 * Turns one source row into one output row, steered by a mapping row whose cells hold literal
 * values, "n/a", or "{Column}" references into the source row. WriteMappedRow first resolves the
 * dial code, description and per-slot prices. It then builds a weekly timetable string, in either
 * a prices-in-columns or a prices-in-rows layout, by merging time bands into the mapping's default
 * table. Next it derives the change type and the start or end dates from the marker settings, and
 * finally copies every remaining output column, skipping the names in an exclusion list built
 * along the way. Bad mappings or data throw, while missing time bands and, in one path, unknown
 * change values are logged into dataContainer.MessageList.
 */
using static RawDataManager.RawDataContainer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Bramelor;

public sealed partial class DataImporter : IDisposable
{
    /// <summary>
    /// Builds one row of outPrefixRow from the source row currentPrefix, as described by prefixRow,
    /// and adds it to the table only at the very end. Mapping cells are read as references when
    /// wrapped in braces: Substring(1, Length - 2) drops the first and last character, so "{Code}"
    /// reads column Code of currentPrefix. A reference naming a column the source row lacks makes
    /// the DataRow indexer throw. A throw before the final Rows.Add leaves the new row out of
    /// outPrefixRow, while message rows already loaded into MessageList stay.
    /// </summary>
    private void WriteMappedRow(MappingTableRow prefixRow, DataTable outPrefixRow, DataRow currentPrefix)
    {
        DataRow newRow;
        newRow = outPrefixRow.NewRow();

        // CaseRow keeps a link to the source row itself, not a copy of its values.
        newRow["CaseRow"] = currentPrefix;
        newRow["Direction"] = prefixRow.Direction;
        // The braces are not checked here, so any non-empty mapping other than "n/a" loses its
        // first and last character; e.g. "{Prefix}" reads column Prefix. An empty or "n/a" mapping
        // gives an empty string.
        if (!String.IsNullOrEmpty(prefixRow["Dial_code"] as string) && prefixRow.Dial_code != "n/a")
            newRow["Dial_code"] = currentPrefix[prefixRow.Dial_code.Substring(1, prefixRow.Dial_code.Length - 2)];
        else
            newRow["Dial_code"] = String.Empty;

        // Description follows the same rule as Dial_code: first and last character stripped to
        // name the source column, and an empty string for an empty or "n/a" mapping.
        if (!String.IsNullOrEmpty(prefixRow["Description"] as string) && prefixRow.Description != "n/a")
            newRow["Description"] = currentPrefix[prefixRow.Description.Substring(1
                        , prefixRow.Description.Length - 2)];
        else
            newRow["Description"] = String.Empty;
        #region Elabora DefaultTimeframes dei dati puntuali
        // Timeframes first holds the mapping's default table. The merged result replaces it after
        // the timetable region, and the blank-band path of the rows layout reads this default back
        // from here in the meantime.
        newRow["Timeframes"] = prefixRow.DefaultTimeframes;
        WeekDaysTimeTable defaultTimeFrameInsWeek = new WeekDaysTimeTable();
        // The table uses RecommendCulture, and that same culture later formats the numeric prices
        // read from the source row, so price text does not follow the thread culture.
        defaultTimeFrameInsWeek.CurrentCulture = WeekDaysTimeTable.RecommendCulture;
        // The default timetable is loaded from the mapping row. Per-day bands are merged into it,
        // and the result is written to Timeframes after the region.
        defaultTimeFrameInsWeek.WeekDaysTimeTableFullString = newRow["Timeframes"].ToString();

        // The five price slots, Price1 to Price5. A slot's position i gives both its column prefix
        // (e.g. "Price3_enable") and its digit i + 1 in the timetable string, so the order of
        // these adds fixes which digit each price owns.
        List<String> dayOfTheWeeks = new List<string>();
        dayOfTheWeeks.Add("Price1");
        dayOfTheWeeks.Add("Price2");
        dayOfTheWeeks.Add("Price3");
        dayOfTheWeeks.Add("Price4");
        dayOfTheWeeks.Add("Price5");

        // Output columns that the final generic copy must leave alone because the date logic fills
        // them. The date blocks below add or remove names, and only the copy loop at the end reads
        // the list.
        List<String> excludeMathingTableFromThisBlock = new List<string>();

        // With a marker flag set, the matching date column is derived from change markers, so it
        // starts out excluded from the generic copy.
        if (prefixRow.Start_date_changes_markers)
            excludeMathingTableFromThisBlock.Add("Start_date");

        if (prefixRow.End_date_changes_markers)
            excludeMathingTableFromThisBlock.Add("End_date");

        // Throws when the Dial_code and Price_in_rows_column mapping texts are equal, unless both are
        // "n/a".
        if (!String.IsNullOrEmpty(prefixRow["Dial_code"] as String)
                   && !String.IsNullOrEmpty(prefixRow["Price_in_rows_column"] as String))
        {
            String start_date = prefixRow["Dial_code"].ToString().Trim();
            String end_date = prefixRow["Price_in_rows_column"].ToString().Trim();
            // Both texts are compared after Trim and case-sensitively, so "{Code}" in both cells
            // throws, while "{Code}" and "{code}" do not.
            if(end_date==start_date && start_date!="n/a")
            {
                throw new Exception("Intervallo di date contraddittorio!!!!");
            }
        }

        // The dial code mapping also may not equal any of the five PriceN_in_column mappings,
        // under the same trim, case and "n/a" rules. This check runs for every slot, whatever
        // PriceN_enable says and whichever layout is chosen below.
        if (!String.IsNullOrEmpty(prefixRow["Dial_code"] as String))
        {
            for (Int32 i = 0; i < dayOfTheWeeks.Count; i++)
            {
                String start_date = prefixRow["Dial_code"].ToString().Trim();
                if (!String.IsNullOrEmpty(prefixRow[dayOfTheWeeks[i] + "_in_column"] as String))
                {
                    String end_date = prefixRow[dayOfTheWeeks[i] + "_in_column"].ToString().Trim();
                    if (end_date == start_date && start_date != "n/a")
                    {
                        throw new Exception("Intervallo di date contraddittorio!!!!");
                    }
                }
            }
        }

        // Columns layout: one source row carries all five prices side by side. Each enabled slot
        // takes its price from PriceN_in_column and its own band from
        // PriceN_day_and_time_in_column. Bands are merged into the working table one slot at a
        // time, Price1 to Price5, so a later slot's overlap check sees the bands already merged
        // for earlier ones.
        if (prefixRow.IsPrices_in_columns)
        {
            for (Int32 i = 0; i < dayOfTheWeeks.Count; i++)
            {
                // The enable cell is unboxed straight to Boolean, so a DBNull in that cell throws
                // InvalidCastException.
                if ((Boolean)prefixRow[dayOfTheWeeks[i] + "_enable"])
                {
                     //POSSIBILE tariffa in colonna!!
                    String decodedPrice = String.Empty;
                    // An empty or "n/a" price mapping leaves decodedPrice empty, and the slot's
                    // price column is still written, as an empty string.
                    if (!String.IsNullOrEmpty(prefixRow[dayOfTheWeeks[i] + "_in_column"] as String)
                        && prefixRow[dayOfTheWeeks[i] + "_in_column"].ToString() != "n/a")
                    {
                        // startPriceblob starts as the mapping text and is replaced by the source
                        // value only for a braced reference.
                        Object startPriceblob = prefixRow[dayOfTheWeeks[i] + "_in_column"].ToString();
                        //Verifichiamo se la colonna del prezzo è un letterale oppure è presente un campo da tabella
                        //Verifica se si prendono i parametri dalla struttura
                        Boolean startParamsFromStructure = false;
                        // A mapping wrapped in braces, e.g. "{Tariff}", is a source column
                        // reference. Any other text, e.g. "0.05", is written as the literal price.
                        if (Regex.IsMatch(prefixRow[dayOfTheWeeks[i] + "_in_column"].ToString(), @"^\{.*\}$"))
                        {
                            startParamsFromStructure = true;
                        }
                        //fine
                        if (startParamsFromStructure)
                        {
                            // Numbers and dates from the source are formatted with an empty format
                            // string and the table's culture, so a decimal 0.05 prints with the
                            // decimal separator of RecommendCulture. Other values, DBNull
                            // included, go through plain ToString, and DBNull gives an empty
                            // string.
                            startPriceblob = currentPrefix[prefixRow[dayOfTheWeeks[i] + "_in_column"].ToString().Substring(1, prefixRow[dayOfTheWeeks[i] + "_in_column"].ToString().Length - 2)];
                            if (startPriceblob is IFormattable)
                                decodedPrice = ((IFormattable)startPriceblob).ToString(String.Empty, defaultTimeFrameInsWeek.CurrentCulture);
                            else
                                decodedPrice = startPriceblob.ToString();
                        }
                        else
                            decodedPrice = prefixRow[dayOfTheWeeks[i] + "_in_column"].ToString();
                    }

                    newRow[dayOfTheWeeks[i]] = decodedPrice;
                    //Elaboriamo i timeframe specifici
                    String setStartTimeFrames = String.Empty;
                    // An empty band mapping skips the band step, so the slot keeps whatever digits
                    // the default table gives it.
                    if (!String.IsNullOrEmpty(prefixRow[dayOfTheWeeks[i] + "_day_and_time_in_column"] as String))
                    {
                        String start_time = String.Empty;
                        // A non-empty band mapping must start with "{" and end with "}". A literal
                        // band text is rejected.
                        if (Regex.IsMatch(prefixRow[dayOfTheWeeks[i] + "_day_and_time_in_column"].ToString(), @"^\{.*\}$") == false)
                        {
                            throw new Exception("Se il dato è non nullo deve essere tra parentesi graffe indicando il nome del campo da prendere!!!");
                        }

                        Boolean startsFromStructure = true;
                        // The two-column form "{A}:{B}", with word characters only, joins two
                        // source values with a colon. Any other braced text is a single column
                        // reference, e.g. "{Band}".
                        if (Regex.Matches(prefixRow[dayOfTheWeeks[i] + "_day_and_time_in_column"].ToString(), @"\{\w+\}:\{\w+\}").Count > 0)
                        {
                            startsFromStructure = false;
                        }

                        if (startsFromStructure)
                        {
                            // Single reference: the braced text minus its braces names the column,
                            // and that value's ToString is the band text. A DBNull cell gives an
                            // empty band.
                            start_time = currentPrefix[prefixRow[dayOfTheWeeks[i] + "_day_and_time_in_column"].ToString().Substring(1, prefixRow[dayOfTheWeeks[i] + "_day_and_time_in_column"].ToString().Length - 2)].ToString();
                        }
                        else
                        {
                            // The column names are the text before the "}:{" separator (after the
                            // opening brace) and the text after it (before the closing brace).
                            Match startCutPosition = Regex.Matches(prefixRow[dayOfTheWeeks[i] + "_day_and_time_in_column"].ToString(), @"\}:\{")[0];
                            // Worked example for "{Day}:{Time}" (length 12): the separator is at
                            // index 4, so the first name is Substring(1, 3) = "Day" and the second
                            // is Substring(7, 12 - 8) = "Time". The result is the Day value, then
                            // ":", then the Time value.
                            start_time = currentPrefix[prefixRow[dayOfTheWeeks[i] + "_day_and_time_in_column"].ToString().Substring(1, startCutPosition.Index - 1)].ToString() + ":" + 
                                currentPrefix[prefixRow[dayOfTheWeeks[i] + "_day_and_time_in_column"].ToString().Substring(startCutPosition.Index + startCutPosition.Length, 
                                prefixRow[dayOfTheWeeks[i] + "_day_and_time_in_column"].ToString().Length - (startCutPosition.Index + startCutPosition.Length + 1))].ToString();
                        }

                        String timeFrameToApply = String.Empty;
                        // A band that resolves to an empty or blank value is not parsed. It is
                        // reported through the message list below, and the slot keeps its default
                        // digits.
                        if (!String.IsNullOrEmpty(start_time) && start_time.Trim().Length > 0)
                        {
                            try
                            {
                                // Any parse failure is replaced by a new Exception that quotes the
                                // band text. The original exception is not kept as the inner
                                // exception.
                                timeFrameToApply = WeekDaysTimeTable.ParseToWeekDaysTimeTableString(start_time, WeekDaysTimeTable.RecommendCulture);
                            }
                            catch
                            {
                                throw new Exception("La stringa temporale: " + start_time + ", non è stata interpretata correttamente!!!");
                            }
                            // The parsed table marks the requested slots with the day's digit.
                            // Here that digit becomes '1', so only this day's slots count as
                            // claimed. The digit is (i + 1).ToString()[0]: '1' for Price1 up to
                            // '5' for Price5. This works only while the day index stays a single
                            // digit.
                            timeFrameToApply = timeFrameToApply.Replace((i + 1).ToString()[0], '1');
                            // This slot's digit is cleared to '0' in the working table before the
                            // merge, so the positions the default gave this slot are released and
                            // replaced by the parsed band.
                            defaultTimeFrameInsWeek.WeekDaysTimeTableFullString = defaultTimeFrameInsWeek.WeekDaysTimeTableFullString.Replace((i + 1).ToString()[0], '0');
                            StringBuilder mergeFullTimeTable = new StringBuilder();
                            // The merged string takes the length of the parsed table and indexes
                            // the working table at the same positions, so the working table must
                            // be at least that long.
                            for (Int32 j = 0; j < timeFrameToApply.Length; j++)
                            {
                                // A claimed position throws if the working table holds '0' or 'X'
                                // there. After the clearing above, that includes the positions
                                // that were this slot's own, so a claim can only take over a
                                // position carrying some other character, such as another slot's
                                // digit. E.g. for Price2, a claimed position holding '3' becomes
                                // '2', while one holding '0' throws.
                                if (timeFrameToApply[j] == '1' && (defaultTimeFrameInsWeek.WeekDaysTimeTableFullString[j] == '0' || defaultTimeFrameInsWeek.WeekDaysTimeTableFullString[j] == 'X'))
                                {
                                    throw new Exception("Overfolw temporale timeframe sovrapposto su timeframe di default!!!");
                                }

                                if (timeFrameToApply[j] == '1')
                                    mergeFullTimeTable.Append((i + 1).ToString()[0]);
                                else
                                    mergeFullTimeTable.Append(defaultTimeFrameInsWeek.WeekDaysTimeTableFullString[j]);
                            }
                            // The working table now carries this slot's digit on every claimed
                            // position, and later slots merge against this result.
                            defaultTimeFrameInsWeek.WeekDaysTimeTableFullString = mergeFullTimeTable.ToString();
                        }
                        else
                        //Messaggio di errore perchè manca un riferimento temporale o è mal descritto
                        {
                            //Messaggio di ERRORE riga corrente descrizione fascia oraria.
                            MessageListRow msg = dataContainer.MessageList.NewMessageListRow();

                            // The message's code text joins the resolved dial code and description
                            // with " - ", e.g. "0039 - Italy". Either part is left out when its
                            // mapping is empty or "n/a", or when its source cell is DBNull.
                            String concatCodeDescr = String.Empty;
                            if (!String.IsNullOrEmpty(prefixRow["Dial_code"] as String) && prefixRow.Dial_code != "n/a")
                            {
                                String cut = prefixRow.Dial_code.Substring(1, prefixRow.Dial_code.Length - 2);
                                if (currentPrefix[cut] != null && currentPrefix[cut] != DBNull.Value)
                                    concatCodeDescr = currentPrefix[cut].ToString();
                            }
                            if (!String.IsNullOrEmpty(prefixRow["Description"] as String) && prefixRow.Description != "n/a")
                            {
                                String cut = prefixRow.Description.Substring(1
                                        , prefixRow.Description.Length - 2);
                                if (currentPrefix[cut] != null && currentPrefix[cut] != DBNull.Value)
                                {
                                    if (!String.IsNullOrEmpty(concatCodeDescr))
                                        concatCodeDescr += " - ";
                                    concatCodeDescr += currentPrefix[cut].ToString();
                                }
                            }

                            msg.CodDescr = concatCodeDescr;
                            msg.Message = "Fascia oraria non descritta durante i giorni della settimana";
                            msg.ParentRow = currentPrefix;
                            msg.ResultRow = newRow;
                            // Every message this method logs uses MessageType 1.
                            msg.MessageType = 1;

                            // LoadDataRow with OverwriteChanges puts the message into MessageList
                            // in the Unchanged state, or overwrites a row with the same primary
                            // key if the table defines one.
                            dataContainer.MessageList.LoadDataRow(msg.ItemArray, LoadOption.OverwriteChanges);
                        }
                    }
                }
                else
                {
                    String timeFrameToApply = newRow["Timeframes"].ToString();
                    // A disabled slot's digit is cleared to '0', which frees its default
                    // positions. Its price column is not written in this branch.
                    defaultTimeFrameInsWeek.WeekDaysTimeTableFullString = defaultTimeFrameInsWeek.WeekDaysTimeTableFullString.Replace((i + 1).ToString()[0], '0');
                }
            }

        }
        else
        //Timeframe su righe!!!
        //Si deve cercare nella tabella temporale giusta sibling del match del campo passato
        {
            // The rows layout needs In_rows_price to find which weekday this source row
            // belongs to.
            if (String.IsNullOrEmpty(prefixRow["In_rows_price"] as String))
            {
                throw new Exception("Il campo Timeframe_tag_match non può essere nullo se Timeframe_multi_on_rows è settato");
            }

            // The referenced source cell must hold a non-empty string. The as-cast turns a DBNull
            // or a non-string value, such as a number, into null, and that throws below.
            Object givenValue = currentPrefix[prefixRow["In_rows_price"].ToString().Substring(1, prefixRow["In_rows_price"].ToString().Length - 2)];
            if (String.IsNullOrEmpty(givenValue as String))
            {
                throw new Exception("Il campo Timeframe_tag_match non deve essere nullo.");
            }

            String stringGiven = givenValue.ToString().Trim();

            String ObtainedDayReference = String.Empty;
            // ObtainedDayReference names the matched slot's price column, e.g. "Price3".
            // ObtainedDayIndex stays -1 until a slot matches, and is then 1-based, equal to the
            // slot's timetable digit.
            int ObtainedDayIndex = -1;

            // The first active day whose trimmed _in_row_marker equals the trimmed value is used. Tags
            // are compared case-sensitively.
            for (Int32 i = 0; i < dayOfTheWeeks.Count; i++)
            {
                if ((Boolean)prefixRow[dayOfTheWeeks[i] + "_enable"])
                {
                    String tmpString = prefixRow[dayOfTheWeeks[i] + "_in_row_marker"] as String;
                    if (!String.IsNullOrEmpty(tmpString))
                    {
                        if (tmpString.Trim() == stringGiven)
                        {
                            ObtainedDayReference = dayOfTheWeeks[i];
                            ObtainedDayIndex = i + 1;
                            break;
                        }
                    }
                }
            }

            // The value must match the marker of an enabled slot. E.g. the value "PEAK" with
            // markers only "OFF" and "ON" throws.
            if (String.IsNullOrEmpty(ObtainedDayReference))
            {
                throw new Exception("Ci deve essere un riscontro a un determinato campo di daytag!!!");
            }

            String decodedPrice = String.Empty;
            // Unlike the columns layout, the rows layout requires a price mapping. The same brace
            // rule picks between source column and literal, and "n/a" gets no special handling, so
            // it is written as a literal price.
            if (!String.IsNullOrEmpty(prefixRow["Price_in_rows_column"] as String))
            {
                //Obtained tested for is it a column or literal string
                Object startPriceblob = prefixRow["Price_in_rows_column"].ToString();
                //Verifichiamo se la colonna del prezzo è un letterale oppure è presente un campo da tabella
                //Verifica se si prendono i parametri dalla struttura
                Boolean startParamsFromStructure = false;
                if (Regex.IsMatch(prefixRow["Price_in_rows_column"].ToString(), @"^\{.*\}$"))
                {
                    startParamsFromStructure = true;
                }
                //fine
                if (startParamsFromStructure)
                {
                    startPriceblob = currentPrefix[prefixRow["Price_in_rows_column"].ToString().Substring(1, prefixRow["Price_in_rows_column"].ToString().Length - 2)];
                    if (startPriceblob is IFormattable)
                        decodedPrice = ((IFormattable)startPriceblob).ToString(String.Empty, defaultTimeFrameInsWeek.CurrentCulture);
                    else
                        decodedPrice = startPriceblob.ToString();
                }
                else
                    decodedPrice = prefixRow["Price_in_rows_column"].ToString();
            }
            else
            {
                throw new Exception("Il campo Timeframe_price non può essere nullo se Timeframe_multi_on_rows è settato");
            }
            // This layout sets only the matched slot's price column. The other Price columns are
            // left to the generic copy at the end.
            newRow[ObtainedDayReference] = decodedPrice;
            //Elaboriamo i timeframe specifici
            String setStartTimeFrames = String.Empty;
            // With a band mapping, the working table is reset to 336 '0' characters (7 * 24 * 2),
            // dropping the default, so this row's timetable describes only its own slot's band.
            if (!String.IsNullOrEmpty(prefixRow["Day_and_time_in_row"] as String))
            {
                defaultTimeFrameInsWeek.WeekDaysTimeTableFullString = new String('0', 7 * 24 * 2);

                String start_time = String.Empty;
                //Si verificano quale sia formato dall'utente
                Boolean startsFromStructure = true;

                if (Regex.IsMatch(prefixRow["Day_and_time_in_row"].ToString(), @"^\{.*\}$") == false)
                {
                    throw new Exception("Se il dato è non nullo deve essere tra parentesi graffe indicando il nome del campo da prendere!!!");
                }

                if (Regex.Matches(prefixRow["Day_and_time_in_row"].ToString(), @"\{\w+\}:\{\w+\}").Count > 0)
                {
                    startsFromStructure = false;
                }

                if (startsFromStructure) //si interpreta il dato indicato come riferimento in tabella
                    start_time = currentPrefix[prefixRow["Day_and_time_in_row"].ToString().Substring(1, prefixRow["Day_and_time_in_row"].ToString().Length - 2)].ToString();
                else
                {
                    Match startCutPosition = Regex.Matches(prefixRow["Day_and_time_in_row"].ToString(), @"\}:\{")[0];
                    // Same split as in the columns layout: for "{Day}:{Time}" the names are "Day"
                    // and "Time", and the two values are joined with ":".
                    start_time = currentPrefix[prefixRow["Day_and_time_in_row"].ToString().Substring(1, startCutPosition.Index - 1)].ToString() + ":" + currentPrefix[prefixRow["Day_and_time_in_row"].ToString().Substring(startCutPosition.Index + startCutPosition.Length, prefixRow["Day_and_time_in_row"].ToString().Length - (startCutPosition.Index + startCutPosition.Length + 1))].ToString();
                }

                // A DBNull source cell becomes an empty string through ToString and takes the
                // blank branch below.
                if (start_time.Trim().Length > 0)
                {
                    String timeFrameToApply = String.Empty;
                    try
                    {
                        timeFrameToApply = WeekDaysTimeTable.ParseToWeekDaysTimeTableString(start_time, WeekDaysTimeTable.RecommendCulture);
                    }
                    catch
                    {
                        throw new Exception("La stringa temporale: " + start_time + ", non è stata interpretata correttamente!!!");
                    }
                    // Same merge as in the columns layout, but for the single day matched by
                    // In_rows_price, and over the all-'0' table: a claimed slot may only land on
                    // a free '0'. ObtainedDayIndex is 1-based.
                    timeFrameToApply = timeFrameToApply.Replace((ObtainedDayIndex).ToString()[0], '1');
                    // On the fresh all-'0' table this clearing changes nothing.
                    defaultTimeFrameInsWeek.WeekDaysTimeTableFullString = defaultTimeFrameInsWeek.WeekDaysTimeTableFullString.Replace((ObtainedDayIndex).ToString()[0], '0');
                    StringBuilder mergeFullTimeTable = new StringBuilder();

                    for (Int32 j = 0; j < timeFrameToApply.Length; j++)
                    {
                        if (timeFrameToApply[j] == '1' && defaultTimeFrameInsWeek.WeekDaysTimeTableFullString[j] != '0')
                        {
                            throw new Exception("Overfolw temporale timeframe sovrapposto su timeframe di default!!!");
                        }

                        if (timeFrameToApply[j] == '1')
                            mergeFullTimeTable.Append((ObtainedDayIndex).ToString()[0]);
                        else
                            mergeFullTimeTable.Append(defaultTimeFrameInsWeek.WeekDaysTimeTableFullString[j]);
                    }
                    // The result has the matched slot's digit on each claimed position and '0'
                    // everywhere else; e.g. Price2 claiming the first two positions gives "22"
                    // followed by '0' characters.
                    defaultTimeFrameInsWeek.WeekDaysTimeTableFullString = mergeFullTimeTable.ToString();
                }
                else
                //Messaggio di errore perchè manca un riferimento temporale o è mal descritto
                {
                    //IN DEFAULT DEVE ESSER TUTTO a ZERO
                    defaultTimeFrameInsWeek.WeekDaysTimeTableFullString = newRow["Timeframes"].ToString();
                    // The default table has just been restored from Timeframes, undoing the
                    // all-'0' reset. Clearing every other slot's digit then leaves only the
                    // matched slot's default positions set, and a message is logged as well.
                    for (Int32 i = 0; i < dayOfTheWeeks.Count; i++)
                    {
                        if (ObtainedDayIndex - 1 == i)
                            continue;
                        // Replace works on the whole string, e.g. clearing digit '3' turns "1133"
                        // into "1100".
                        defaultTimeFrameInsWeek.WeekDaysTimeTableFullString = defaultTimeFrameInsWeek.WeekDaysTimeTableFullString.Replace((i + 1).ToString()[0], '0');
                    }

                    //Messaggio di ERRORE riga corrente descrizione fascia oraria.
                    MessageListRow msg = dataContainer.MessageList.NewMessageListRow();

                    // Same code and description text as the message in the columns layout.
                    String concatCodeDescr = String.Empty;
                    if (!String.IsNullOrEmpty(prefixRow["Dial_code"] as String) && prefixRow.Dial_code != "n/a")
                    {
                        String cut = prefixRow.Dial_code.Substring(1, prefixRow.Dial_code.Length - 2);
                        if (currentPrefix[cut] != null && currentPrefix[cut] != DBNull.Value)
                            concatCodeDescr = currentPrefix[cut].ToString();
                    }
                    if (!String.IsNullOrEmpty(prefixRow["Description"] as String) && prefixRow.Description != "n/a")
                    {
                        String cut = prefixRow.Description.Substring(1
                                , prefixRow.Description.Length - 2);
                        if (currentPrefix[cut] != null && currentPrefix[cut] != DBNull.Value)
                        {
                            if (!String.IsNullOrEmpty(concatCodeDescr))
                                concatCodeDescr += " - ";
                            concatCodeDescr += currentPrefix[cut].ToString();
                        }
                    }

                    msg.CodDescr = concatCodeDescr;
                    msg.Message = "Fascia oraria non descritta durante i giorni della settimana";
                    msg.ParentRow = currentPrefix;
                    msg.ResultRow = newRow;
                    msg.MessageType = 1;

                    dataContainer.MessageList.LoadDataRow(msg.ItemArray, LoadOption.OverwriteChanges);
                }
            }
            else //Non ci sono informazioni per l'intervallo temporale corrente, si mettono tutti i campi a 0.
            {
                // No Day_and_time_in_row mapping at all: only the matched day's digit is kept in the
                // current table, and a message is logged. Nothing is thrown.
                for (Int32 i = 0; i < dayOfTheWeeks.Count; i++)
                {
                    if (ObtainedDayIndex - 1 == i)
                        continue;
                    defaultTimeFrameInsWeek.WeekDaysTimeTableFullString = defaultTimeFrameInsWeek.WeekDaysTimeTableFullString.Replace((i + 1).ToString()[0], '0');
                }

                //Messaggio di ERRORE riga corrente descrizione fascia oraria.
                MessageListRow msg = dataContainer.MessageList.NewMessageListRow();

                String concatCodeDescr = String.Empty;
                if (!String.IsNullOrEmpty(prefixRow["Dial_code"] as String) && prefixRow.Dial_code != "n/a")
                {
                    String cut = prefixRow.Dial_code.Substring(1, prefixRow.Dial_code.Length - 2);
                    if (currentPrefix[cut] != null && currentPrefix[cut] != DBNull.Value)
                        concatCodeDescr = currentPrefix[cut].ToString();
                }
                if (!String.IsNullOrEmpty(prefixRow["Description"] as String) && prefixRow.Description != "n/a")
                {
                    String cut = prefixRow.Description.Substring(1
                            , prefixRow.Description.Length - 2);
                    if (currentPrefix[cut] != null && currentPrefix[cut] != DBNull.Value)
                    {
                        if (!String.IsNullOrEmpty(concatCodeDescr))
                            concatCodeDescr += " - ";
                        concatCodeDescr += currentPrefix[cut].ToString();
                    }
                }

                msg.CodDescr = concatCodeDescr;
                msg.Message = "Fascia oraria non descritta durante i giorni della settimana";
                msg.ParentRow = currentPrefix;
                msg.ResultRow = newRow;
                msg.MessageType = 1;

                dataContainer.MessageList.LoadDataRow(msg.ItemArray, LoadOption.OverwriteChanges);

            }
        }

        //Facciamo il refresh a video della timeFrame
        newRow["Timeframes"] = defaultTimeFrameInsWeek.WeekDaysTimeTableFullString;
        #endregion

        #region Elabora le date se richiesta la mappatura
        //Start date, si vede se viene definito insieme al Sy_Change
        if (prefixRow.Start_date_changes_markers)
        {
            // With start markers on, Change_type must be mapped, either as a "{...}" reference or
            // as a literal change type.
            if (String.IsNullOrEmpty(prefixRow["Change_type"] as String))
            {
                throw new Exception("Si è di fronte ad un errore dei dati sorgente.");
            }
            // A braced Change_type names a source column whose value is matched against the five
            // marker cells SAME, INCREASE, DECREASE, NEW and CLOSE. Both the marker texts and the
            // value are trimmed and upper-cased, so the match ignores case.
            if (Regex.IsMatch(prefixRow["Change_type"].ToString(), @"^\{.*\}$"))
            {
                Dictionary<String, String> checkDateChange = new Dictionary<String, String>();

                // Empty marker cells are left out, so an unmapped change type can never match.
                if (!String.IsNullOrEmpty(prefixRow["SAME"] as String))
                    checkDateChange.Add("SAME", prefixRow["SAME"].ToString().Trim().ToUpper());
                if (!String.IsNullOrEmpty(prefixRow["INCREASE"] as String))
                    checkDateChange.Add("INCREASE", prefixRow["INCREASE"].ToString().Trim().ToUpper());
                if (!String.IsNullOrEmpty(prefixRow["DECREASE"] as String))
                    checkDateChange.Add("DECREASE", prefixRow["DECREASE"].ToString().Trim().ToUpper());
                if (!String.IsNullOrEmpty(prefixRow["NEW"] as String))
                    checkDateChange.Add("NEW", prefixRow["NEW"].ToString().Trim().ToUpper());
                if (!String.IsNullOrEmpty(prefixRow["CLOSE"] as String))
                    checkDateChange.Add("CLOSE", prefixRow["CLOSE"].ToString().Trim().ToUpper());

                // A "{...}" Change_type needs at least one marker cell to compare against.
                if (checkDateChange.Count == 0)
                {
                    throw new Exception("Almeno uno tra i campi Start_date_on_value_new/decrease/same/increase/close deve essere non vuoto.");
                }
                else // Si è di fronte alla bisogna di controllo
                {
                    //Obtained Sy_Change
                    Object startDateValue = currentPrefix[prefixRow["Change_type"].ToString().Substring(1, prefixRow["Change_type"].ToString().Length - 2)];
                    // A DBNull or empty source value throws. Whitespace-only text passes this
                    // check and is then compared as an empty string.
                    if (startDateValue == null || startDateValue == DBNull.Value || startDateValue.ToString().Length == 0)
                    {
                        throw new Exception("Il campo Start_date non può essere non nullo!!!!!!.");
                    }

                    if (checkDateChange.ContainsValue(startDateValue.ToString().Trim().ToUpper()))
                    {
                        Func<KeyValuePair<String, String>, bool> testByKey = delegate(KeyValuePair<String, String> check)
                        {
                            if (check.Value == startDateValue.ToString().Trim().ToUpper())
                                return true;

                            return false;
                        };

                        // If two marker cells hold the same text, First returns whichever entry
                        // the dictionary enumerates first. The key, not the marker text, becomes
                        // Change_type.
                        KeyValuePair<String, String> givenValue = checkDateChange.First<KeyValuePair<String, String>>(testByKey);

                        String checkDateChangeType = givenValue.Key;
                        newRow["Change_type"] = checkDateChangeType;
                        // CLOSE takes the end date from the Start_date_close mapping and clears
                        // the start date, with both excluded from the generic copy.
                        if (checkDateChangeType.ToUpper() == "CLOSE")
                        {
                            if (!excludeMathingTableFromThisBlock.Contains("End_date"))
                                excludeMathingTableFromThisBlock.Add("End_date");
                            if (!excludeMathingTableFromThisBlock.Contains("Start_date"))
                                excludeMathingTableFromThisBlock.Add("Start_date");
                            Boolean checkIfDateisGood = false;
                            // A braced Start_date_close cell reads the end date from the source
                            // row. Otherwise the cell's own value is copied as is, DBNull
                            // included.
                            if (prefixRow["Start_date_" + checkDateChangeType.ToLower()] != null
                                && prefixRow["Start_date_" + checkDateChangeType.ToLower()] != DBNull.Value
                                && Regex.IsMatch(prefixRow["Start_date_" + checkDateChangeType.ToLower()].ToString(), @"^\{.*\}$"))
                            {
                                checkIfDateisGood = true;
                            }

                            if (checkIfDateisGood)
                                newRow["End_date"] = currentPrefix[prefixRow["Start_date_" + checkDateChangeType.ToLower()].ToString().Substring(1, prefixRow["Start_date_" + checkDateChangeType.ToLower()].ToString().Length - 2)];
                            else
                                newRow["End_date"] = prefixRow["Start_date_" + checkDateChangeType.ToLower()];

                            // An End_date whose text is shorter than 3 characters, e.g. empty or
                            // "0", counts as absent, and End_date is released back to the generic
                            // copy. Start_date_changes_markers is true inside this block, so the
                            // inner test never removes Start_date here. With a usable end date,
                            // Start_date is set to DBNull and stays excluded.
                            if (newRow["End_date"] == null || newRow["End_date"] == DBNull.Value || newRow["End_date"].ToString().Length < 3)
                            {
                                excludeMathingTableFromThisBlock.Remove("End_date");
                                if (!prefixRow.Start_date_changes_markers)
                                    excludeMathingTableFromThisBlock.Remove("Start_date");
                            }
                            else
                                newRow["Start_date"] = DBNull.Value;
                        }
                        else
                        {
                            // For SAME, INCREASE, DECREASE and NEW, the start change comes from
                            // the matching Start_date_* mapping cell, copied as is
                            // without resolving "{...}".
                            newRow["Start_date"] = prefixRow["Start_date_" + checkDateChangeType.ToLower()];
                        }
                    }
                    else
                    {
                        // In this block an unmatched value throws. The block for rows without
                        // start markers logs a message instead.
                        throw new Exception("Il valore " + startDateValue.ToString().Trim() + " non corrisponde a nessun cambio data previsto.");
                    }
                }
            }
            else
            {
                // A literal Change_type names the change type directly, and the comparison ignores
                // case through ToUpper. An unrecognised value leaves Change_type and both date
                // columns to the generic copy.
                String givenValue = prefixRow.Change_type.ToString().ToUpper();
                switch (givenValue)
                {
                    case "SAME":
                        {
                            newRow["Change_type"] = "SAME";
                            // Each literal case writes Change_type and then, only when its
                            // Start_date_* cell is not DBNull, formats that value with
                            // RecommendCulture into Start_date. CLOSE writes End_date instead.
                            if (prefixRow["Start_date_same"] != null && prefixRow["Start_date_same"] != DBNull.Value)
                                newRow["Start_date"] = prefixRow.Start_date_same.ToString(WeekDaysTimeTable.RecommendCulture);
                            break;
                        }
                    case "INCREASE":
                        {
                            newRow["Change_type"] = "INCREASE";
                            if (prefixRow["Start_date_increase"] != null && prefixRow["Start_date_increase"] != DBNull.Value)
                                newRow["Start_date"] = prefixRow.Start_date_increase.ToString(WeekDaysTimeTable.RecommendCulture);
                            break;
                        }
                    case "DECREASE":
                        {
                            newRow["Change_type"] = "DECREASE";
                            if (prefixRow["Start_date_decrease"] != null && prefixRow["Start_date_decrease"] != DBNull.Value)
                                newRow["Start_date"] = prefixRow.Start_date_decrease.ToString(WeekDaysTimeTable.RecommendCulture);
                            break;
                        }
                    case "NEW":
                        {
                            newRow["Change_type"] = "NEW";
                            if (prefixRow["Start_date_new"] != null && prefixRow["Start_date_new"] != DBNull.Value)
                                newRow["Start_date"] = prefixRow.Start_date_new.ToString(WeekDaysTimeTable.RecommendCulture);
                            break;
                        }
                    case "CLOSE":
                        {
                            newRow["Change_type"] = "CLOSE";
                            // An End_date set here survives the generic copy only if End_date is
                            // in the exclusion list, which at this point holds it only when
                            // End_date_changes_markers is set.
                            if (prefixRow["Start_date_close"] != null && prefixRow["Start_date_close"] != DBNull.Value)
                                newRow["End_date"] = prefixRow.Start_date_close.ToString(WeekDaysTimeTable.RecommendCulture);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }

        }

        //End date, si vede se viene definito insieme al sy date
        if (prefixRow.End_date_changes_markers)
        {
            // The end-date block reads the same Change_type mapping and the same marker cells as
            // the start-date block.
            if (String.IsNullOrEmpty(prefixRow["Change_type"] as String))
            {
                throw new Exception("Almeno uno tra i campi Start_date_on_value_new/decrease/same/increase/close deve essere non vuoto.");
            }
            // The end-date block trims the marker cells and the source value but does not
            // upper-case them, so here the match is case-sensitive; e.g. a source "close" does not
            // match a marker "CLOSE".
            if (Regex.IsMatch(prefixRow["Change_type"].ToString(), @"^\{.*\}$"))
            {
                Dictionary<String, String> checkDateChange = new Dictionary<String, String>();

                if (!String.IsNullOrEmpty(prefixRow["SAME"] as String))
                    checkDateChange.Add("SAME", prefixRow["SAME"].ToString().Trim());
                if (!String.IsNullOrEmpty(prefixRow["INCREASE"] as String))
                    checkDateChange.Add("INCREASE", prefixRow["INCREASE"].ToString().Trim());
                if (!String.IsNullOrEmpty(prefixRow["DECREASE"] as String))
                    checkDateChange.Add("DECREASE", prefixRow["DECREASE"].ToString().Trim());
                if (!String.IsNullOrEmpty(prefixRow["NEW"] as String))
                    checkDateChange.Add("NEW", prefixRow["NEW"].ToString().Trim());
                if (!String.IsNullOrEmpty(prefixRow["CLOSE"] as String))
                    checkDateChange.Add("CLOSE", prefixRow["CLOSE"].ToString().Trim());

                if (checkDateChange.Count == 0)
                {
                    throw new Exception("Almeno uno tra i campi Start_date_on_value_new/decrease/same/increase/close deve essere non vuoto.");
                }
                else // Si è di fronte alla bisogna di controllo
                {
                    //Obtained Sy_Change
                    Object endDateValue = currentPrefix[prefixRow["Change_type"].ToString().Substring(1, prefixRow["Change_type"].ToString().Length - 2)];
                    if (endDateValue == null || endDateValue == DBNull.Value || endDateValue.ToString().Length == 0)
                    {
                        throw new Exception("Il campo Start_date non può essere non nullo!!!!!!.");
                    }

                    if (checkDateChange.ContainsValue(endDateValue.ToString().Trim()))
                    {
                        Func<KeyValuePair<String, String>, bool> testByKey = delegate(KeyValuePair<String, String> check)
                        {
                            if (check.Value == endDateValue.ToString().Trim())
                                return true;

                            return false;
                        };

                        KeyValuePair<String, String> givenValue = checkDateChange.First<KeyValuePair<String, String>>(testByKey);

                        String checkDateChangeType = givenValue.Key;
                        // When both marker flags are set, this runs after the start-date block,
                        // and the Change_type written here replaces the earlier one.
                        newRow["Change_type"] = checkDateChangeType;

                        // Non-CLOSE types write the end change from the Start_date_*
                        // cell. CLOSE changes only the change type here.
                        if (checkDateChangeType != "CLOSE")
                        {
                            // The Start_date_* mapping cell is copied raw, so a "{...}" text lands
                            // in End_date without being resolved against the source row.
                            newRow["End_date"] = prefixRow["Start_date_" + checkDateChangeType.ToLower()];
                        }
                    }
                    else
                    {
                        throw new Exception("Il valore del campo Start_date non corrisponde a nessun cambio data previsto.");
                    }
                }
            }
            else
            {
                // This literal switch has no ToUpper and no CLOSE case, and its cases write
                // Start_date, as in the start-date block. E.g. "close" or "CLOSE" falls to default
                // and leaves everything to the generic copy.
                String givenValue = prefixRow.Change_type.ToString();
                switch (givenValue)
                {
                    case "SAME":
                        {
                            newRow["Change_type"] = "SAME";
                            if (prefixRow["Start_date_same"] != null && prefixRow["Start_date_same"] != DBNull.Value)
                                newRow["Start_date"] = prefixRow.Start_date_same.ToString(WeekDaysTimeTable.RecommendCulture);
                            break;
                        }
                    case "INCREASE":
                        {
                            newRow["Change_type"] = "INCREASE";
                            if (prefixRow["Start_date_increase"] != null && prefixRow["Start_date_increase"] != DBNull.Value)
                                newRow["Start_date"] = prefixRow.Start_date_increase.ToString(WeekDaysTimeTable.RecommendCulture);
                            break;
                        }
                    case "DECREASE":
                        {
                            newRow["Change_type"] = "DECREASE";
                            if (prefixRow["Start_date_decrease"] != null && prefixRow["Start_date_decrease"] != DBNull.Value)
                                newRow["Start_date"] = prefixRow.Start_date_decrease.ToString(WeekDaysTimeTable.RecommendCulture);
                            break;
                        }
                    case "NEW":
                        {
                            newRow["Change_type"] = "NEW";
                            if (prefixRow["Start_date_new"] != null && prefixRow["Start_date_new"] != DBNull.Value)
                                newRow["Start_date"] = prefixRow.Start_date_new.ToString(WeekDaysTimeTable.RecommendCulture);
                            break;
                        }

                    default:
                        {
                            break;
                        }
                }
            }

        }

        //A questo punto se la data non viene messa a ON VALUE implica che sia una data o un valore normale
        //Un range non può eseistere e quindi fare questo test::::::::::::::::::::::::::!!!!!
        if (!prefixRow.Start_date_changes_markers)
        {
            // Rows without start markers still derive a change type when Change_type is mapped.
            // This block runs after the end-date block, so with End_date_changes_markers set, its
            // Change_type replaces the one written there.
            if (!String.IsNullOrEmpty(prefixRow["Change_type"] as String))
            {
                // The braced form needs a name inside, so "{}" (length 2) falls to the literal
                // switch, where it matches no case.
                if (Regex.IsMatch(prefixRow["Change_type"].ToString(), @"^\{.*\}$") && prefixRow["Change_type"].ToString().Length > 2)
                {
                    Dictionary<String, String> checkDateChange = new Dictionary<String, String>();

                    if (!String.IsNullOrEmpty(prefixRow["SAME"] as String))
                        checkDateChange.Add("SAME", prefixRow["SAME"].ToString().Trim().ToUpper());
                    if (!String.IsNullOrEmpty(prefixRow["INCREASE"] as String))
                        checkDateChange.Add("INCREASE", prefixRow["INCREASE"].ToString().Trim().ToUpper());
                    if (!String.IsNullOrEmpty(prefixRow["DECREASE"] as String))
                        checkDateChange.Add("DECREASE", prefixRow["DECREASE"].ToString().Trim().ToUpper());
                    if (!String.IsNullOrEmpty(prefixRow["NEW"] as String))
                        checkDateChange.Add("NEW", prefixRow["NEW"].ToString().Trim().ToUpper());
                    if (!String.IsNullOrEmpty(prefixRow["CLOSE"] as String))
                        checkDateChange.Add("CLOSE", prefixRow["CLOSE"].ToString().Trim().ToUpper());

                    if (checkDateChange.Count == 0)
                    {
                        throw new Exception("Almeno uno tra i campi Start_date_on_value_new/decrease/same/increase/close deve essere non vuoto.");
                    }
                    else // Si è di fronte alla bisogna di controllo
                    {
                        //Obtained Sy_Change
                        Object startDateValue = currentPrefix[prefixRow["Change_type"].ToString().Substring(1, prefixRow["Change_type"].ToString().Length - 2)];
                        if (startDateValue == null || startDateValue == DBNull.Value || startDateValue.ToString().Length == 0)
                        {
                            throw new Exception("Il campo Start_date non può essere non nullo!!!!!!.");
                        }

                        // As in the start-date block, the match ignores case. A non-CLOSE match
                        // writes only Change_type here and no date.
                        if (checkDateChange.ContainsValue(startDateValue.ToString().Trim().ToUpper()))
                        {
                            Func<KeyValuePair<String, String>, bool> testByKey = delegate(KeyValuePair<String, String> check)
                            {
                                if (check.Value == startDateValue.ToString().Trim().ToUpper())
                                    return true;

                                return false;
                            };

                            KeyValuePair<String, String> givenValue = checkDateChange.First<KeyValuePair<String, String>>(testByKey);

                            String checkDateChangeType = givenValue.Key;
                            newRow["Change_type"] = checkDateChangeType;
                            if (checkDateChangeType.ToUpper() == "CLOSE")
                            {
                                if (!excludeMathingTableFromThisBlock.Contains("End_date"))
                                    excludeMathingTableFromThisBlock.Add("End_date");
                                if (!excludeMathingTableFromThisBlock.Contains("Start_date"))
                                    excludeMathingTableFromThisBlock.Add("Start_date");

                                Boolean checkIfDateisGood = false;
                                // In this path the CLOSE end date comes from the
                                // Start_date mapping cell, not from
                                // Start_date_close.
                                if ( prefixRow["Start_date"] != null
                                    && prefixRow["Start_date"] != DBNull.Value
                                    && Regex.IsMatch(prefixRow["Start_date"].ToString(), @"^\{.*\}$"))
                                {
                                    checkIfDateisGood = true;
                                }

                                if (checkIfDateisGood)
                                {
                                    // A "{}" reference leaves End_date unset, so the
                                    // check below counts it as absent.
                                    if (prefixRow["Start_date"].ToString().Length > 2)
                                    {
                                        newRow["End_date"] = currentPrefix[prefixRow["Start_date"].ToString().Substring(1, prefixRow["Start_date"].ToString().Length - 2)];
                                    }
                                }
                                else
                                    newRow["End_date"] = prefixRow["Start_date"];

                                // A missing or short (under 3 characters) end date releases both
                                // End_date and Start_date to the generic copy, including an
                                // End_date that End_date_changes_markers had added. Otherwise
                                // Start_date is set to DBNull and both stay excluded.
                                if (newRow["End_date"] == null || newRow["End_date"] == DBNull.Value || newRow["End_date"].ToString().Length < 3)
                                {
                                    excludeMathingTableFromThisBlock.Remove("End_date");
                                    excludeMathingTableFromThisBlock.Remove("Start_date");
                                }
                                else
                                    newRow["Start_date"] = DBNull.Value;
                            }
                        }
                        else
                        {
                            //Messaggio di ERRORE riga corrente valore di cambio data non previsto.
                            MessageListRow msg = dataContainer.MessageList.NewMessageListRow();

                            // In this path an unmatched value does not throw. A message quoting
                            // the value is logged, and Change_type in the new row is not written.
                            String concatCodeDescr = String.Empty;
                            if (!String.IsNullOrEmpty(prefixRow["Dial_code"] as String) && prefixRow.Dial_code != "n/a")
                            {
                                String cut = prefixRow.Dial_code.Substring(1, prefixRow.Dial_code.Length - 2);
                                if (currentPrefix[cut] != null && currentPrefix[cut] != DBNull.Value)
                                    concatCodeDescr = currentPrefix[cut].ToString();
                            }
                            if (!String.IsNullOrEmpty(prefixRow["Description"] as String) && prefixRow.Description != "n/a")
                            {
                                String cut = prefixRow.Description.Substring(1
                                        , prefixRow.Description.Length - 2);
                                if (currentPrefix[cut] != null && currentPrefix[cut] != DBNull.Value)
                                {
                                    if (!String.IsNullOrEmpty(concatCodeDescr))
                                        concatCodeDescr += " - ";
                                    concatCodeDescr += currentPrefix[cut].ToString();
                                }
                            }

                            msg.CodDescr = concatCodeDescr;
                            msg.Message = "Il valore " + startDateValue.ToString().Trim() + " non è previsto tra i cambi data.";
                            msg.ParentRow = currentPrefix;
                            msg.ResultRow = newRow;
                            msg.MessageType = 1;

                            dataContainer.MessageList.LoadDataRow(msg.ItemArray, LoadOption.OverwriteChanges);
                        }
                    }
                }
                else
                {
                    // Same literal switch as in the start-date block, including CLOSE writing
                    // End_date.
                    String givenValue = prefixRow.Change_type.ToString().ToUpper();
                    switch (givenValue)
                    {
                        case "SAME":
                            {
                                newRow["Change_type"] = "SAME";
                                if (prefixRow["Start_date_same"] != null && prefixRow["Start_date_same"] != DBNull.Value)
                                    newRow["Start_date"] = prefixRow.Start_date_same.ToString(WeekDaysTimeTable.RecommendCulture);
                                break;
                            }
                        case "INCREASE":
                            {
                                newRow["Change_type"] = "INCREASE";
                                if (prefixRow["Start_date_increase"] != null && prefixRow["Start_date_increase"] != DBNull.Value)
                                    newRow["Start_date"] = prefixRow.Start_date_increase.ToString(WeekDaysTimeTable.RecommendCulture);
                                break;
                            }
                        case "DECREASE":
                            {
                                newRow["Change_type"] = "DECREASE";
                                if (prefixRow["Start_date_decrease"] != null && prefixRow["Start_date_decrease"] != DBNull.Value)
                                    newRow["Start_date"] = prefixRow.Start_date_decrease.ToString(WeekDaysTimeTable.RecommendCulture);
                                break;
                            }
                        case "NEW":
                            {
                                newRow["Change_type"] = "NEW";
                                if (prefixRow["Start_date_new"] != null && prefixRow["Start_date_new"] != DBNull.Value)
                                    newRow["Start_date"] = prefixRow.Start_date_new.ToString(WeekDaysTimeTable.RecommendCulture);
                                break;
                            }
                        case "CLOSE":
                            {
                                newRow["Change_type"] = "CLOSE";
                                if (prefixRow["Start_date_close"] != null && prefixRow["Start_date_close"] != DBNull.Value)
                                    newRow["End_date"] = prefixRow.Start_date_close.ToString(WeekDaysTimeTable.RecommendCulture);
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }
            }
        }
            #endregion

        // Generic copy for every output column not filled above. Reserved columns, columns listed
        // in excludeMathingTableFromThisBlock, and Change_type are skipped, so the values set by
        // the date logic are not overwritten. This is why the exclusion list has to be complete
        // before this loop runs.
        foreach (DataColumn column in outPrefixRow.Columns)
        {
            // Columns filled earlier, such as Dial_code, Description, Timeframes or a Price
            // column, are written again here unless reservedColumnNames or the exclusion list
            // holds their name.
            if (reservedColumnNames.Contains(column.ColumnName) || excludeMathingTableFromThisBlock.Contains(column.ColumnName))
                continue;

            // Change_type is always skipped, so a row whose date logic never set it keeps the
            // column's default value.
            if (column.ColumnName == "Change_type")
                continue;

            Boolean checkIfColumnIsReference = false;
            // Every output column that reaches this check must also exist in prefixRow's table, or
            // the indexer throws ArgumentException.
            if (prefixRow[column.ColumnName] != null
                && prefixRow[column.ColumnName] != DBNull.Value
                && Regex.IsMatch(prefixRow[column.ColumnName].ToString(), @"^\{.*\}$"))
            {
                checkIfColumnIsReference = true;
            }

            if (checkIfColumnIsReference)
            {
                // A "{}" mapping names no column and leaves the output cell untouched. "{Rate}"
                // copies the source Rate value as is, without culture formatting.
                if (prefixRow[column.ColumnName].ToString().Trim().Length > 2)
                    newRow[column.ColumnName] = currentPrefix[prefixRow[column.ColumnName].ToString().Substring(1, prefixRow[column.ColumnName].ToString().Length - 2)];
            }
            else
            {
                // Literal mapping values, DBNull and "n/a" included, are copied unchanged.
                newRow[column.ColumnName] = prefixRow[column.ColumnName];
            }
        }

        // The row joins outPrefixRow only here, after every check above has passed.
        outPrefixRow.Rows.Add(newRow);
    }
}
