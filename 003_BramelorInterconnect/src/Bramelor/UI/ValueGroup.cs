namespace Bramelor.UI
{
	/// <summary>
	/// One value of a column, as the filter pop-up groups and counts them.
	/// </summary>
	public class ValueGroup<T>
	{
		public ValueGroup(T propertyValue)
		{
			PropertyValue = propertyValue;
		}

		public T PropertyValue { get; private set; }
	}

	/// <summary>
	/// A value with how often it occurs.
	/// </summary>
	public class Cell<TKey, TCount>
	{
		public Cell(TKey key, TCount count)
		{
			Key = key;
			Count = count;
		}

		public TKey Key { get; private set; }

		public TCount Count { get; private set; }
	}
}
