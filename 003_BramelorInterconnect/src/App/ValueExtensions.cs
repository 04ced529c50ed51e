using System;

namespace Bramelor.Interconnect.App
{
	/// <summary>
	/// Small helpers the rate windows use on plain values: arrays of one flag, the bits of
	/// FILTER_FLAGS, and the time at a GMT offset.
	/// </summary>
	public static class ValueExtensions
	{
		/// <summary>
		/// An array of the given length with every item set to the value.
		/// </summary>
		public static bool[] SetArray(this bool value, int length)
		{
			bool[] result = new bool[length];
			for (int i = 0; i < length; i++)
				result[i] = value;
			return result;
		}

		public static int ToInt32(this decimal value)
		{
			return Convert.ToInt32(value);
		}

		/// <summary>
		/// Bit 0 of the value.
		/// </summary>
		public static bool GetFirstBit(this int value)
		{
			return value.GetFlag(0);
		}

		/// <summary>
		/// The bit at that position (RowFilteringFlags give the positions).
		/// </summary>
		public static bool GetFlag(this int value, int bit)
		{
			return ((value >> bit) & 1) == 1;
		}

		/// <summary>
		/// The local time of this moment at the offset from GMT, given in half hours (as the GMT
		/// shift list counts them: 3 is GMT+1:30).
		/// </summary>
		public static DateTime GetLocalTimeByOffset(this DateTime value, int halfHours)
		{
			return value.ToUniversalTime().AddMinutes(halfHours * 30);
		}
	}
}
