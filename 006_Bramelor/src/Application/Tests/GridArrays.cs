/*
 * Builds fixed test grid data as three-dimensional object arrays indexed [row, column, depth] from
 * parallel comma-separated strings and arrays, where entry i of every list belongs to row i. Each
 * Build method splits its strings, walks the rows and fills one column per list. List properties
 * build a fresh list on each call, so callers can change the result without touching the source
 * data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Bramelor.Application.Tests
{
    public static class GridArrays
    {
        /// <summary>
        /// Parallel with the other carrier lists below. Each holds 34 entries, split on ',' only,
        /// so spaces inside names are kept.
        /// </summary>
        private static string CarrierNames = "KT,Infosvyaz,Ingetel,Internity,Jazz Tel,Knettel,Komin,KSN,IT Tel,Kantis,Kast Telecom,IPC COM,Teleglobe Ltd,TFN,Telphin,Tiskai,TransTelecom,TUS Telecom,TVTel,UPS,UTC,UTL,Valdan,VeloSolutions,Verscom LLC,Verssa Networks,Teleglobe,Wind,VTI,Wardon,Wateen Telecom,Waymoble,Wharf,Xtra Telecom";
        private static string CarrierIDs = "630,1195,756,984,69,1035,1000,508,1104,904,331,1246,1249,632,1194,755,983,64,1034,1004,509,1105,903,330,1245,1248,11111,638,1190,753,987,94,1024,828";
        private static string CarrierAccountManagers = "Morgan P.,Fischer L.,Hale R.,Morgan P.,Brandt M.,Nolan T.,Morgan P.,Carter D.,Ellis B.,Fischer L.,Morgan P.,Morgan P.,Nolan T.,Morgan P.,Fischer L.,Hale R.,Morgan P.,Brandt M.,Nolan T.,Morgan P.,Carter D.,Ellis B.,Fischer L.,Morgan P.,Morgan P.,Nolan T.,Nolan T.,Morgan P.,Fischer L.,Hale R.,Morgan P.,Brandt M.,Nolan T.,Morgan P.";
        private static string CarrirCountries = "Korea South,Russia,Czech Republic,USA,Sweden,United Kingdom,Argentina,Italy,Latvia,Taiwan,Kazakhstan,Spain,Russia,Korea South,Russia,Czech Republic,USA,Sweden,United Kingdom,Argentina,Italy,Latvia,Taiwan,Kazakhstan,Spain,Russia,Russia,Korea South,Russia,Czech Republic,USA,Sweden,United Kingdom,Norway";
        private static int[] CarrierTeminations = new int[] { 3,2,3,3,3,2,3,3,2,3,3,3,2,3,2,3,3,2,3,3,2,3,3,3,2,2,2,3,2,3,3,2,3,3 };
        private static int[] CarrierOriginations = new int[] { 1,1,0,1,0,0,1,0,0,1,1,1,0,1,1,1,1,0,0,1,0,0,1,1,1,0,0,1,1,1,1,0,0,0 };

        public static object[,,] BuildCarrierList()
        {
            string[] mass1 = CarrierNames.Split(',');
            string[] mass2 = CarrierIDs.Split(',');
            string[] mass3 = CarrierAccountManagers.Split(',');
            string[] mass4 = CarrirCountries.Split(',');
            int i;
            // Fixed at 34 rather than taken from the lists, so adding a carrier means updating
            // every list and this number together. Otherwise rows past a list's end throw
            // IndexOutOfRangeException, or extra entries are silently ignored.
            int Count = 34;
            // Depth has length 1, so every value sits at depth 0. Columns are 0 id, 1 name, 2
            // manager, 3 country, 4 termination, 5 origination.
            object[,,] t = new object[Count, 6, 1];
            for (i = 0; i < Count; i++)
            {
                // Parses the id text to an int, for example "630" to 630; a non-numeric entry
                // throws FormatException.
                t[i, 0, 0] = Convert.ToInt32(mass2[i]);
                t[i, 1, 0] = mass1[i];
                t[i, 2, 0] = mass3[i];
                t[i, 3, 0] = mass4[i];
                t[i, 4, 0] = CarrierTeminations[i];
                t[i, 5, 0] = CarrierOriginations[i];
            }
            return t;
        }

        /// <summary>
        /// One entry per carrier, so a manager who appears several times in the list appears
        /// several times here too.
        /// </summary>
        public static List<string> Managers { get {
            List<string> list = new List<string>();
            list.AddRange(CarrierAccountManagers.Split(','));
            return list; } 
        }

        public static List<string> ContractCompanies
        {
            get
            {
                List<string> list = new List<string>();
                // Copies the array into a new list, so adding to or removing from the result
                // leaves contrCompanies unchanged.
                list.AddRange(contrCompanies);
                return list;
            }
        }

        public static List<string> Periods
        {
            get
            {
                // A new list on every call, holding the three comparison symbols.
                return new List<string> { ">", "<", "=" };
            }
        }

        public static List<string> Prefixes
        {
            get
            {
                List<string> list = new List<string>();
                // Duplicates are kept, so "20290#" appears three times in the result.
                list.AddRange(prefixes.Split(','));
                return list;
            }
        }

        public static string[,,] Addresses
        {
            get
            {
                // One row with three columns at depth 0.
                var t = new string[1, 3, 1];
                t[0, 0, 0] = "128-9";
                t[0, 1, 0] = "YeonGun-Dong, JongRo-Gu";
                t[0, 2, 0] = "Seoul";
                return t;
            }
        }

        private static string[] contrCompanies = new string[] {"Bramelor Ltd.", "Ets", "Lancktelecom" };
        private static string prefixes = "20290#,2029#,20290#,20290#,2029#,12894#,95765#";

        /// <summary>
        /// Dates are day.month.year and are parsed with that fixed format, whatever the current
        /// culture.
        /// </summary>
        private static string time = "07.12.2007 04:45:45,28.01.2008 10:23:44,28.01.2008 11:15:18,30.01.2008 23:22:08,31.01.2008 00:13:40,25.04.2008 20:21:40";
        /// <summary>
        /// time, user, reason, term, orig and m_limits are parallel and hold six entries each.
        /// </summary>
        private static string user = "R_HALEY,SELNETEC,M_CORBIN,SELNETEC,T_WREN,SELNETEC";
        private static string reason = "Manual origination block removed,Automatic status check,Origination manually blocked,Automatic status check,Manual origination block removed,Automatic status check";
        private static int[] term = new int[] { 3,2,3,3,3,2 };
        private static int[] orig = new int[] { 1,1,0,1,0,0 };
        private static double[] m_limits = new double[] { 9925.14,25179.67,25179.67,26348.75,26348.75,25694.97 };

        public static object[,,] BuildJournalList()
        {
            string[] time_mass = time.Split(',');
            string[] user_mass = user.Split(',');
            string[] reason_mass = reason.Split(',');
            // The row count comes from m_limits, so every other journal list needs at least as
            // many entries.
            int Count = m_limits.Length;
            int i;
            var t = new object[Count, 7, 1];
            for (i = 0; i < Count; i++)
            {
                // HH is 24-hour, so "23:22:08" parses as 23 hours. A string that does not match
                // the pattern throws FormatException.
                t[i, 0, 0] = DateTime.ParseExact(time_mass[i], "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                t[i, 1, 0] = user_mass[i];
                t[i, 2, 0] = reason_mass[i];
                t[i, 3, 0] = term[i];
                t[i, 4, 0] = orig[i];
                // m_limits is already double, so this only boxes the value as a double.
                t[i, 5, 0] = Convert.ToDouble(m_limits[i]);
                // Column 6 is an empty string in every row.
                t[i, 6, 0] = "";
            }
            return t;
        }

        /// <summary>
        /// Fourteen entries flattened row by row for 2 rows of 7, so entries i*7 through i*7+6
        /// belong to row i. epOrigs and epTerms follow the same layout and are strings, with "-1"
        /// exactly at positions 0, 1 and 4 of each row.
        /// </summary>
        private static string name = "Wholesale,203.0.113.10,20290#,2029#,203.0.113.20,44290#,20290#,Premium,203.0.113.84/30,2029#,12894#,203.0.113.10,95765#,5114#";
        private static string[] epOrigs = new string[] { "-1","-1","0","1","-1","1","1","-1","-1","1","1","-1","0","0" };
        private static string[] epTerms = new string[] { "-1","-1","3","3","-1","2","2","-1","-1","2","3","-1","3","3" };

        public static object[,,] BuildEndPointList()
        {
            string[] mass = name.Split(',');
            int Count = 2;
            int j = 4;
            int k = 7;
            // Columns are 0 value, 1 termination, 2 origination, 3 kind code. The depth index x is
            // the position within the row.
            var t = new object[Count, j, k];
            for (int i = 0; i < Count; i++)
            {
                for (int x = 0; x < k; x++)
                {
                    // For example, i=1 and x=2 read index 9, which is "2029#".
                    t[i, 0, x] = mass[i * k + x];
                    t[i, 1, x] = epTerms[i * k + x];
                    t[i, 2, x] = epOrigs[i * k + x];
                    // The kind depends only on position, not content: position 0 (the row's label,
                    // such as "Wholesale") gets 0, positions 1 and 4 (the address entries in both
                    // rows) get 1, and the rest (prefixes) get 2.
                    switch (x)
                    {
                        case 0:
                            {
                                t[i, 3, x] = 0;
                                break;
                            }
                        case 1:
                        case 4:
                            {
                                t[i, 3, x] = 1;
                                break;
                            }
                        default:
                            {
                                t[i, 3, x] = 2;
                                break;
                            }
                    }
                }
            }
            return t;
        }

        /// <summary>
        /// Split on ';', not ',', into five rules; each rule keeps its inner commas and leading
        /// spaces.
        /// </summary>
        private static string rule = "*, ^1, ^7, ^8;7812, ^78126, 7813;8342, ^83423, ^83421, ^83426;1654(1-4), ^165431;7495";
        private static string limitIP = "203.0.113.10,203.0.113.10,203.0.113.20,203.0.113.84/30,203.0.113.84/30";
        private static string limitPrf = "20290#,2029#,20290#,20290#,2029#";

        public static object[,,] BuildLimitList(int Count)
        {
            int i;
            // Caps the row count at 5, the length of each list. BuildLimitList(8) gives 5 rows,
            // BuildLimitList(3) gives the first 3, and 0 gives an empty array.
            Count = Math.Min(Count, 5);
            var t = new object[Count, 3, 1];
            string[] mass1 = rule.Split(';');
            string[] mass2 = limitIP.Split(',');
            string[] mass3 = limitPrf.Split(',');
            for (i = 0; i < Count; i++)
            {
                // Row 1, for example, gets the rule " 7812, ^78126, 7813", including its leading
                // space.
                t[i, 0, 0] = mass1[i];
                t[i, 1, 0] = mass2[i];
                t[i, 2, 0] = mass3[i];
            }
            return t;
        }

        /// <summary>
        /// Parallel agreement arrays of two entries each, one per row.
        /// </summary>
        private static int[] number = new int[] { 714, 714 };
        private static int[] amendment = new int[] { 0, 1 };
        private static string[] regNames = new string[] {"KT Corporation", "KT Corporation" };
        private static string[] contrComps = new string[] { "ETS", "ETS" };
        private static int[] termArgs = new int[] { 3, 3 };
        private static int[] origsArgs = new int[] { 1, 1 };
        private static DateTime[] begins = new DateTime[] { new DateTime(2005, 8, 30), new DateTime(2006, 5, 26) };
        /// <summary>
        /// DateTime.MaxValue marks an agreement with no end.
        /// </summary>
        private static DateTime[] ends = new DateTime[] { new DateTime(2006, 5, 26), DateTime.MaxValue };
        private static string[] invs = new string[] { "7 days", "7 days" };
        private static string[] copies = new string[] { "Original", "Original" };

        public static object[,,] BuildAgreements()
        {
            int Count = 2;
            var t = new object[Count, 11, 1];
            for (int i = 0; i < Count; i++)
            {
                t[i, 0, 0] = number[i];
                t[i, 1, 0] = amendment[i];
                t[i, 2, 0] = regNames[i];
                t[i, 3, 0] = contrComps[i];
                t[i, 4, 0] = termArgs[i];
                t[i, 5, 0] = origsArgs[i];
                t[i, 6, 0] = begins[i];
                // The open end becomes null in the grid. The object cast gives both branches of
                // the conditional a common type.
                t[i, 7, 0] = ends[i] == DateTime.MaxValue ? null : (object)ends[i];
                t[i, 8, 0] = invs[i];
                t[i, 9, 0] = copies[i];
                // Row 0 gets -1 and row 1 gets 0.
                t[i, 10, 0] = (i%2 - 1);
            }
            return t;
        }

        private static string[] fNames = new string[] { "Amendment.max" };
        private static int[] fSizes = new int[] { 500 };

        public static object[,,] BuildFiles()
        {
            // Matches the single entry in fNames and fSizes.
            int Count = 1;
            var t = new object[Count, 2, 1];
            for (int i = 0; i < Count; i++)
            {
                t[i, 0, 0] = fNames[i];
                t[i, 1, 0] = fSizes[i];
            }
            return t;
        }

    }
}
