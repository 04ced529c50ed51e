/*
 * Holds an immutable triple of values and gives it value equality: two rows are equal when all
 * three fields match under the default comparers, and they hash consistently with that.
 */
using System.Collections.Generic;

internal sealed class LeftKeyedRow<T0, T1, T2>
{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private readonly T0 first;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private readonly T1 second;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private readonly T2 third;

	[System.Diagnostics.DebuggerHidden]
	public LeftKeyedRow(T0 first, T1 second, T2 third)
	{
		this.first = first;
		this.second = second;
		this.third = third;
	}

	public T0 GetFirst()
	{
		T0 result = first;
		return result;
	}

	public T1 GetSecond()
	{
		T1 result = second;
		return result;
	}

	public T2 GetThird()
	{
		T2 result = third;
		return result;
	}

	[System.Diagnostics.DebuggerHidden]
	public override string ToString()
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		// Resource text is placed around and between the three values; a null field appends
		// nothing.
		stringBuilder.Append(ResourceStrings.ResolveString(-1196767155));
		stringBuilder.Append(first);
		stringBuilder.Append(ResourceStrings.ResolveString(-1196765417));
		stringBuilder.Append(second);
		stringBuilder.Append(ResourceStrings.ResolveString(-1196765434));
		stringBuilder.Append(third);
		stringBuilder.Append(ResourceStrings.ResolveString(-1196767060));
		string result = stringBuilder.ToString();
		return result;
	}

	[System.Diagnostics.DebuggerHidden]
	public override bool Equals(object obj)
	{
		// The as cast yields null for null input or any other type, including other type
		// arguments, so those are unequal.
		LeftKeyedRow<T0, T1, T2> other = obj as LeftKeyedRow<T0, T1, T2>;
		bool result = other != null
			&& EqualityComparer<T0>.Default.Equals(first, other.first)
			&& EqualityComparer<T1>.Default.Equals(second, other.second)
			&& EqualityComparer<T2>.Default.Equals(third, other.third);
		return result;
	}

	[System.Diagnostics.DebuggerHidden]
	public override int GetHashCode()
	{
		int num = -27309212;
		// Multiplying before each addition makes field order matter, and using Equals' comparers
		// keeps equal rows hashing alike.
		num = -1521134295 * num + EqualityComparer<T0>.Default.GetHashCode(first);
		num = -1521134295 * num + EqualityComparer<T1>.Default.GetHashCode(second);
		num = -1521134295 * num + EqualityComparer<T2>.Default.GetHashCode(third);
		int result = num;
		return result;
	}
}
