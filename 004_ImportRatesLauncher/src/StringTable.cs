using System.Globalization;

internal static class StringTable
{
	// The encoded string table is not part of the sources; each id yields a placeholder made from it,
	// never the text.
	internal static string GetString(int id)
	{
		return "#" + id.ToString(CultureInfo.InvariantCulture);
	}
}
