using System.Data.Common;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using BLToolkit.Mapping;
using BLToolkit.Reflection;
using RawData;
using Bramelor.Data;

namespace RawDataAccess
{
    /// <summary>
    /// Проходные объекты для работы с RawData.
    /// </summary>
    public partial class RawDataAccessTransparentAdapter
    {
    }
}
