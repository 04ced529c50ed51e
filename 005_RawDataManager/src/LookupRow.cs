/// <summary>
/// A key with the row it was read from, the right-hand side of a pairing by key.
/// </summary>
internal sealed class LookupRow<T0, T1>
{
    private readonly T0 key;

    private readonly T1 row;

    public LookupRow(T0 key, T1 row)
    {
        this.key = key;
        this.row = row;
    }

    public T0 GetKey()
    {
        return key;
    }

    public T1 GetRow()
    {
        return row;
    }
}
