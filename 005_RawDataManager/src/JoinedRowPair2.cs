/*
 * Holds an immutable pair with the same shape as Duo. Equals requires the same closed type and
 * element-wise equality under the default comparers, and the hash is built from both elements. It
 * differs from Duo only in its hash seed and in the resource strings used by ToString, so a
 * JoinedRowPair2 never compares equal to a Duo.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

internal sealed class JoinedRowPair2<T0, T1>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T0 first;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T1 second;

    [DebuggerHidden]
    public JoinedRowPair2(T0 first, T1 second)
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
        stringBuilder.Append(ResourceStrings.ResolveString(-1196765384));
        stringBuilder.Append(first);
        stringBuilder.Append(ResourceStrings.ResolveString(-1196767039));
        stringBuilder.Append(second);
        stringBuilder.Append(ResourceStrings.ResolveString(-1196767060));
        return stringBuilder.ToString();
    }

    [DebuggerHidden]
    public override bool Equals(object obj)
    {
        JoinedRowPair2<T0, T1> other = obj as JoinedRowPair2<T0, T1>;
        return other != null && EqualityComparer<T0>.Default.Equals(first, other.first) && EqualityComparer<T1>.Default.Equals(second, other.second);
    }

    [DebuggerHidden]
    public override int GetHashCode()
    {
        // The hash is the seed times the multiplier plus the first element's hash, and that result
        // times the multiplier plus the second element's hash; a null element contributes 0
        // through the default comparer.
        int num = 834782909;
        num = num * -1521134295 + EqualityComparer<T0>.Default.GetHashCode(first);
        return num * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(second);
    }
}
