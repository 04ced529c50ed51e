using System;
using System.Data;

/// <summary>
/// Event argument carrying a data row
/// </summary>
public sealed class DataRowEventArgs : EventArgs
{
    /// <summary>
    /// Selected <see cref="DataRow"/>
    /// </summary>
    public readonly DataRow Row;


    /// <summary>
    /// Initializes a new instance of the <see cref="DataRowEventArgs"/> class.
    /// </summary>
    /// <param name="value">Selected value</param>
    public DataRowEventArgs(DataRow value)
    {
        // The row is stored as given without a null check, and Row never changes afterwards.
        this.Row = value;
    }
}
