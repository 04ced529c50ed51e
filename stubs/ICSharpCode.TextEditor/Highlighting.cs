// Stand-in for the ICSharpCode.TextEditor library: syntax highlighting. A syntax mode file provider
// reads SyntaxModes.xml in its folder (one <Mode file="…" name="…" extensions="…"/> per highlighting
// definition); the manager loads each definition (.xshd: a <SyntaxDefinition name="…"> whose first
// <RuleSet ignorecase="…"> holds <Span> elements with <Begin>, optional <End> and stopateol, and
// <KeyWords> elements with <Key word="…"/>, each with a color and bold) and finds it by name.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ICSharpCode.TextEditor.Document
{
	public class SyntaxMode
	{
		public SyntaxMode(string fileName, string name, string[] extensions)
		{
			FileName = fileName;
			Name = name;
			Extensions = extensions;
		}

		public string FileName { get; private set; }
		public string Name { get; private set; }
		public string[] Extensions { get; private set; }
	}

	public class FileSyntaxModeProvider
	{
		private readonly string _directory;
		private readonly List<SyntaxMode> _syntaxModes = new List<SyntaxMode>();

		public FileSyntaxModeProvider(string directory)
		{
			_directory = directory;
			XDocument modes = XDocument.Load(Path.Combine(directory, "SyntaxModes.xml"));
			foreach (XElement mode in modes.Root.Elements("Mode"))
				_syntaxModes.Add(new SyntaxMode((string)mode.Attribute("file"), (string)mode.Attribute("name"),
					((string)mode.Attribute("extensions") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)));
		}

		public ICollection<SyntaxMode> SyntaxModes
		{
			get { return _syntaxModes; }
		}

		public XmlTextReader GetSyntaxModeFile(SyntaxMode syntaxMode)
		{
			return new XmlTextReader(Path.Combine(_directory, syntaxMode.FileName));
		}
	}

	public class HighlightingManager
	{
		private static readonly HighlightingManager _manager = new HighlightingManager();
		private readonly Dictionary<string, HighlightingStrategy> _highlighters = new Dictionary<string, HighlightingStrategy>(StringComparer.OrdinalIgnoreCase);

		public static HighlightingManager Manager
		{
			get { return _manager; }
		}

		/// <summary>Loads every definition the provider names; a later one of the same name replaces the earlier.</summary>
		public void AddSyntaxModeFileProvider(FileSyntaxModeProvider syntaxModeFileProvider)
		{
			foreach (SyntaxMode mode in syntaxModeFileProvider.SyntaxModes)
			{
				using (XmlTextReader reader = syntaxModeFileProvider.GetSyntaxModeFile(mode))
				{
					lock (_highlighters)
						_highlighters[mode.Name] = HighlightingStrategy.Load(mode.Name, XDocument.Load(reader).Root);
				}
			}
		}

		/// <summary>The definition of that name, or null when none was loaded.</summary>
		public HighlightingStrategy FindHighlighter(string name)
		{
			HighlightingStrategy strategy;
			lock (_highlighters)
				return _highlighters.TryGetValue(name, out strategy) ? strategy : null;
		}
	}

	public struct HighlightedRange
	{
		public int Start;
		public int Length;
		public Color Color;
		public bool Bold;
	}

	public class HighlightingStrategy
	{
		private class Span
		{
			public string Begin, End;
			public bool StopAtEol, Bold;
			public Color Color;
		}

		private readonly List<Span> _spans = new List<Span>();
		private readonly Dictionary<string, HighlightedRange> _keywords;
		private readonly StringComparison _comparison;

		private HighlightingStrategy(string name, bool ignoreCase)
		{
			Name = name;
			_comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			_keywords = new Dictionary<string, HighlightedRange>(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
		}

		public string Name { get; private set; }

		internal static HighlightingStrategy Load(string name, XElement definition)
		{
			XElement ruleSet = definition.Descendants("RuleSet").First();
			var strategy = new HighlightingStrategy(name, (bool?)ruleSet.Attribute("ignorecase") ?? false);
			foreach (XElement span in ruleSet.Elements("Span"))
				strategy._spans.Add(new Span
				{
					Begin = (string)span.Element("Begin"),
					End = (string)span.Element("End"),
					StopAtEol = (bool?)span.Attribute("stopateol") ?? false,
					Bold = (bool?)span.Attribute("bold") ?? false,
					Color = ColorTranslator.FromHtml((string)span.Attribute("color") ?? "Black")
				});
			foreach (XElement keyWords in ruleSet.Elements("KeyWords"))
			{
				var style = new HighlightedRange
				{
					Color = ColorTranslator.FromHtml((string)keyWords.Attribute("color") ?? "Black"),
					Bold = (bool?)keyWords.Attribute("bold") ?? false
				};
				foreach (XElement key in keyWords.Elements("Key"))
					strategy._keywords[(string)key.Attribute("word")] = style;
			}
			return strategy;
		}

		private static bool IsWordChar(char c)
		{
			return Char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#';
		}

		/// <summary>
		/// The coloured ranges of a text, from its start: a span runs from its Begin to its End (or to
		/// the end of the line when it stops there, or of the text); outside spans, whole words that
		/// are keywords.
		/// </summary>
		public IEnumerable<HighlightedRange> FindRanges(string text)
		{
			int i = 0;
			while (i < text.Length)
			{
				bool wordStart = i == 0 || !IsWordChar(text[i - 1]);
				// A span beginning with a word ("rem") begins only where a word does.
				Span span = _spans.FirstOrDefault(s => (wordStart || !IsWordChar(s.Begin[0]))
					&& String.Compare(text, i, s.Begin, 0, s.Begin.Length, _comparison) == 0);
				if (span != null)
				{
					int end = text.Length;
					if (span.End != null)
					{
						int found = text.IndexOf(span.End, i + span.Begin.Length, _comparison);
						if (found >= 0) end = found + span.End.Length;
					}
					if (span.StopAtEol)
					{
						int eol = text.IndexOf('\n', i + span.Begin.Length);
						if (eol >= 0 && eol < end) end = eol;
					}
					yield return new HighlightedRange { Start = i, Length = end - i, Color = span.Color, Bold = span.Bold };
					i = end;
				}
				else if (IsWordChar(text[i]) && wordStart)
				{
					int end = i;
					while (end < text.Length && IsWordChar(text[end])) end++;
					HighlightedRange style;
					if (_keywords.TryGetValue(text.Substring(i, end - i), out style))
						yield return new HighlightedRange { Start = i, Length = end - i, Color = style.Color, Bold = style.Bold };
					i = end;
				}
				else
					i++;
			}
		}
	}
}
