/*
 * An enumerable, indexable set of window trees that reports the active tree and raises events on
 * selection and on changes.
 */
using System;
using System.Collections.Generic;

namespace Bramelor.Application
{
    public interface IApplicationWindowsTrees : IEnumerable<ApplicationWindowsTree>
    {
        event EventHandler AfterSelect;
        event EventHandler CollectionChanged;

        ApplicationWindowsTree this[int index] { get; }
        ApplicationWindowsTree ActiveTree { get; }
    }
}
