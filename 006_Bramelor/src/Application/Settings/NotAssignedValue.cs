/*
 * Marker type whose instances all compare equal to one another and to nothing else.
 */
using System.Linq.Expressions;
using BLToolkit.Data.DataProvider;

namespace Bramelor.Application.Settings
{
    class NotAssignedValue
    {
        public override bool Equals(object obj)
        {
            return obj is NotAssignedValue;
        }
    }
}
