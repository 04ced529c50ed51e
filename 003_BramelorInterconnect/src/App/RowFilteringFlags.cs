namespace Bramelor.Interconnect.App
{
	/// <summary>
	/// The bits of a rate's FILTER_FLAGS, each value the position of its bit (FILTER_FLAGS has bit
	/// 1 &lt;&lt; IsActive set for an active rate).
	/// </summary>
	public enum RowFilteringFlags
	{
		IsNewRow = 1,
		IsActive = 2,
		IsUpcoming = 3,
		IsModified = 4,
		IsClosed = 5,
		IsCorrected = 6,
		IsBackdated = 7,
		IsNewRange = 8,
		IsNewRangeAutoBilling = 9
	}
}
