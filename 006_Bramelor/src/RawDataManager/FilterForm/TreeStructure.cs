/*
 * Defines a window tree rooted at a TestCustomFilterWindow, and a task that names that tree type;
 * both are labelled "Test custom filter".
 */
using System;

using Bramelor.Application;

namespace RawDataManager.FilterForm
{
    public class TestCustomFilterTree : ApplicationWindowsTree
    {
        public TestCustomFilterTree()
        {
            this.RootWindow = new ApplicationWindowInfrastructure<TestCustomFilterWindow>(this);
            this.RootWindow.Name = "Test custom filter";
        }
    }

    public class ActivateTestCustomFilter : ActivateTaskBase
    {
        public ActivateTestCustomFilter(ITypedServiceProvider receiver)
            : base(receiver)
        {
            // Type.GetType returns null if the named type is not found in the Bramelor assembly.
            _treeType = Type.GetType("RawDataManager.FilterForm.TestCustomFilterTree, Bramelor");
            this.Caption = "Test custom filter";
        }
    }
}
