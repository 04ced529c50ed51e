/*
 * Data accessor for Rounding rows. Both abstract methods carry their SQL in SqlQueryExtension
 * attributes, with the schema written as a {schema} placeholder, and return mapped Rounding
 * objects.
 */
using System.Collections.Generic;
using System.Linq;
using BLToolkit.Mapping;
using BLToolkit.DataAccess;
using Bramelor.Data;
using BLToolkit.Reflection;
using BLToolkit.Data;
using Bramelor.Interconnect.App.ObjectModel;


namespace Bramelor.Interconnect.App.BusinessLogic.DataAccess
{
    public abstract class RoundingAccessor : DataAccessor<Rounding>
    {
        /// <summary>
        /// The description joins three columns with slashes, so freetime 0, mintime 60 and rperiod
        /// 60 give "0/60/60".
        /// </summary>
        [SqlQueryExtension(
            "select r.rounding_id, (r.freetime || '/' || r.mintime || '/' || r.rperiod) as  description, r.updated from {schema}.roundings r")
        ]
        public abstract List<Rounding> GetAllRoundings();

        [SqlQueryExtension(
            "select r.rounding_id, (r.freetime || '/' || r.mintime || '/' || r.rperiod) as  description, r.updated from {schema}.roundings r where r.rounding_id = :id")
        ]
        public abstract Rounding SelectByKey(int id);
    }
}
