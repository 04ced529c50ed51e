/*
 * Stores a day schedule as a 48-bit mask of half-hour slots, where bit n covers minutes 30n to
 * 30n+30, and converts it to and from range text such as '08-10,12-14'. Parse normalizes
 * separators and validates each entry with _GetRange. On clean input it sorts the entries and
 * joins touching ranges, then _Parse sets the bits. Malformed or overlapping entries instead end
 * in an ArgumentException. ToString finds runs of set bits and prints each run as a range. The
 * IFormattable path goes through CDayTimeFormatProvider to pick the separators, and the bitwise
 * operators keep results inside the 48-bit mask.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Bramelor
{
  /// <summary>
  /// struct DayTimeCellInfo
  /// </summary>
[Serializable]
public struct DayTimeCell : IFormattable
  {
    #region Error Messages
    /// <summary>
    /// Ошибка разбора строки
    /// </summary>
    private const string _sErrorInsideTheRange = "String was not recognized.";
    /// <summary>
    /// Ошибка в диапазонах
    /// </summary>
    private const string _sErrorInRanges = "String was not recognized.";
    /// <summary>
    /// Дубликаты без  других ошибок
    /// </summary>
    private const string _sDuplicatesWithoutAnyOtherErrors = "Field contains duplicate ranges.";
    #endregion
    /// <summary>
    /// точность
    /// </summary>
    private const int _precision = 48;

    /// <summary>
    /// Separates a range's begin and end. _GetRange and _Parse read it, and ToString writes it.
    /// </summary>
    private const string _multiSeparator = "-";

    /// <summary>
    /// Хранилище данных
    /// </summary>
    long _data;
    /// <summary>
    /// Полная маска
    /// </summary>
    static DayTimeCell _dayLong;
    /// <summary>
    /// Пустой обьект
    /// </summary>
    static DayTimeCell _empty;
    /// <summary>
    /// Конструктор с инициализацией данных
    /// </summary>
    /// <param name="o_data">иниt</param>
    public DayTimeCell(long o_data)
    {
      // Unlike FromInt64, the value is stored unmasked, so bits above 47 are kept. FromInt64 and
      // the operators clear them in their results.
      this._data = o_data;
    }
    /// <summary>
    /// Static constructor
    /// </summary>
    static DayTimeCell()
    {
      // This is 2^48 - 1, the low 48 bits set, one per half-hour slot, matching _precision.
      _dayLong._data = 281474976710655;
      _empty._data = 0;
    }

    #region object overrides

    /// <summary>
    ///  number of items in the data cell
    /// </summary>
    public int Precision
    {
      get
      {
        return _precision;
      }
    }

    /// <summary>
    /// Convert int64 to DayTimeCell
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static DayTimeCell FromInt64(Int64 source)
    {
      DayTimeCell dayTimeCell;
      // Masking to 48 bits drops any higher bits of source.
      dayTimeCell._data = source & _dayLong._data;
      return dayTimeCell;
    }
    /// <summary>
    /// Convert DayTimeCell to int64
    /// </summary>
    /// <returns></returns>
    public Int64 ToInt64()
    {
      // Returns the raw field, including any high bits kept by the long constructor.
      return _data;
    }

    /// <summary>
    /// Инекс клетки
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool this[int index]
    {
      get
      {
        // Valid slots are 0 to 47, and slot 2h is the half hour starting at hour h.
        if (index < 0 || index >= _precision)
          throw new ArgumentException("Invalid cell index", "index");
        return getBitAt(index);
      }
      set
      {
        if (index < 0 || index >= _precision)
          throw new ArgumentException("Invalid cell index", "index");
        // The cast to long comes before the shift because an int shift by 32 or more would wrap
        // around.
        Int64 longValue = (long)1 << index;
        if (value)
          _data |= longValue;
        else
          _data &= ~longValue;
      }
    }
    /// <summary>
    /// Забираем данные из ячейки
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private bool getBitAt(int index)
    {
      // Shifts the slot down to bit 0 and tests it. ToString also reads slots 48 and 49 this way,
      // outside the indexer's bounds.
      int bit = (int)((_data >> index) % 2);
      return (bit == 1);
    }

    /// <summary>
    /// Returns data field with full mask
    /// </summary>
    public static DayTimeCell DayLong
    {
      get
      {
        // The struct is returned by value, so callers get a copy and cannot alter the shared
        // static.
        return _dayLong;
      }
    }

    /// <summary>
    /// Empty field
    /// </summary>
    public static DayTimeCell Empty
    {
      get
      {
        return _empty;
      }
    }
    /// <summary>
    ///Преобразовать DayTimeCell в строку
    /// </summary>
    /// <param name="dayTimeCell">значение</param>
    /// <returns>результирующая строка</returns>
    public static string ToString(DayTimeCell dayTimeCell, string listSeparator, string timeSeparator)
    {
      // Scans slots 0 to 48 and tracks in intI where the current run of set bits began. A run ends
      // at a set bit followed by a clear one, and only then is it written. An even start 2h prints
      // as the padded hour h and an odd start as h plus ':30'. An even end 2h prints as h plus
      // ':30' and an odd end 2h+1 as the padded hour h+1.
      string resultString = string.Empty;
      int intMod, intH, intEnd;
      int intI = 0;
      // Example: with slots 16 to 19 set, the step at index 15 sets intI to 16 and the run closes
      // at 19, giving '08-10'. Slots 17 to 19 give '8:30-10', because half-hour forms are not
      // zero-padded.
      for (intEnd = 0; intEnd < _precision + 1; intEnd++)
      {
        bool currBit = dayTimeCell.getBitAt(intEnd);
        bool nextBit = dayTimeCell.getBitAt(intEnd + 1);
        if (currBit && !nextBit)
        {
          // The separator goes only between ranges, never before the first one.
          if (resultString != string.Empty)
            resultString += listSeparator;
          intMod = intI % 2;
          if (intMod == 0)
          {
            resultString += (intI / 2 < 10 ? "0" + (intI / 2) : (intI / 2).ToString());
          }
          else
          {
            resultString = resultString + (intI / 2) + timeSeparator + "30";
          }
          intH = intEnd - intI;
          resultString += _multiSeparator;
          intMod = intEnd % 2;
          if (intMod == 0)
          {
            resultString = resultString + (intEnd / 2) + timeSeparator + "30";
          }
          else
          {
            resultString += ((intEnd / 2) + 1 < 10) ? "0" + ((intEnd / 2) + 1) : ((intEnd / 2) + 1).ToString();
          }
        }
        else if (!currBit && nextBit)
        {
          // The run starts at the next slot. intI stays 0 when a run starts at slot 0.
          intI = intEnd + 1;
        }
      }
      return resultString;
    }
    public static bool TryParse(string input, CultureInfo cultureInfo, out DayTimeCell output, out string value, out string error)
    {
      // Outputs are preset so a failure still leaves defined values. Because value is passed on as
      // an out argument, text Parse writes to it before throwing stays with the caller.
      value = string.Empty;
      output = DayTimeCell.Empty;
      try
      {
        output = DayTimeCell.Parse(input, cultureInfo.TextInfo.ListSeparator, cultureInfo.DateTimeFormat.TimeSeparator, out value);
        error = string.Empty;
      }

      catch (FormatException ex)
      {
        // Only the outer message is returned. For _GetRange failures this is the generic
        // recognition text, and the specific reason in ex.InnerException is not passed on.
        error = ex.Message;
        return false;
      }

      catch (ArgumentException ex)
      {
        error = ex.Message;
        return false;
      }
      return true;
    }
    /// <summary>
    /// Преобразовать из строки
    /// </summary>
    /// <param name="value">строка</param>
    /// <param name="listSeparator">разделитель</param>
    /// <param name="timeSeparator">разделитель</param>
    /// <param name="modifiedText">измененная строка</param>
    /// <returns></returns>
    public static DayTimeCell Parse(string value, string listSeparator, string timeSeparator, out string modifiedText)
    {
      // Null or empty input is an empty schedule, not an error.
      if (string.IsNullOrEmpty(value))
      {
        modifiedText = string.Empty;
        return DayTimeCell.Empty;
      }

      // Spaces are removed and '/', ';' and ',' all become listSeparator. Doubled separators then
      // collapse, so '8-9;;10-11' yields two entries.
      value = value.Replace(" ", "");
      value = value.Replace("/", listSeparator);
      value = value.Replace(";", listSeparator);
      value = value.Replace(",", listSeparator);
      while (value.Contains(listSeparator + listSeparator))
      {
        value = value.Replace(listSeparator + listSeparator, listSeparator);
      }

      string[] arrRanges = value.Split(new string[] { listSeparator }, StringSplitOptions.RemoveEmptyEntries);

      List<string> list = new List<string>();
      bool isError = false;
      List<int> errorIndexList = new List<int>();

      // Valid entries are stored in normalized form, so '8-9' becomes '08-09'. Malformed entries
      // keep their raw text, and their positions go into errorIndexList.
      for (int i = 0; i < arrRanges.Length; i++)
      {
        if (_IsError(arrRanges[i]))
        {
          isError = true;
          errorIndexList.Add(list.Count);
          list.Add(arrRanges[i]);
        }
        else
        {
          int b, e;
          list.Add(_GetRange(arrRanges[i], out b, out e));
        }
      }

      // HasDuble ignores malformed positions and flags strict overlaps, including identical
      // ranges. So '8-10,9-12' takes the error branch while '8-10,10-12' does not.
      if (HasDuble(list, errorIndexList))
        isError = true;

      if (!isError)
      {
        // Entries are sorted by begin, then end, and neighbours that touch are joined. i--
        // re-checks the joined range against the next one, so '10-12,08-10,12-14' becomes '08-14'.
        list.Sort(_CompareRange);
        for (int i = 0; i < list.Count-1; i++)
        {
          if (CanSplitRange(list[i], list[i + 1]))
          {
            list[i] = SplitRange(list[i], list[i + 1]);
            list.RemoveAt(i + 1);
            i--;
          }
        }
        modifiedText = string.Join(listSeparator, list.ToArray());
      }
      else
      {
        // Entries are rebuilt from the raw text, so modifiedText echoes the input rather than the
        // normalized forms.
        list.Clear();
        errorIndexList.Clear();
        for (int i = 0; i < arrRanges.Length; i++)
        {
          if (_IsError(arrRanges[i]))
          {
            errorIndexList.Add(list.Count);
          }
          list.Add(arrRanges[i]);
        }
        // For each overlapping pair of valid entries, the later entry is moved next to the earlier
        // one so duplicates appear side by side in modifiedText.
        if (HasDuble(list, errorIndexList))
        {
          for (int i = 0; i < list.Count - 1; i++)
          {
            if (errorIndexList.Contains(i))
              continue;
            for (int j = i + 1; j < list.Count; j++)
            {
              if (errorIndexList.Contains(j))
                continue;

              if (IsDuble(list[i], list[j]))
              {
                // _IsDuble orders the pair by begin, then end. A positive result puts list[j] at
                // i, in front of list[i]. Otherwise list[j] goes right after list[i], unless the
                // pair is identical and already adjacent. Then i advances by one and the inner
                // scan restarts just after it.
                int res = _IsDuble(list[i], list[j]);
                if (res > 0)
                {
                  string t = list[j];
                  list.RemoveAt(j);
                  list.Insert(i, t);
                  // Entries that were at positions i to j-1 now sit one place later, so their
                  // error positions are raised by one. Going downward from j keeps a position that
                  // was just raised from being raised again.
                  for (int k = j; k >= i + 1; k--)
                  {
                    if (errorIndexList.Contains(k))
                    {
                      errorIndexList.Remove(k);
                      errorIndexList.Add(k + 1);
                    }
                  }
                  j = i + 1;
                  i++;
                }
                else if (res < 0 || j != i + 1)
                {
                  string t = list[j];
                  list.RemoveAt(j);
                  list.Insert(i + 1, t);
                  for (int k = j; k >= i + 1; k--)
                  {
                    if (errorIndexList.Contains(k))
                    {
                      errorIndexList.Remove(k);
                      errorIndexList.Add(k + 1);
                    }
                  }                  
                  j = i + 1;
                  i++;
                }
              }
            }
          }
        }

        modifiedText = string.Join(listSeparator, list.ToArray());

        // Overlaps with no malformed entry get their own duplicate-ranges message.
        if (errorIndexList.Count == 0)
          throw new ArgumentException(_sDuplicatesWithoutAnyOtherErrors);


        // At least one entry is malformed here, so _GetRange throws on the first one and Parse
        // ends with an ArgumentException. _Parse below is reached only from the clean branch.
        for (int i = 0; i < list.Count; i++)
        {
          int b, e;
          string retValue = _GetRange(list[i], out b, out e);
        }

      }


      return _Parse(modifiedText, listSeparator, timeSeparator);
    }

    private static string SplitRange(string rangeX, string rangeY)
    {
      // Builds one range from the smallest begin to the largest end, so '08-10' and '10-12' give
      // '08-12'. The result is passed through _GetRange again for zero-padding.
      int b1, e1;
      _GetRange(rangeX, out b1, out e1);
      int b2, e2;
      _GetRange(rangeY, out b2, out e2);
      int b_min, e_max;
      int[] arr = new int[] { b1, e1, b2, e2 };
      b_min = arr.Min();
      e_max = arr.Max();
      return DayTimeCell._GetRange(b_min.ToString() + _multiSeparator + e_max.ToString(), out b_min, out e_max);
    }

    private static bool IsDuble(string rangeX, string rangeY)
    {
      int b1, e1;
      _GetRange(rangeX, out b1, out e1);
      int b2, e2;
      _GetRange(rangeY, out b2, out e2);
      // Strict overlap: each begin is compared with the other range's end using >, so ranges that
      // only touch, like 08-10 and 10-12, are not duplicates.
      if (b1 <= b2 && e1 > b2)
      {
        return true;
      }else if (b2 <= b1 && e2 > b1)
      {
        return true;
      }
      return false;
    }

    private static bool CanSplitRange(string rangeX, string rangeY)
    {
      int b1, e1;
      _GetRange(rangeX, out b1, out e1);
      int b2, e2;
      _GetRange(rangeY, out b2, out e2);
      // Same test as IsDuble but with >=, so touching ranges also qualify for joining.
      if (b1 <= b2 && e1 >= b2)
      {
        return true;
      }
      else if (b2 <= b1 && e2 >= b1)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Преобразовать из строки
    /// </summary>
    /// <param name="value">строка</param>
    /// <param name="listSeparator">разделитель</param>
    /// <param name="timeSeparator">разделитель</param>
    /// <param name="modifiedText">измененная строка</param>
    /// <returns></returns>
    public static DayTimeCell ParseOld(string value, string listSeparator, string timeSeparator, out string modifiedText)
    {
      // Differs from Parse in three ways. Clean input is only sorted, never joined. Overlaps among
      // valid entries do not by themselves make an error. The error branch keeps normalized forms
      // of the valid entries and moves no pair that is already adjacent.
      if (string.IsNullOrEmpty(value))
      {
        modifiedText = string.Empty;
        return DayTimeCell.Empty;
      }

      value = value.Replace(" ","");
      value=value.Replace("/", listSeparator);
      value = value.Replace(";", listSeparator);
      value = value.Replace(",", listSeparator);
      string[] arrRanges = value.Split(new string[] { listSeparator }, StringSplitOptions.RemoveEmptyEntries);

      List<string> list = new List<string>();
      bool isError = false;
      List<int> errorIndexList = new List<int>();

      for (int i = 0; i < arrRanges.Length; i++)
      {
        if (string.IsNullOrEmpty(arrRanges[i].Trim()))
          continue;
        if (_IsError(arrRanges[i]))
        {
          isError = true;
          errorIndexList.Add(list.Count);
          list.Add(arrRanges[i]);
        }
        else
        {
          int b, e;
          list.Add(_GetRange(arrRanges[i], out b, out e));
        }
      }

      if (!isError)
      {
        list.Sort(_CompareRange);
        modifiedText = string.Join(listSeparator, list.ToArray());
      }
      else
      {
        if (HasDuble(list, errorIndexList))
        {
          for (int i = 0; i < list.Count - 1; i++)
          {
            if (errorIndexList.Contains(i))
              continue;
            // The inner scan starts at i+2, so a pair that is already adjacent is never moved.
            for (int j = i + 2; j < list.Count; j++)
            {
              if (errorIndexList.Contains(j))
                continue;
              if (IsDuble(list[i], list[j]))
              {
                int res = _IsDuble(list[i], list[j]);
                if (res > 0)
                {
                  string t = list[j];
                  list.RemoveAt(j);
                  list.Insert(i, t);
                  for (int k = j; k >= i + 1; k--)
                  {
                    if (errorIndexList.Contains(k))
                    {
                      errorIndexList.Remove(k);
                      errorIndexList.Add(k + 1);
                    }
                  }
                  j = i + 1;
                  i++;
                }
                else if (res < 0 || j != i + 1)
                {
                  string t = list[j];
                  list.RemoveAt(j);
                  list.Insert(i + 1, t);
                  for (int k = j; k >= i + 1; k--)
                  {
                    if (errorIndexList.Contains(k))
                    {
                      errorIndexList.Remove(k);
                      errorIndexList.Add(k + 1);
                    }
                  }
                  j = i + 1;
                  i++;
                }
              }
            }
          }

        }

        modifiedText = string.Join(listSeparator, list.ToArray());

        // A malformed entry is present in this branch, so this loop throws on it, as in Parse.
        for (int i = 0; i < list.Count; i++)
        {
          int b, e;
          string retValue = _GetRange(list[i], out b, out e);
        }

      }


      return _Parse(modifiedText, listSeparator, timeSeparator);
    }

    /// <summary>
    /// Проверка диапазонов на дубликаты
    /// </summary>
    /// <param name="list"></param>
    /// <param name="errorIndexList"></param>
    /// <returns></returns>
    private static bool HasDuble(List<string> list, List<int> errorIndexList)
    {
      // Compares every pair of entries not listed as malformed and returns true on the first
      // strict overlap found by IsDuble.
      for (int i = 0; i < list.Count - 1; i++)
      {
        if (errorIndexList.Contains(i))
          continue;
        for (int j = i + 1; j < list.Count; j++)
        {
          if (errorIndexList.Contains(j))
            continue;
          bool res2 = IsDuble(list[i], list[j]);
          if (res2)
            return true;
        }
      }
      return false;
    }

    private static int _IsDuble(string rangeX, string rangeY)
    {
      int x1, y1;
      _GetRange(rangeX, out x1, out y1);
      int x2, y2;
      _GetRange(rangeY, out x2, out y2);
      // Three-way order by begin, then end. It gives -1 when rangeX comes first, 0 when the ranges
      // are identical and 1 otherwise, so 08-10 against 08-12 gives -1.
      if (x1 == x2)
      {
        if (y1 == y2)
          return 0;
      }

      if (x1 < x2)
        return -1;
      else if (x1 == x2)
      {
        if (y1 < y2)
          return -1;
        else
          return 1;
      }
      else
        return 1;
    }
    private static bool _IsError(string range)
    {
      // Any entry _GetRange rejects counts as malformed. Its exceptions become true here so Parse
      // can record every bad entry before failing.
      try
      {
        int intX, intY;
        string strResult = _GetRange(range, out intX, out intY);
        if (string.IsNullOrEmpty(strResult))
          return true;
        return false;
      }
      catch (FormatException)
      {
        return true;
      }
      catch (ArgumentException)
      {
        return true;
      }
    }

    private static int _CompareRange(string x, string y)
    {
      int x1, y1;
      // Malformed strings sort after well-formed ones. Two well-formed ranges compare as in
      // _IsDuble.
      try
      {
        _GetRange(x, out x1, out y1);
      }
      catch (FormatException)
      {
        return 1;
      }
      catch (ArgumentException)
      {
        return 1;
      }

      int x2, y2;
      try
      {
        _GetRange(y, out x2, out y2);
      }
      catch (FormatException)
      {
        return -1;
      }
      catch (ArgumentException)
      {
        return -1;
      }
      if (x1 == x2)
      {
        if (y1 == y2)
          return 0;
      }

      if (x1 < x2)
        return -1;
      else if (x1 == x2)
      {
        if (y1 < y2)
          return -1;
        else
          return 1;
      }
      else
        return 1;
    }

    private static string _GetRange(string range, out int beginIndex, out int endIndex)
    {
      // Splits on '-' but skips empty pieces. Exactly two non-empty pieces are required, so '8'
      // and '8-9-10' fail.
      string[] arrRanges = range.Split(new string[] { _multiSeparator }, StringSplitOptions.None);
      List<string> list = new List<string>();
      bool hasSeparator = false;
      for (int i = 0; i < arrRanges.Length; i++)
      {
        if (string.IsNullOrEmpty(arrRanges[i]))
        {
          // hasSeparator ends up false only when the last piece is empty, meaning the entry ends
          // with '-', as in '8-9-'.
          hasSeparator = false;
          continue;
        }
        list.Add(arrRanges[i]);
        hasSeparator = true;
      }
      if (list.Count != 2)
      {
        throw new ArgumentException(_sErrorInsideTheRange, new ArgumentException("Range must contain 2 numbers."));
      }
      try
      {
        // Text like '8:30' or '8.5' fails to convert and becomes an ArgumentException, with the
        // reason in the inner exception.
        beginIndex = Convert.ToInt32(list[0]);
        endIndex = Convert.ToInt32(list[1]);
      }
      catch (FormatException e)
      {
        throw new ArgumentException(_sErrorInsideTheRange, new ArgumentException("Hour is not a number.", e));
      }
      catch (OverflowException e)
      {
        throw new ArgumentException(_sErrorInsideTheRange, new ArgumentException("Incorrect hour.", e));
      }
      if (!hasSeparator)
        throw new ArgumentException(_sErrorInsideTheRange, new ArgumentException("Range contains 2 numbers. There are invalid charactes after second number."));

      // Hours run from 0 to 24, and begin must be strictly before end. So '10-8' and '24-24' fail,
      // while '0-24' covers the whole day.
      if (beginIndex < 0 || beginIndex > 24)
        throw new ArgumentException(_sErrorInsideTheRange, new ArgumentException("Incorrect hour."));

      if (endIndex < 0 || endIndex > 24)
        throw new ArgumentException(_sErrorInsideTheRange, new ArgumentException("Incorrect hour."));

      if (beginIndex >= endIndex)
        throw new ArgumentException(_sErrorInsideTheRange, new ArgumentException("Wrong range."));

      // Hours below 10 get a leading zero, so '8-9' returns '08-09'. Parse sorts and joins these
      // strings, and _Parse reads them back.
      return string.Format("{0}-{1}",
        beginIndex < 10 ? "0" + beginIndex : beginIndex.ToString(),
        endIndex < 10 ? "0" + endIndex : endIndex.ToString());
    }

    private static DayTimeCell _Parse(string value, string listSeparator, string timeSeparator)
    {

      // Walks the text one character at a time, collecting up to two digits in intCurHour. '-'
      // closes a range start, the list separator closes a range end, and the slots in between are
      // then set.
      string str = value;
      // if cell empty, then return 0;
      if (str == "")
        return new DayTimeCell();
      // add last ";" to end
      str += listSeparator;


      char[] arrChar = str.ToCharArray(0, str.Length);
      int intBeginHour = -1;
      int intCurHour = -1;
      int intEndHour;
      int intBeginMinutes = -1;
      int intEndMinutes = -1;
      int intMinutes;
      bool isBeginHour = true;
      bool isBeginMinutes = true;
      DayTimeCell dtchrResult = new DayTimeCell();
      bool blnNegative = false;


      for (int i = 0; i < arrChar.Length; i++)
      {
        string str1 = arrChar[i].ToString(); // current symbol
        if (str1 == timeSeparator)
        {
          // Hour h maps to slot 2h. After a time separator the following digits are minutes, and
          // only 30 is accepted, which moves the boundary to slot 2h+1.
          intBeginHour = 2 * intCurHour;
          if (intBeginHour > _precision | intBeginHour < 0)
          {
            throw new ArgumentException("Wrong number format");
          }
          else
          {
            isBeginHour = false;
            intCurHour = -1;
          }
          continue;
        }
        else if (str1 == listSeparator)
        {
          // An end with no preceding '-' is rejected because isBeginMinutes is still true, so a
          // lone hour like '8' throws.
          if (isBeginHour)
          {
            intBeginHour = 2 * intCurHour;
            if (intBeginHour > _precision | intBeginHour < 0)
            {
              throw new ArgumentException("Wrong number format");
            }
            if (isBeginMinutes)
            {
              throw new ArgumentException("Wrong number format");
            }
            intEndHour = intBeginHour;
          }
          else
          { // isBeginHour = false
            intMinutes = intCurHour;
            if (!(intMinutes == 30))
            {
              throw new ArgumentException("Wrong number format");
            }
            intBeginMinutes = 1;
            intEndHour = intBeginHour + intBeginMinutes;
          }
          // Slots are set from the range start up to, but not including, the end. '08-10' sets 16
          // to 19 and '8:30-10' sets 17 to 19.
          for (int j = intEndMinutes; j < intEndHour; j++)
          { // set true
            dtchrResult[j] = true;
          }
          isBeginMinutes = true;
          isBeginHour = true;
          intCurHour = -1;
          continue;
        }
        else if (str1 == _multiSeparator)
        {
          if (isBeginHour)
          {
            intBeginHour = 2 * intCurHour;
            if (intBeginHour > _precision | intBeginHour < 0)
            {
              throw new ArgumentException("Wrong number format");
            }
            intEndMinutes = intBeginHour;
          }
          else
          {// isBeginHour = false
            intMinutes = intCurHour;
            if (!(intMinutes == 30))
            {
              throw new ArgumentException("Wrong number format");
            }
            intBeginMinutes = 1;
            intEndMinutes = intBeginHour + intBeginMinutes;
          }
          isBeginMinutes = false;
          intCurHour = -1;
          isBeginHour = true;
          continue;
        }

        // blnNegative is set after a second digit, so a third digit in a row throws 'Wrong string
        // format'.
        if (blnNegative && !(intCurHour == -1))
        {
          throw new ArgumentException("Wrong string format");
        }
        if (intCurHour == -1)
        {
          blnNegative = false;
          try
          {
            // Any character other than a digit or one of the separators fails int.Parse and is
            // reported as 'Wrong number format'.
            intCurHour = int.Parse(arrChar[i].ToString());
          }
          catch
          {
            throw new ArgumentException("Wrong number format");
          }
        }
        else
        {
          blnNegative = true;
          try
          {
            intCurHour = 10 * intCurHour + int.Parse(arrChar[i].ToString());
          }
          catch
          {
            throw new ArgumentException("Wrong number format");
          }
        }

      }
      return dtchrResult;


    }


    #endregion

    #region operation overloading
    /// <summary>
    /// OP
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static DayTimeCell operator ~(DayTimeCell value)
    {
      // Complement within the 48-bit mask: free slots become busy and busy slots become free,
      // while higher bits stay clear.
      return DayTimeCell.FromInt64(~value._data & _dayLong._data);
    }
    /// <summary>
    /// OP
    /// </summary>
    /// <param name="op1"></param>
    /// <param name="op2"></param>
    /// <returns></returns>
    public static DayTimeCell operator |(DayTimeCell op1, DayTimeCell op2)
    {
      return DayTimeCell.FromInt64((op1._data | op2._data) & _dayLong._data);
    }
    /// <summary>
    /// OP
    /// </summary>
    /// <param name="op1"></param>
    /// <param name="op2"></param>
    /// <returns></returns>
    public static DayTimeCell operator &(DayTimeCell op1, DayTimeCell op2)
    {
      // Keeps only the slots that are busy in both operands.
      return DayTimeCell.FromInt64(op1._data & op2._data & _dayLong._data);
    }
    #endregion

    #region IFormattable Members

    /// <summary>
    ///  возвращает  строковое представление значения данного экземпляра используя указанные параметры форматирования.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // With a null format this takes the string.Format path below, so CDayTimeFormatProvider
      // formats with the current culture's separators.
      return ToString(null, new CDayTimeFormatProvider());
    }

    /// <summary>
    /// Формативание
    /// </summary>
    /// <param name="format"></param>
    /// <param name="formatProvider"></param>
    /// <returns></returns>
    public string ToString(string format, IFormatProvider formatProvider)
    {
      // Providers with no ICustomFormatter, including a plain CultureInfo or null, fall back to
      // that culture's separators, or to the current culture's.
      ICustomFormatter formatter = formatProvider == null ? null : formatProvider.GetFormat(typeof(ICustomFormatter)) as ICustomFormatter;
      if (formatter == null)
      {
        CultureInfo culture = formatProvider as CultureInfo ?? CultureInfo.CurrentCulture;
        return ToString(this, culture.TextInfo.ListSeparator, DateTimeFormatInfo.GetInstance(formatProvider).TimeSeparator);
      }
      if (string.IsNullOrEmpty(format))
      {
        // This goes through CDayTimeFormatProvider.Format when that provider is passed. Other
        // providers use the culture's separators directly above.
        return string.Format(formatProvider, "{0}", this);
      }
      // A non-empty format goes to the custom formatter, and CDayTimeFormatProvider ignores it.
      return formatter.Format(format, this, formatProvider);
    }

    #endregion
  }
}
