/*
 * Holds an immutable pair of values with value equality. Equals matches another Duo of the same
 * type arguments whose elements compare equal under the default comparers. GetHashCode folds both
 * elements into one hash using those same comparers, so equal pairs hash alike. ToString places
 * the two elements between resource strings.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

internal sealed class Duo<T0, T1>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T0 first;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T1 second;

    [DebuggerHidden]
    public Duo(T0 first, T1 second)
    {
        this.first = first;
        this.second = second;
    }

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
        stringBuilder.Append(ResourceStrings.ResolveString(-1196767155));
        stringBuilder.Append(first);
        stringBuilder.Append(ResourceStrings.ResolveString(-1196767054));
        stringBuilder.Append(second);
        stringBuilder.Append(ResourceStrings.ResolveString(-1196767060));
        return stringBuilder.ToString();
    }

    [DebuggerHidden]
    public override bool Equals(object obj)
    {
        // The as cast yields null for null or any other type, including a Duo with different type
        // arguments, so all of those compare unequal.
        Duo<T0, T1> other = obj as Duo<T0, T1>;
        return other != null && EqualityComparer<T0>.Default.Equals(first, other.first) && EqualityComparer<T1>.Default.Equals(second, other.second);
    }

    [DebuggerHidden]
    public override int GetHashCode()
    {
        int num = 2040149390;
        num = num * -1521134295 + EqualityComparer<T0>.Default.GetHashCode(first);
        return num * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(second);
    }
}
