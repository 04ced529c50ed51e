/*
 * Turns cell values from worksheet ranges into typed rate data: dates through a chain of
 * fallbacks, and code descriptions into flat arrays of digit strings. Code parsing is driven by
 * the static _codesParameters dictionary, which InitCodesParams fills from name = "value" lines
 * and which must be set before any code is parsed. CodeParser.Parse handles a row of cells: each
 * cell goes through ParseNew, which tries single codes, groups, ranges and groups after a leading
 * number in a fixed order, and the cells' code lists are then cross-joined.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Bramelor.Excel.Interop;

namespace Bramelor.Interconnect.Rates
{
    public static class RatesParser
    {
        /// <summary>
        /// try parse
        /// </summary>
        static public bool TryParseDate(Range dateRange, out DateTime result)
        {
            // Any exception from the typed read counts as failure, leaving DateTime.MinValue as
            // the result.
            try
            {
                result = dateRange.GetTypedValue<DateTime>();

                return true;
            }
            catch
            {
                result = DateTime.MinValue;
                return false;
            }
        }
        /// <summary>
        /// try parse
        /// </summary>
        static public bool TryParseDate(Range dateRange, string rangeFormat, Range tmpRange, out DateTime result)
        {
            // An empty cell fails at once, without touching the scratch cell tmpRange.
            if (dateRange.Value == null)
            {
                result = DateTime.MinValue;
                return false;
            }

            try
            {
                result = dateRange.GetTypedValue<DateTime>();

                return true;
            }
            catch
            {
                // Fallback: the cell's text becomes the formula of the scratch cell tmpRange under
                // the number format rangeFormat, and the scratch cell is then read back as a
                // DateTime.
                tmpRange.Value = null;
                tmpRange.NumberFormat = rangeFormat;
                tmpRange.Formula = dateRange.GetTypedValue<string>();

                try
                {
                    result = tmpRange.GetTypedValue<DateTime>();

                    // The scratch cell is reset only on success; after a failed read it keeps the
                    // format and text until the five-argument overload clears them.
                    tmpRange.NumberFormat = string.Empty;
                    tmpRange.Formula = string.Empty;

                    return true;
                }
                catch
                {
                    result = DateTime.MinValue;
                    return false;
                }
            }
        }
        /// <summary>
        /// Tries three parses and stops at the first success: culture-aware TryParse, then the
        /// exact format with a null provider (the current culture's symbols), then every standard
        /// pattern of culture. culture must be non-null because the third attempt reads its
        /// DateTimeFormat; if all three fail, result is DateTime.MinValue.
        /// </summary>
        static public bool TryParseDate(string strDate, CultureInfo culture, string format, out DateTime result)
        {
            return DateTime.TryParse(strDate, culture, DateTimeStyles.None, out result) ||
                DateTime.TryParseExact(strDate, format, null, DateTimeStyles.None, out result) || 
                DateTime.TryParseExact(strDate, culture.DateTimeFormat.GetAllDateTimePatterns(), null, DateTimeStyles.None, out result);
        }
        /// <summary>
        /// Falls back through the other overloads and returns the first success; an empty cell
        /// fails without touching tmpResult.
        /// </summary>
        static public bool TryParseDate(Range dataRange, Range tmpResult, string format, CultureInfo culture, out DateTime result)
        {
            if (dataRange.Value == null)
            {
                result = DateTime.MinValue;
                return false;
            }

            // The type check lets only real DateTime values take the quick path, which leaves the
            // scratch cell untouched.
            if (dataRange.Value.GetType() == typeof(DateTime) && TryParseDate(dataRange, out result))
                return true;

			bool bResult = false;

            // With a culture, the text is parsed in memory first and the scratch cell is the
            // fallback; without one, the scratch cell goes first and the text is then parsed with
            // the current culture.
            if (culture != null)
            {
                bResult = TryParseDate(dataRange.GetTypedValue<string>(), culture, format, out result) ||
                TryParseDate(dataRange, format, tmpResult, out result);
            }
			else 
            {
                bResult = TryParseDate(dataRange, format, tmpResult, out result) ||
                  TryParseDate(dataRange.GetTypedValue<string>(), CultureInfo.CurrentCulture, format, out result);
			}

			// Last resort: a plain typed read of the cell.
			if (!bResult)
				bResult = TryParseDate(dataRange, out result);

            // Runs on every path that gets this far, including those where the four-argument
            // overload failed and left its text in the scratch cell.
            tmpResult.NumberFormat = string.Empty;
            tmpResult.Formula = string.Empty;

			return bResult;
        }


        #region Codes parsing

        /// <summary>
        /// Holds the code grammar; TryParse is its only entry point from outside. Every pattern is
        /// rebuilt on each call from _codesParameters, and parse errors are raised as
        /// CodeParserException.
        /// </summary>
        class CodeParser
        {
            /// <summary>
            /// When true, TryCodesGroupWithLeadingNumber rejects every input, leaving only single
            /// codes, plain groups and delimited lists.
            /// </summary>
            static bool _disableNotClassicRules = false;
            /// <summary>
            /// Parses one row: each non-blank cell, with non-breaking spaces turned into ordinary
            /// spaces, becomes a list of codes, and the lists are cross-joined into one array. A
            /// row with no usable cell gives an empty array.
            /// </summary>
            static string[] Parse(string[] source) 
            {
                List<string[]> parseResults = new List<string[]>();

                foreach (string s in source)
                {
                    if (s.Trim() == string.Empty)
                        continue;

                    string[] parseResult = ParseNew(s.Replace('\u00A0', ' '));
                    if (parseResult == null) 
                        throw new Exception("Parser down.");

                    // An empty list comes from redundant text; it is dropped because JoinResults
                    // needs every list to be non-empty.
                    if (parseResult.Length == 0)
                        continue;
                    else
                        parseResults.Add(parseResult);
                }

                string[] result = null;

                if (parseResults.Count == 1)
                    result = parseResults[0];

                if (parseResults.Count == 0) {
                    return new string[0];
                }

                // Cross-joins cells in order: cells parsed as [7] and [1, 2] give 71 and 72, while
                // a single cell's list passes through unchanged.
                result = JoinResults(parseResults);

                //check if we can delete leading zero
                if (
                    _codesParameters.ContainsKey("deleteLeadingZero") && 
                    _codesParameters["deleteLeadingZero"].Trim() == "1"
                    )
                {
                    //delete leading zero
                    for (int i = 0; i < result.Length; i++)
                    {
                        // With deleteLeadingZero set to 1, every code that starts with 0 after
                        // trimming loses all its leading zeros, so 0044 becomes 44 and 000 becomes
                        // an empty string. This runs after the join, so only zeros at the start of
                        // a combined code are removed.
                        if (result[i].Trim().StartsWith("0"))
                        {
                            string tmp = result[i].Trim();
                            while (tmp.StartsWith("0"))
                                tmp = tmp.Substring(1);
                            result[i] = tmp;
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Join every element of first array with each element of second array,
            /// second with third, third with four.. etc
            /// </summary>
            static string[] JoinResults(List<string[]> parseResults) 
            { 
                List<string> codes = new List<string>();

                // One index per list, advanced like an odometer: the last index steps each time
                // and carries leftwards when it passes its list's end. The output holds the
                // product of the list lengths; for [1, 2] and [3, 4] the indexes run 00, 01, 10,
                // 11, giving 13, 14, 23, 24. The outer list and every inner array must be
                // non-empty.
                int[] indexes = new int[parseResults.Count];

                while (indexes[0] < parseResults[0].Length)
                {

                    string s = string.Empty;
                    for (int j = 0; j < parseResults.Count; j++)
                    {
                        s += parseResults[j][indexes[j]];
                    }

                    codes.Add(s);

                    indexes[parseResults.Count - 1]++;

                    if (indexes[parseResults.Count - 1] >= parseResults[parseResults.Count - 1].Length)
                    {
                        int iPosition = parseResults.Count - 1; 

                        // Each exhausted position resets to 0 and bumps its left neighbour;
                        // position 0 is never reset, and that ends the outer loop.
                        while (iPosition > 0 && indexes[iPosition] >= parseResults[iPosition].Length)
                        {
                            indexes[iPosition] = 0;
                            iPosition--;
                            indexes[iPosition]++;
                        }
                    }
                }
                return codes.ToArray();
            }

            #region new

            /// <summary>
            /// Only CodeParserException becomes false plus its message; any other exception, such
            /// as a missing parameter key, reaches the caller. On success error stays null.
            /// </summary>
            public static bool TryParse(string[] source, out string[] result, out string error)
            {
                result = null;
                error = null;

                try
                {
                    result = Parse(source);
                }
                catch (CodeParserException ex)
                {
                    error = ex.Message;
                    return false;
                }

                return true;
            }
            /// <summary>
            /// Returns the first form that fits: a single code, rejected text (throws), redundant
            /// text (empty list), a plain group per inner-list delimiter, a leading-number group,
            /// and finally a list split on each list delimiter. Parameters holding alternatives
            /// separate them with |. A CodeParserException from a bad range inside any attempt ends
            /// the whole parse instead of letting a later form be tried.
            /// </summary>
            static string[] ParseNew(string source)
            {
                string[] delimiterGroups = _codesParameters["groupInnerListDelimiters"].Split(new string[] { "|" }, StringSplitOptions.None);

                string result;

                if (TryOneCode(source, out result))
                    return new string[] { result };

                // The parameter is inserted as a regex fragment and must match the whole cell
                // apart from surrounding whitespace.
                if (Regex.IsMatch(source, String.Format("^\\s*{0}\\s*$", _codesParameters["notSupportedSourceText_regex"])))
                    throw new CodeParserException("Unsupported code value as rate parameter");

                if (Regex.IsMatch(source, String.Format("^\\s*{0}\\s*$", _codesParameters["redundantCodeText_regex"])))
                    return new string[] {};

                string[] results;

                foreach (string inListDelimiter in delimiterGroups)
                {
                    if (TryCodesGroup(source, out results, inListDelimiter))
                        return results;
                }

                if (TryCodesGroupWithLeadingNumber(source, out results))
                    return results;

                // The cell is split on the delimiter, and each non-blank piece must be a single
                // code, a group or a leading-number group; the first delimiter whose pieces all
                // parse and give at least one code wins.
                foreach (string delimiter in _codesParameters["listDelimiters"].Split(new string[] { "|" }, StringSplitOptions.None))
                {
                    string[] levels = source.Split(new string[] { delimiter }, StringSplitOptions.None);

                    // Fewer than two pieces means the delimiter does not occur in the cell.
                    if (levels.Length < 2)
                        continue;

                    bool errors = false;

                    List<string> temp = new List<string>();

                    foreach (string level in levels)
                    {
                        if (level.Trim() == string.Empty)
                            continue;

                        bool flag = false;
                        if (TryOneCode(level, out result))
                        {
                            temp.Add(result);
                        }
                        else
                        {
                            foreach (string inListDelimiter in delimiterGroups)
                            {
                                // flag records whether any inner-list delimiter parsed the piece,
                                // so the leading-number form is tried only when none did.
                                if (flag = TryCodesGroup(level, out results, inListDelimiter))
                                {
                                    temp.AddRange(results);
                                    break;
                                }
                            }

                            if (flag)
                                continue;

                            if (TryCodesGroupWithLeadingNumber(level, out results))
                            {
                                temp.AddRange(results);
                            }
                            else
                            {
                                // One unparseable piece abandons this delimiter and moves on to
                                // the next.
                                errors = true;
                                break;
                            }
                        }
                    }

                    if (errors)
                        continue;

                    if (temp.Count > 0)
                    {
                        return temp.ToArray();
                    }
                }

                // Reached when no delimiter works, including when every piece was blank.
                throw new CodeParserException("Unsupported code format");
            }

            /// <summary>
            /// Matches one code: an optional prefix character, digits, then either the postfix
            /// fragment or spaces followed by more digits. The digit runs are joined, so with no
            /// postfix involved, 123 45 gives 12345. The prefix parameter follows a backslash, so
            /// its first character is taken literally.
            /// </summary>
            static bool TryOneCode(string source, out string result)
            {
                string pattern = String.Format(@"^\s*\{1}?(\d+)(({0})|(\x20*(\d+)?))\s*$", _codesParameters["redundantCodePostfixForOneCodeAndCodesGroupWithLeadingNumber_regex"], _codesParameters["redundantCodePrefixForOneCodeAndCodesGroupWithLeadingNumber"]);
                Match match = null;
                if ((match = new Regex(pattern).Match(source)).Success)
                {
                    // Group 5 holds the trailing digits only while the postfix fragment adds no
                    // capturing groups of its own; when it is unmatched it contributes an empty
                    // string.
                    result = match.Groups["1"].Value + match.Groups["5"].Value;
                    return true;
                }
                result = null;
                return false;
            }
            /// <summary>
            /// The regex only checks that the text consists of delimiters, codes and ranges. The
            /// text is then split on the delimiter, and each non-blank term must be a single code
            /// or a range. With delimiter , and range delimiter -, and a postfix fragment that can
            /// match nothing, 1, 3-5 gives 1, 3, 4, 5. Text made only of delimiters and spaces
            /// gives an empty array.
            /// </summary>
            static bool TryCodesGroup(string source, out string[] results, string delimiter)
            {
                string pattern = string.Format(@"^\s*(\x20*\{0}|\x20*(\d+){1}|\x20*(\d+)\x20*\{2}\x20*(\d+))*\s*$", delimiter, _codesParameters["redundantCodePostfixForOneCodeAndCodesGroupWithLeadingNumber_regex"], _codesParameters["rangeDelimeter"]);
                Match match = null;
                if ((match = new Regex(pattern).Match(source)).Success)
                {
                    string[] terms = source.Trim().Split(new string[] { delimiter }, StringSplitOptions.None);

                    List<string> temp = new List<string>();

                    bool flag = false;
                    foreach (string term in terms)
                    {
                        if (term.Trim() == string.Empty)
                            continue;

                        string result;
                        if (TryOneCode(term, out result))
                        {
                            temp.Add(result);
                            continue;
                        }

                        string[] rangeResults;
                        if (TryRange(term, out rangeResults))
                        {
                            temp.AddRange(rangeResults);
                        }
                        else
                        {
                            flag = true;
                            break;
                        }
                    }

                    if (!flag)
                    {
                        results = temp.ToArray();
                        return true;
                    }
                }
                results = null;
                return false;
            }
            /// <summary>
            /// Expands two ends of equal digit count into every value between them, padding each
            /// with zeros to that width, so 08-11 gives 08, 09, 10, 11. Unequal widths, or a start
            /// above the end, throw instead of returning false, and that rejects the whole input.
            /// </summary>
            static bool TryRange(string source, out string[] results)
            {
                string pattern = string.Format(@"^\s*\x20*(\d+)\x20*\{0}\x20*(\d+)\s*$", _codesParameters["rangeDelimeter"]);
                Match match = null;
                if ((match = new Regex(pattern).Match(source)).Success)
                {
                    if (match.Groups["1"].Value.Length != match.Groups["2"].Value.Length)
                    {
                        throw new CodeParserException("Invalid code range");
                    }
                    List<string> temp = new List<string>();
                    int len = match.Groups["2"].Value.Length;

                    ulong begin = Convert.ToUInt64(match.Groups["1"].Value);
                    ulong end = Convert.ToUInt64(match.Groups["2"].Value);

                    if (begin > end)
                        throw new CodeParserException("Invalid code range: left value can’t be greater than right value");

                    if (begin == end)
                    {
                        temp.Add(begin.ToString());
                    }
                    else
                    {
                        for (ulong i = begin; i <= end; i++)
                        {
                            string s = i.ToString();
                            if (s.Length < len)
                                s = new string('0', len - s.Length) + s;

                            temp.Add(s);
                        }
                    }

                    if (temp.Count > 0)
                    {
                        results = temp.ToArray();
                        return true;
                    }
                }

                results = null;
                return false;
            }

            /// <summary>
            /// Handles a code number followed by a group of endings, trying five shapes in turn and
            /// returning on the first that succeeds. Each groupDelimeters entry gives an opening
            /// and a closing character, so it needs at least two characters. The first, third and
            /// fourth shapes are skipped when the opening character does not occur in the text.
            /// </summary>
            static bool TryCodesGroupWithLeadingNumber(string source, out string[] results)
            {
                if (_disableNotClassicRules)
                {
                    results = null;
                    return false;
                }

                string[] delimiterGroups = _codesParameters["groupDelimeters"].Split(new string[] { "|" }, StringSplitOptions.None);
                string[] delimeters = _codesParameters["groupInnerListDelimiters"].Split(new string[] { "|" }, StringSplitOptions.None);

                // Shape 1: prefix digits, one bracketed group, optional trailing digits; each
                // group code is wrapped by both. With brackets (), delimiter , and empty postfix
                // fragments, 38(1,2)5 gives 3815 and 3825. Groups 1, 2 and 7 keep these meanings
                // only while the inserted fragments add no capturing groups.
                foreach (string delimiterGroup in delimiterGroups)
                {
                    if (!source.Contains(delimiterGroup[0]))
                        continue;

                    foreach (string delimiter in delimeters)
                    {
                        string pattern = string.Format(@"^\s*\{5}?(\d+){3}\{6}?\x20*\{0}((\x20*\{2}|\x20*(\d+){3}|\x20*(\d+)\x20*\{4}\x20*(\d+))+)\{1}\x20*(\d+)?\s*$",
                            delimiterGroup[0], delimiterGroup[1], delimiter,
                            _codesParameters["redundantCodePostfixForOneCodeAndCodesGroupWithLeadingNumber_regex"],
                            _codesParameters["rangeDelimeter"],
                            _codesParameters["redundantCodePrefixForOneCodeAndCodesGroupWithLeadingNumber"],
                            _codesParameters["mergeCodePostfixForCodesGroupWithLeadingNumber"]);
                        Match match = null;
                        if ((match = new Regex(pattern).Match(source)).Success)
                        {
                            string[] res;
                            if (TryCodesGroup(match.Groups["2"].Value, out res, delimiter))
                            {
                                var pair = new { prefix = match.Groups["1"].Value, postfix = match.Groups["7"].Success ? match.Groups["7"].Value : string.Empty };
                                results = res.Select(c => pair.prefix + c + pair.postfix).ToArray();
                                return true;
                            }
                        }
                    }
                }

                // Shape 2: prefix digits followed by an unbracketed group; with range delimiter -,
                // 38 1-3 gives 381, 382, 383, after the plain group form has already failed on the
                // whole text.
                foreach (string delimiter in delimeters)
                {
                    string pattern = string.Format(@"^\s*\{3}?(\d+)\{4}?\x20*((\x20*\{0}|\x20*(\d+){1}|\x20*(\d+)\x20*\{2}\x20*(\d+))+)\s*$",
                        delimiter,
                        _codesParameters["redundantCodePostfixForOneCodeAndCodesGroupWithLeadingNumber_regex"],
                        _codesParameters["rangeDelimeter"],
                        _codesParameters["redundantCodePrefixForOneCodeAndCodesGroupWithLeadingNumber"],
                        _codesParameters["mergeCodePostfixForCodesGroupWithLeadingNumber"]);
                    Match match = null;
                    if ((match = new Regex(pattern).Match(source)).Success)
                    {
                        string[] res;
                        if (TryCodesGroup(match.Groups["2"].Value, out res, delimiter))
                        {
                            var toPrefix = new { prefix = match.Groups["1"].Value };
                            results = res.Select(c => toPrefix.prefix + c).ToArray();
                            return true;
                        }
                    }
                }

                // optimisation: 
                foreach (string delimiterGroup in delimiterGroups)
                {
                    if (!source.Contains(delimiterGroup[0]))
                        continue;

                    foreach (string insideGroupDelimiter in delimeters)
                    {
                        foreach (string insideInsideGroupDelimiter in delimeters)
                        {
                            if (insideGroupDelimiter == insideInsideGroupDelimiter)
                                continue;

                            string pattern = string.Format(
                                @"^\s*\{6}?(\d+)\{7}?\x20*(\{0}((\x20*\{3}\x20*|\x20*|\x20*(\d+){4}|\x20*(\d+)\x20*\{5}\x20*(\d+)))+\{1}(\x20*\{2}\x20*\{0}((\x20*\{3}\x20*|\x20*|\x20*(\d+){4}|\x20*(\d+)\x20*\{5}\x20*(\d+)))+\{1}\x20*)*)\s*$",
                                delimiterGroup[0], delimiterGroup[1], insideGroupDelimiter, insideInsideGroupDelimiter,
                                _codesParameters["redundantCodePostfixForOneCodeAndCodesGroupWithLeadingNumber_regex"],
                                _codesParameters["rangeDelimeter"],
                                _codesParameters["redundantCodePrefixForOneCodeAndCodesGroupWithLeadingNumber"],
                                _codesParameters["mergeCodePostfixForCodesGroupWithLeadingNumber"]);
                            Match match = null;
                            if ((match = new Regex(pattern).Match(source)).Success)
                            {
                                List<string> temp = new List<string>();
                                bool flag = false;

                                string[] subgroups = match.Groups["2"].Value.Split(new string[] { insideGroupDelimiter }, StringSplitOptions.None);
                                foreach (string group in subgroups)
                                {
                                    // Strips one subgroup's brackets and spaces; the greedy (.*)
                                    // keeps everything from the first opening character to the
                                    // last closing one.
                                    string g = Regex.Match(group, string.Format("^\\x20*\\{0}(.*)\\{1}\\x20*$", delimiterGroup[0], delimiterGroup[1])).Groups["1"].Value;
                                    if (g.Trim() == string.Empty)
                                        continue;

                                    string[] res;
                                    if (TryCodesGroup(g, out res, insideInsideGroupDelimiter))
                                    {
                                        temp.AddRange(res);
                                    }
                                    else
                                    {
                                        flag = true;
                                        break;
                                    }
                                }

                                if (!flag)
                                {
                                    var pair = new { prefix = match.Groups["1"].Value };
                                    if (temp.Count > 0)
                                        results = temp.Select(c => pair.prefix + c).ToArray();
                                    else
                                        results = new string[] { pair.prefix };
                                    return true;
                                }
                            }
                        }
                    }

                    // optimisation 2:
                    foreach (string delimiter2 in delimeters)
                    {

                        string pattern = string.Format(@"^\s*\{5}?(\d+)\{6}?\x20*((\{0}((\x20*\{2}\x20*|\x20*|\x20*(\d+){3}|\x20*(\d+)\x20*\{4}\x20*(\d+)))+\{1}\x20*)+)\s*$",
                            delimiterGroup[0], delimiterGroup[1], delimiter2,
                            _codesParameters["redundantCodePostfixForOneCodeAndCodesGroupWithLeadingNumber_regex"],
                            _codesParameters["rangeDelimeter"],
                            _codesParameters["redundantCodePrefixForOneCodeAndCodesGroupWithLeadingNumber"],
                            _codesParameters["mergeCodePostfixForCodesGroupWithLeadingNumber"]);
                        Match match = null;
                        if ((match = new Regex(pattern).Match(source)).Success)
                        {
                            List<string[]> subResults = new List<string[]>();
                            bool flag = false;
                            // [^closing]* stops at the first closing character, so each match is
                            // one group without nesting.
                            string buf = string.Format("\\x20*\\{0}([^\\{1}]*)\\{1}\\x20*", delimiterGroup[0], delimiterGroup[1]);
                            MatchCollection matches = Regex.Matches(match.Groups["2"].Value, buf);
                            subResults.Add(new string[] { match.Groups["1"].Value });
                            foreach (Match subMatch in matches)
                            {
                                string g = subMatch.Groups["1"].Value;
                                if (g.Trim() == string.Empty)
                                    continue;

                                string[] res;
                                if (TryCodesGroup(g, out res, delimiter2))
                                {
                                    subResults.Add(res);
                                }
                                else
                                {
                                    flag = true;
                                    break;
                                }
                            }

                            if (!flag)
                            {
                                results = JoinResults(subResults);
                                return true;
                            }
                        }
                    }
                }

                // Shape 5: prefix digits followed by brackets holding only redundant text give the
                // prefix alone; the redundant text parameter is inserted unescaped, as a regex
                // fragment.
                foreach (string delimiterGroup in delimiterGroups)
                {
                    // 120xxx
                    string pattern = string.Format(@"^\s*\{3}?(\d+)\x20*\{0}\x20*{2}\x20*\{1}\s*$",
                        delimiterGroup[0], delimiterGroup[1],
                        _codesParameters["redundantCodeText_regex"],
                        _codesParameters["redundantCodePrefixForOneCodeAndCodesGroupWithLeadingNumber"]);
                    Match match = null;
                    if ((match = new Regex(pattern).Match(source)).Success)
                    {
                        results = new string[] { match.Groups["1"].Value };
                        return true;
                    }
                }

                results = null;
                return false;
            }


            /// <summary>
            /// TryParse catches only this type, so its message becomes the error text; the
            /// constructors pass their arguments straight to ArgumentException.
            /// </summary>
            class CodeParserException : ArgumentException
            {
                public CodeParserException() : base() {}
                public CodeParserException(string message) : base(message) {}
                public CodeParserException(string message, Exception innerException) : base(message, innerException) {}
                public CodeParserException(string message, string paramName) : base(message, paramName) {}
                public CodeParserException(string message, string paramName, Exception innerException) : base(message, paramName, innerException) { }
                public CodeParserException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
            }
            #endregion

        }

        #region codes

        /// <summary>
        /// Parser settings, keyed by name without regard to case and null until InitCodesParams
        /// runs. Values are read with the indexer, so a missing key throws KeyNotFoundException,
        /// which TryParse does not catch; only deleteLeadingZero is probed with ContainsKey. The
        /// dictionary is static and shared by every caller.
        /// </summary>
        static Dictionary<string, string> _codesParameters = null;

        /// <summary>
        /// Treats the strings as the cells of one row, whose code lists are cross-joined.
        /// </summary>
        public static bool TryParseCodes(string[] inputStrings, out string[] result, out string error)
        {
            return CodeParser.TryParse(inputStrings, out result, out error);
        }
        /// <summary>
        /// Parses each row separately and concatenates the results in row order, so rows {7, 1} and
        /// {8} give 71 and 8. The first failing row stops the loop and returns its error with a
        /// null result.
        /// </summary>
        public static bool TryParseCodes(List<string[]> inputStringArray, out string[] result, out string error)
        {
            List<string> codes = new List<string>();

            for (int i = 0; i < inputStringArray.Count; i++)
            {
                string[] codeValue;
                if (CodeParser.TryParse(inputStringArray[i], out codeValue, out error))
                    codes.AddRange(codeValue);
                else
                {
                    result = null;
                    return false;
                }
            }

            result = codes.ToArray();
            error = null;
            return true;
        }
        /// <summary>
        /// Builds one string array per row, indexing rows and columns from 1 up to their counts.
        /// Empty cells become empty strings, which Parse skips, so a blank cell does not break the
        /// join of the other cells in its row.
        /// </summary>
        public static bool TryParseCodes(Range inputRange, out string[] result, out string error)
        {
            List<string[]> inputStringArray = new List<string[]>();

            for (int i = 1; i <= inputRange.Rows.Count; i++)
            {
                string[] inputStrings = new string[inputRange.Columns.Count];
                for (int j = 1; j <= inputRange.Columns.Count; j++)
                {
                    if (inputRange[i, j].Value != null)
                        inputStrings[j - 1] = inputRange[i, j].GetTypedValue<string>();
                    else
                        inputStrings[j - 1] = string.Empty;
                }
                inputStringArray.Add(inputStrings);
            }
            return TryParseCodes(inputStringArray, out result, out error);
        }

        /// <summary>
        /// Replaces the whole parameter dictionary; this must run before any code is parsed.
        /// </summary>
        public static void InitCodesParams(string[] parameters)
        {
            _codesParameters = GetNamedParams(parameters);
        }

        #endregion

        #endregion

 
        /// <summary>
        /// Keeps only lines that end with a double-quoted value and start with a name followed by a
        /// space and =. For example, rangeDelimeter = "-" gives the pair rangeDelimeter and -,
        /// while name="v" is skipped because there is no space before =. Keys ignore case, so a
        /// repeated name in any casing makes Add throw ArgumentException.
        /// </summary>
        public static Dictionary<string,string> GetNamedParams(string[] lines)
        {
            Dictionary<string, string> d = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            for (int i = 0; i < lines.Length; i++)
	        {
                if (Regex.IsMatch(lines[i], "\"([^\"]*)\"$") && Regex.IsMatch(lines[i], @"(^\s*[^= \n]*\b) ="))
                {
                    d.Add(Regex.Match(lines[i], @"(^\s*[^= \n]*\b) =").Groups[1].Value, Regex.Match(lines[i], "\"([^\"]*)\"$").Groups[1].Value);
                }
	        }
 
            return d;
        }

        /// <summary>
        /// Splits the text with GetLines, then reads pairs as the array overload does.
        /// </summary>
        public static Dictionary<string, string> GetNamedParams(string linesString)
        {
            return GetNamedParams(GetLines(linesString));
        }
        

        /// <summary>
        /// Turns each literal backslash-n pair into a line break, then splits on the platform
        /// newline, \n or \r\n; empty lines stay in the array and GetNamedParams ignores them.
        /// </summary>
        public static string[] GetLines(string fullString)
        {
            return fullString.Replace("\\n", Environment.NewLine).Split(new string[] { Environment.NewLine, "\n", "\r\n" }, StringSplitOptions.None);
        }


    }
}
