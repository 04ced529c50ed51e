/*
 * Holds an immutable pair of two values that compare by value. Equals checks both parts with the
 * default equality comparers, and GetHashCode mixes their hashes, so a pair can serve as a
 * composite dictionary key. ToString places the two values between three text pieces fetched from
 * ResourceStrings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;

internal sealed class KeyedGroup<T0, T1>
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly T0 first;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly T1 second;

	public T0 GetFirst()
	{
		return first;
	}

	public T1 GetSecond()
	{
		return second;
	}

	[DebuggerHidden]
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(ResourceStrings.ResolveString(-1196767081));
		stringBuilder.Append(first);
		stringBuilder.Append(ResourceStrings.ResolveString(-1196767092));
		stringBuilder.Append(second);
		stringBuilder.Append(ResourceStrings.ResolveString(-1196767060));
		return stringBuilder.ToString();
	}

	[DebuggerHidden]
	public override bool Equals(object obj)
	{
		// A null, or an object of any other type, fails the "as" cast and so compares unequal.
		KeyedGroup<T0, T1> other = obj as KeyedGroup<T0, T1>;
		return
			other != null
			&& (EqualityComparer<T0>.Default.Equals(this.first, other.first)
			    && EqualityComparer<T1>.Default.Equals(this.second, other.second));
	}

	[DebuggerHidden]
	public override int GetHashCode()
	{
		int hash = 1460766658;
		int multiplier = -1521134295;
		// Each step multiplies the running hash and then adds the next part's hash, so swapping
		// the two parts usually changes the result. A null part contributes 0 through the default
		// comparer.
		hash = multiplier * hash + EqualityComparer<T0>.Default.GetHashCode(this.first);
		hash = -1521134295 * hash + EqualityComparer<T1>.Default.GetHashCode(this.second);
		return hash;
	}

	[DebuggerHidden]
	public KeyedGroup(T0 first, T1 second)
	{
		this.first = first;
		this.second = second;
	}
}
