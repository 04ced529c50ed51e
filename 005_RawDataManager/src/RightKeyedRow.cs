/// <summary>
/// The right-hand counterpart of LeftKeyedRow: key, amount and source row of the compared table.
/// </summary>
internal sealed class RightKeyedRow<T0, T1, T2>
{
	private readonly T0 first;

	private readonly T1 second;

	private readonly T2 third;

	public RightKeyedRow(T0 first, T1 second, T2 third)
	{
		this.first = first;
		this.second = second;
		this.third = third;
	}

	public T0 GetFirst()
	{
		return first;
	}

	public T1 GetSecond()
	{
		return second;
	}

	public T2 GetThird()
	{
		return third;
	}
}
