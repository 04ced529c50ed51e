using System;
using System.Data;

public sealed partial class DataImporter : IDisposable
{
    /// <summary>
    /// How WriteTableToFile writes a table. The export dialog names the two CSV forms by the file
    /// it writes: Account is the plain CSV file, Registration the deflated one.
    /// </summary>
    public enum ExportFormat
    {
        None,
        Zip,
        Account = None,
        Registration = Zip
    }

    /// <summary>
    /// True when the container holds a table besides its own four, that is loaded or built data.
    /// </summary>
    public bool HasData()
    {
        foreach (DataTable table in dataContainer.Tables)
        {
            if (table != dataContainer.MappingTable && table != dataContainer.MessageList && table != dataContainer.RatesImportTable && table != dataContainer.MainTree)
            {
                return true;
            }
        }
        return false;
    }
}
