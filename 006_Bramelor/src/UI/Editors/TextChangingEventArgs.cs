using System.ComponentModel;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// Event data for a text change that handlers may cancel by setting Cancel or rewrite through
    /// NewText; the old text and selection are fixed at construction.
    /// </summary>
    public class TextChangingEventArgs : CancelEventArgs
    {
        private string _oldText;

        public string OldText
        {
            get { return _oldText; }
            private set { _oldText = value; }
        }

        private int _selectionStart;

        public int SelectionStart
        {
            get { return _selectionStart; }
            private set { _selectionStart = value; }
        }

        private int _selectionLength;

        public int SelectionLength
        {
            get { return _selectionLength; }
            private set { _selectionLength = value; }
        }

        private string _newText;

        public string NewText
        {
            get { return _newText; }
            set { _newText = value; }
        }

        public TextChangingEventArgs(string oldText, int selectionStart, int selectionLength, string newText)
        {
            OldText = oldText;
            SelectionStart = selectionStart;
            SelectionLength = selectionLength;
            NewText = newText;
        }
    }
}
