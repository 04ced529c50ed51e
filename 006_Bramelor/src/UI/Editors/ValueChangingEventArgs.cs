/*
 * Carries the current and proposed values of a pending change; handlers can set the inherited
 * Cancel flag to reject it.
 */
using System.ComponentModel; 

namespace Bramelor.UI.Editors
{
    public class ValueChangingEventArgs : CancelEventArgs
    {
        private object _currentValue;

        public object CurrentValue
        {
            get { return _currentValue; }
            private set { _currentValue = value; }
        }

        private object _proposedValue;

        public object ProposedValue
        {
            get { return _proposedValue; }
            private set { _proposedValue = value; }
        }

        /// <summary>
        /// Both values are fixed here, and the private setters leave handlers only able to read
        /// them.
        /// </summary>
        public ValueChangingEventArgs(object currentValue, object proposedValue)
        {
            CurrentValue = currentValue;
            ProposedValue = proposedValue;
        }
    }
}
