/*
 * Maps a database row onto a plain object, with BLToolkit filling each property from the column
 * named in its MapField attribute.
 */
using BLToolkit.Mapping;
using BLToolkit.DataAccess;

namespace Bramelor.Interconnect.App.ObjectModel
{
    public class DefaultValue
    {
        /// <summary>
        /// Only this column is marked PrimaryKey, so BLToolkit's key-based operations identify a
        /// row by it alone.
        /// </summary>
        [PrimaryKey, MapField("GWGR_ID")]
        public int GatewayId { get; set; }

        [MapField("DIRECTION")]
        public int Direction { get; set; }

        [MapField("PARAM")]
        public string Parametr { get; set; }

        [MapField("DIAL_CODE")]
        public string DialCode { get; set; }

        [MapField("COUNTRY")]
        public string CountryId { get; set; }

        [MapField("VALUE")]
        public string Value { get; set; }
    }
}
