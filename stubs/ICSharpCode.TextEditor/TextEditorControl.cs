// Stand-in for the ICSharpCode.TextEditor library: the text editor control the SQL editor hosts. One
// text area (a RichTextBox without word wrap, so its lines are the text's lines) fills the control; its
// caret, selection and document are what the host reads and sets, and the document's highlighting
// strategy colours the text after each change. The display options are kept as set; the stand-in draws
// no markers, rulers, line numbers or folding.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
	public class TextEditorControl : UserControl
	{
		private readonly TextAreaControl _textAreaControl = new TextAreaControl();

		public TextEditorControl()
		{
			_textAreaControl.Dock = DockStyle.Fill;
			_textAreaControl.TextArea.TextChanged += (sender, e) => OnTextChanged(e);
			Controls.Add(_textAreaControl);
		}

		public TextAreaControl ActiveTextAreaControl
		{
			get { return _textAreaControl; }
		}

		public TextDocument Document
		{
			get { return _textAreaControl.Document; }
		}

		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get { return _textAreaControl.TextArea.Text; }
			set { _textAreaControl.TextArea.Text = value ?? String.Empty; }
		}

		public bool IsReadOnly
		{
			get { return Document.ReadOnly; }
			set { Document.ReadOnly = value; }
		}

		public bool ShowSpaces { get; set; }
		public bool ShowTabs { get; set; }
		public bool ShowEOLMarkers { get; set; }
		public bool ShowMatchingBracket { get; set; }
		public bool ShowInvalidLines { get; set; }
		public bool ShowVRuler { get; set; }
		public bool ShowHRuler { get; set; }
		public bool ShowLineNumbers { get; set; }
		public bool IsIconBarVisible { get; set; }
		public bool EnableFolding { get; set; }
		public LineViewerStyle LineViewerStyle { get; set; }

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			_textAreaControl.TextArea.Focus();
		}
	}

	public class TextAreaControl : Panel
	{
		private readonly TextArea _textArea = new TextArea();

		public TextAreaControl()
		{
			_textArea.Dock = DockStyle.Fill;
			Controls.Add(_textArea);
		}

		public TextArea TextArea
		{
			get { return _textArea; }
		}

		public TextDocument Document
		{
			get { return _textArea.Document; }
		}

		public Caret Caret
		{
			get { return _textArea.Caret; }
		}
	}

	public class TextArea : RichTextBox
	{
		private readonly TextDocument _document;
		private readonly Caret _caret;
		private readonly SelectionManager _selectionManager;
		private Font _boldFont;
		private bool _colouring;

		public TextArea()
		{
			WordWrap = false;
			AcceptsTab = true;
			DetectUrls = false;
			Font = new Font(FontFamily.GenericMonospace, 10F);
			_document = new TextDocument(this);
			_caret = new Caret(this);
			_selectionManager = new SelectionManager(this);
		}

		public TextDocument Document
		{
			get { return _document; }
		}

		public Caret Caret
		{
			get { return _caret; }
		}

		public SelectionManager SelectionManager
		{
			get { return _selectionManager; }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			// Colouring selects ranges of the text; what it raises is no change of the text.
			if (_colouring) return;
			Colour();
			base.OnTextChanged(e);
		}

		/// <summary>Colours the whole text with the document's highlighting strategy, keeping the selection.</summary>
		internal void Colour()
		{
			_colouring = true;
			try
			{
				int start = SelectionStart, length = SelectionLength;
				SelectAll();
				SelectionColor = ForeColor;
				SelectionFont = Font;
				if (_document.HighlightingStrategy != null)
				{
					foreach (HighlightedRange range in _document.HighlightingStrategy.FindRanges(Text))
					{
						Select(range.Start, range.Length);
						SelectionColor = range.Color;
						if (range.Bold)
							SelectionFont = _boldFont ?? (_boldFont = new Font(Font, FontStyle.Bold));
					}
				}
				Select(start, length);
			}
			finally
			{
				_colouring = false;
			}
		}
	}

	/// <summary>The caret of a text area; lines count from 0.</summary>
	public class Caret
	{
		private readonly TextArea _textArea;

		internal Caret(TextArea textArea)
		{
			_textArea = textArea;
		}

		/// <summary>Setting it moves the caret to the start of that line, or of the nearest line there is.</summary>
		public int Line
		{
			get { return _textArea.GetLineFromCharIndex(_textArea.SelectionStart); }
			set
			{
				int lines = _textArea.Text.Split('\n').Length;
				int line = Math.Max(0, Math.Min(value, lines - 1));
				_textArea.Select(Math.Max(0, _textArea.GetFirstCharIndexFromLine(line)), 0);
				_textArea.ScrollToCaret();
			}
		}
	}
}
