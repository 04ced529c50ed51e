using System;

/*
Mark field as version of record. it can be either concurrency control
for optimistic locking or conjuction to identify record in update statement.
*/

namespace Bramelor.Data
{
    /// <summary>
    /// The attribute carries no data; only its presence on a property or field counts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class VersionFieldAttribute : Attribute
    {

    }
}
