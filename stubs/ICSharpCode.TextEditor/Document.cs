// Stand-in for the ICSharpCode.TextEditor library: the document of a text area (read-only flag and
// highlighting strategy) and its selection.
using System;

namespace ICSharpCode.TextEditor.Document
{
	public enum LineViewerStyle
	{
		None,
		FullRow
	}

	public class TextDocument
	{
		private readonly TextArea _textArea;
		private HighlightingStrategy _highlightingStrategy;

		internal TextDocument(TextArea textArea)
		{
			_textArea = textArea;
		}

		public bool ReadOnly
		{
			get { return _textArea.ReadOnly; }
			set { _textArea.ReadOnly = value; }
		}

		/// <summary>Setting it colours the text again.</summary>
		public HighlightingStrategy HighlightingStrategy
		{
			get { return _highlightingStrategy; }
			set
			{
				_highlightingStrategy = value;
				_textArea.Colour();
			}
		}
	}

	public class SelectionManager
	{
		private readonly TextArea _textArea;

		internal SelectionManager(TextArea textArea)
		{
			_textArea = textArea;
		}

		/// <summary>The selected text, empty when nothing is selected.</summary>
		public string SelectedText
		{
			get { return _textArea.SelectedText ?? String.Empty; }
		}
	}
}
