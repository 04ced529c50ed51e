using System;
using BLToolkit.DataAccess;
using BLToolkit.Mapping;

namespace Bramelor.Interconnect.App.ObjectModel
{
    /// <summary>
    /// A billing increment (ROUNDINGS), its description built as freetime/mintime/rperiod.
    /// </summary>
    public class Rounding
    {
        [PrimaryKey, MapField("ROUNDING_ID")]
        public decimal Id { get; set; }

        [MapField("DESCRIPTION")]
        public string Description { get; set; }

        [MapField("UPDATED")]
        public DateTime Updated { get; set; }
    }
}
