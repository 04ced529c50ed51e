/*
 * A plain ApplicationCommand for tests whose execution is the base class's.
 */
using System;
using System.Windows.Forms;
using Bramelor.Application.Settings;
using Bramelor.UI;

namespace Bramelor.Application.Tests
{
    public class TestCommand : ApplicationCommand
    {
        /// <summary>
        /// Chains to the fullest constructor, filling a missing window type or missing parameters
        /// with null.
        /// </summary>
        public TestCommand(string name)
            : this(name, null)
        {

        }

        public TestCommand(string name, Type windowType)
            : this(name, windowType, null)
        {
        }

        public TestCommand(string name, Type windowType, string windowParams)
            : base(name, windowType, windowParams)
        {
        }

        public override void Execute(object sender, EventArgs args)
        {
            base.Execute(sender, args);
        }

        /// <summary>
        /// The full type name of TestControl, which ApplicationTests passes as the window
        /// parameters.
        /// </summary>
        public static string TestControlName
        {
            get
            {
                return typeof(TestControl).FullName;
            }
        }
    }
}
