// Stand-in for the syntax editor's text core (a third party's library that no registry serves): the contracts of a
// language's services (structure matching, code blocks, parsing, auto-correction) and plain-text searching. No language
// parser or matcher is rebuilt; searching runs on .NET regular expressions.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using QuaneniaSoftware.Text.Searching;

namespace QuaneniaSoftware.Text.Analysis {

	/// <summary>
	/// Which edges of a matched structure a result is.
	/// </summary>
	[Flags]
	public enum StructureMatchEdges {
		None = 0,
		Start = 1,
		End = 2,
		/// <summary>Other names of Start and End (the text-code matcher's).</summary>
		Open = Start,
		Close = End,
	}

	public interface IStructureMatchOptions {
		bool IsNavigationRequest { get; }
	}

	public class StructureMatchOptions : IStructureMatchOptions {
		public bool IsNavigationRequest { get; set; }
	}

	public interface IStructureMatchResult {
		bool IsSource { get; }
		StructureMatchEdges MatchEdges { get; }
		long? NavigationSnapshotOffset { get; }
		TextSnapshotRange SnapshotRange { get; }
	}

	public interface IStructureMatchResultSet {
		IList<IStructureMatchResult> Results { get; }
	}

	/// <summary>
	/// Finds the brackets or keywords that belong together with the one at an offset.
	/// </summary>
	public interface IStructureMatcher {
		IStructureMatchResultSet Match(TextSnapshotOffset snapshotOffset, IStructureMatchOptions options);
	}

	/// <summary>
	/// Tells whether a typed delimiter may have its partner inserted.
	/// </summary>
	public interface IDelimiterAutoCompleter {
	}

	/// <summary>
	/// Finds the code block that holds a range.
	/// </summary>
	public interface ICodeBlockFinder {
		TextSnapshotRange FindContaining(TextSnapshotRange snapshotRange);
	}
}

namespace QuaneniaSoftware.Text.Analysis.Implementation {

	/// <summary>One end of a matched structure.</summary>
	public class StructureMatchResult : IStructureMatchResult {
		public StructureMatchResult(TextSnapshotRange snapshotRange) { this.SnapshotRange = snapshotRange; }
		public bool IsSource { get; set; }
		public StructureMatchEdges MatchEdges { get; set; }
		public long? NavigationSnapshotOffset { get; set; }
		public TextSnapshotRange SnapshotRange { get; }
	}

	/// <summary>
	/// The base of a language's delimiter auto-completer: a start delimiter is taken as valid, and an end delimiter may be
	/// inserted where the text after the offset is empty or starts with white space or a closing bracket.
	/// </summary>
	public class DelimiterAutoCompleter : IDelimiterAutoCompleter {
		protected virtual bool IsValidForEndDelimiterAutoComplete(TextSnapshotOffset snapshotOffset, char endDelimiter) {
			ITextSnapshot snapshot = snapshotOffset.Snapshot;
			int offset = snapshotOffset.Offset;
			return offset >= snapshot.Length || char.IsWhiteSpace(snapshot[offset]) || ")]}>".IndexOf(snapshot[offset]) >= 0;
		}

		protected virtual bool IsValidStartDelimiter(Lexing.IToken token, char startDelimiter) {
			return true;
		}
	}

	public class StructureMatchResultCollection : Collection<IStructureMatchResult> { }

	public class StructureMatchResultSet : IStructureMatchResultSet {
		public StructureMatchResultSet(IList<IStructureMatchResult> results) { this.Results = results; }
		public IList<IStructureMatchResult> Results { get; }
	}

	/// <summary>
	/// Matches the bracket at (or just before) an offset with its partner, counting nested brackets of the same kind; which
	/// kinds it matches is set by its CanMatch properties. Brackets in strings or comments are not told apart (no lexer).
	/// </summary>
	public class StructureMatcher : IStructureMatcher {
		public bool CanMatchAngleBraces { get; set; }
		public bool CanMatchCurlyBraces { get; set; } = true;
		public bool CanMatchParentheses { get; set; } = true;
		public bool CanMatchSquareBraces { get; set; } = true;

		private string Pairs {
			get {
				return (this.CanMatchAngleBraces ? "<>" : "") + (this.CanMatchCurlyBraces ? "{}" : "")
					+ (this.CanMatchParentheses ? "()" : "") + (this.CanMatchSquareBraces ? "[]" : "");
			}
		}

		public virtual IStructureMatchResultSet Match(TextSnapshotOffset snapshotOffset, IStructureMatchOptions options) {
			ITextSnapshot snapshot = snapshotOffset.Snapshot;
			string pairs = this.Pairs;
			foreach (int offset in new[] { snapshotOffset.Offset, snapshotOffset.Offset - 1 }) {
				if (offset < 0 || offset >= snapshot.Length)
					continue;
				int index = pairs.IndexOf(snapshot[offset]);
				if (index < 0)
					continue;
				bool isOpen = index % 2 == 0;
				char open = pairs[index - (isOpen ? 0 : 1)], close = pairs[index + (isOpen ? 1 : 0)];
				int step = isOpen ? 1 : -1, depth = 0;
				for (int other = offset; other >= 0 && other < snapshot.Length; other += step) {
					char c = snapshot[other];
					depth += c == (isOpen ? open : close) ? 1 : (c == (isOpen ? close : open) ? -1 : 0);
					if (depth != 0)
						continue;
					int openOffset = isOpen ? offset : other, closeOffset = isOpen ? other : offset;
					var results = new StructureMatchResultCollection {
						new StructureMatchResult(new TextSnapshotRange(snapshot, openOffset, openOffset + 1)) {
							IsSource = isOpen, MatchEdges = StructureMatchEdges.Start, NavigationSnapshotOffset = openOffset },
						new StructureMatchResult(new TextSnapshotRange(snapshot, closeOffset, closeOffset + 1)) {
							IsSource = !isOpen, MatchEdges = StructureMatchEdges.End, NavigationSnapshotOffset = closeOffset + 1 },
					};
					return new StructureMatchResultSet(results);
				}
			}
			return new StructureMatchResultSet(new List<IStructureMatchResult>());
		}
	}

	/// <summary>
	/// The base of auto-correctors, which correct the text of a range after it was typed.
	/// </summary>
	public abstract class AutoCorrectorBase {
		public abstract void AutoCorrect(TextSnapshotRange snapshotRange);
	}
}

namespace QuaneniaSoftware.Text.Parsing {

	/// <summary>
	/// The result of a parse.
	/// </summary>
	public interface IParseData { }

	/// <summary>How severe a parse error is.</summary>
	public enum ParseErrorLevel {
		Information,
		Warning,
		Error,
	}

	public interface IParseError {
		IClassificationType ClassificationType { get; }
		string Description { get; }
		TextPositionRange PositionRange { get; }
	}

	/// <summary>
	/// Parse data that holds errors found in a snapshot.
	/// </summary>
	public interface IParseErrorProvider {
		IEnumerable<IParseError> Errors { get; }
		ITextSnapshot Snapshot { get; }
	}

	/// <summary>
	/// Parses the text of a request.
	/// </summary>
	public interface IParser {
		IParseData Parse(IParseRequest request);
	}

	/// <summary>
	/// Is told when a parse of its request is done.
	/// </summary>
	public interface IParseTarget {
		Guid UniqueId { get; }
		void NotifyParseComplete(IParseRequest request, IParseData result);
	}

	public interface IParseRequest {
		string Key { get; }
		IParser Parser { get; }
		int Priority { get; set; }
		int RepeatedRequestPause { get; set; }
		ITextSnapshot Snapshot { get; set; }
		object Tag { get; set; }
		IParseTarget Target { get; }
		ITextBufferReader TextBufferReader { get; }
	}

	/// <summary>
	/// Runs parse requests away from the caller.
	/// </summary>
	public interface IParseRequestDispatcher {
		void QueueRequest(IParseRequest request);
	}
}

namespace QuaneniaSoftware.Text.Parsing.Implementation {

	/// <summary>A parse error: its level, message and range; its classification type may be set.</summary>
	public class ParseError : IParseError {
		public ParseError(ParseErrorLevel level, string description, TextPositionRange positionRange) {
			this.Level = level;
			this.Description = description;
			this.PositionRange = positionRange;
			this.ClassificationType = (level == ParseErrorLevel.Error) ? ClassificationTypes.SyntaxError
				: ((level == ParseErrorLevel.Warning) ? ClassificationTypes.Warning : ClassificationTypes.OtherError);
		}
		public IClassificationType ClassificationType { get; set; }
		public string Description { get; }
		public ParseErrorLevel Level { get; }
		public TextPositionRange PositionRange { get; }
	}

	public class ParseRequest : IParseRequest {
		public ParseRequest(string key, ITextBufferReader textBufferReader, IParser parser, IParseTarget target) {
			this.Key = key;
			this.TextBufferReader = textBufferReader;
			this.Parser = parser;
			this.Target = target;
		}
		public string Key { get; }
		public IParser Parser { get; }
		public int Priority { get; set; }
		public int RepeatedRequestPause { get; set; }
		public ITextSnapshot Snapshot { get; set; }
		public object Tag { get; set; }
		public IParseTarget Target { get; }
		public ITextBufferReader TextBufferReader { get; }
	}

	/// <summary>
	/// The application's parse request dispatcher; none unless the application sets one, and then requests run at once.
	/// </summary>
	public static class AmbientParseRequestDispatcherProvider {
		public static IParseRequestDispatcher Dispatcher { get; set; }
	}
}

namespace QuaneniaSoftware.Text.RegularExpressions {

	/// <summary>
	/// Character classes a completion session lets through or commits on: all, the word characters, or those of a
	/// string; a class may be emptied.
	/// </summary>
	public class CharClass {
		public static readonly CharClass All = new CharClass(c => true);
		public static readonly CharClass Word = new CharClass(c => char.IsLetterOrDigit(c) || (c == '_'));
		private Func<char, bool> contains;

		public CharClass(string characters) {
			if (characters == null)
				throw new ArgumentNullException("characters");
			this.contains = c => characters.IndexOf(c) >= 0;
		}

		private CharClass(Func<char, bool> contains) { this.contains = contains; }

		/// <summary>Empties the set.</summary>
		public void Clear() { this.contains = c => false; }

		public bool Contains(char c) { return this.contains(c); }
	}

	/// <summary>
	/// Checks search patterns: a pattern that the regular expression engine refuses throws
	/// <see cref="InvalidRegexPatternException"/> (267's find pane checks the text typed as a regular expression).
	/// </summary>
	public static class RegexHelper {
		public static void Validate(string pattern, bool caseSensitive) {
			try {
				new System.Text.RegularExpressions.Regex(pattern, caseSensitive ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			}
			catch (ArgumentException ex) {
				throw new InvalidRegexPatternException(ex.Message, ex);
			}
		}
	}

	/// <summary>
	/// A search pattern that is not a valid regular expression.
	/// </summary>
	[Serializable]
	public class InvalidRegexPatternException : Exception {
		public InvalidRegexPatternException(string message, Exception innerException) : base(message, innerException) { }
	}
}

namespace QuaneniaSoftware.Text.Searching {

	public enum SearchOperationType {
		FindAll,
		FindNext,
		Incremental,
		ReplaceAll,
		ReplaceNext,
	}

	/// <summary>
	/// Turns the text searched for into a regular expression.
	/// </summary>
	public interface ISearchPatternProvider : Utility.IKeyedObject {
		string Description { get; }
		string GetFindPattern(string findText);
	}

	public interface ISearchPatternProviderFactory {
		IEnumerable<ISearchPatternProvider> CreateProviders();
	}

	public static class SearchPatternProviders {
		private sealed class Provider : ISearchPatternProvider {
			private readonly Func<string, string> pattern;
			public Provider(string key, string description, Func<string, string> pattern) {
				this.Key = key;
				this.Description = description;
				this.pattern = pattern;
			}
			public string Description { get; }
			public string Key { get; }
			public string GetFindPattern(string findText) { return this.pattern(findText ?? string.Empty); }
		}

		/// <summary>The text as it is.</summary>
		public static readonly ISearchPatternProvider Normal = new Provider("Normal", "Normal", Regex.Escape);
		/// <summary>The text is a .NET regular expression.</summary>
		public static readonly ISearchPatternProvider RegularExpression = new Provider("RegularExpression", "Regular Expression", t => t);
	}

	public interface ISearchOptions {
		string FindText { get; set; }
		int MaximumResultCount { get; set; }
		bool MatchCase { get; set; }
		bool MatchWholeWord { get; set; }
		ISearchPatternProvider PatternProvider { get; set; }
		string ReplaceText { get; set; }
		bool SearchUp { get; set; }
	}

	public interface ISearchResult {
		TextSnapshotRange FindSnapshotRange { get; }
		TextSnapshotRange ReplaceSnapshotRange { get; }
		TextRange TextRange { get; }
	}

	public interface ISearchResultSet {
		ISearchOptions Options { get; }
		SearchOperationType OperationType { get; }
		IList<ISearchResult> Results { get; }
		bool Wrapped { get; }
	}

	/// <summary>
	/// The search options of a text search.
	/// </summary>
	public class SearchOptions : ISearchOptions, ICloneable {
		public SearchOptions() {
			this.PatternProvider = SearchPatternProviders.Normal;
		}
		public string FindText { get; set; }
		public int MaximumResultCount { get; set; }
		public bool MatchCase { get; set; }
		public bool MatchWholeWord { get; set; }
		public ISearchPatternProvider PatternProvider { get; set; }
		public string ReplaceText { get; set; }
		public bool SearchUp { get; set; }

		public virtual object Clone() { return this.MemberwiseClone(); }

		public override bool Equals(object obj) {
			var other = obj as SearchOptions;
			return (other != null) && (other.GetType() == this.GetType()) && (other.FindText == this.FindText) && (other.MatchCase == this.MatchCase)
				&& (other.MatchWholeWord == this.MatchWholeWord) && (other.PatternProvider == this.PatternProvider)
				&& (other.ReplaceText == this.ReplaceText) && (other.SearchUp == this.SearchUp);
		}

		public override int GetHashCode() { return (this.FindText ?? string.Empty).GetHashCode(); }
	}

	internal sealed class SearchResult : ISearchResult {
		public SearchResult(TextSnapshotRange findSnapshotRange) { this.FindSnapshotRange = findSnapshotRange; }
		public TextSnapshotRange FindSnapshotRange { get; }
		public TextSnapshotRange ReplaceSnapshotRange { get; set; }
		public TextRange TextRange { get { return this.FindSnapshotRange.TextRange; } }
	}

	internal sealed class SearchResultSet : ISearchResultSet {
		public SearchResultSet(ISearchOptions options, SearchOperationType operationType, IList<ISearchResult> results) {
			this.Options = options;
			this.OperationType = operationType;
			this.Results = results;
		}
		public ISearchOptions Options { get; }
		public SearchOperationType OperationType { get; }
		public IList<ISearchResult> Results { get; }
		public bool Wrapped { get; set; }
	}
}

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Searching a snapshot.
	/// </summary>
	public static class TextSnapshotSearchExtensions {

		public static Regex CreateRegex(ISearchOptions options) {
			var provider = options.PatternProvider ?? SearchPatternProviders.Normal;
			string pattern = provider.GetFindPattern(options.FindText);
			if (options.MatchWholeWord)
				pattern = "\\b" + pattern + "\\b";
			var regexOptions = RegexOptions.Multiline | (options.MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
			try {
				return new Regex(pattern, regexOptions);
			}
			catch (ArgumentException ex) {
				throw new RegularExpressions.InvalidRegexPatternException(ex.Message, ex);
			}
		}

		/// <summary>
		/// All matches of the options' find text in the whole snapshot.
		/// </summary>
		public static ISearchResultSet FindAll(this ITextSnapshot snapshot, ISearchOptions options) {
			return FindAll(snapshot, options, TextSnapshotRange.Deleted);
		}

		/// <summary>
		/// All matches of the options' find text within the range, at most MaximumResultCount when that is positive.
		/// </summary>
		public static ISearchResultSet FindAll(this ITextSnapshot snapshot, ISearchOptions options, TextSnapshotRange snapshotRange) {
			if (options == null)
				throw new ArgumentNullException("options");
			return new SearchResultSet(options, SearchOperationType.FindAll, new ReadOnlyCollection<ISearchResult>(Matches(snapshot, options, snapshotRange, options.MaximumResultCount)));
		}

		/// <summary>
		/// The first match within the range after the offset (before it when the options search up); when there is none and
		/// the search may wrap, the first match from the range's other end, and the set says it wrapped.
		/// </summary>
		public static ISearchResultSet FindNext(this ITextSnapshot snapshot, ISearchOptions options, int startOffset, bool canWrap, TextRange searchTextRange) {
			if (options == null)
				throw new ArgumentNullException("options");
			var found = new List<ISearchResult>();
			bool wrapped = false;
			if (!string.IsNullOrEmpty(options.FindText)) {
				var range = searchTextRange.NormalizedTextRange;
				var regex = CreateRegex(options);
				string text = snapshot.GetSubstring(range);
				// Matches are looked for at each offset, so a match that overlaps the one before it is found too.
				int at = Math.Max(0, Math.Min(text.Length, startOffset - range.StartOffset));
				Match match = options.SearchUp ? LastMatchEndingBy(regex, text, at) : FirstMatchFrom(regex, text, at);
				if ((match == null) && canWrap) {
					match = options.SearchUp ? LastMatchEndingBy(regex, text, text.Length) : FirstMatchFrom(regex, text, 0);
					wrapped = (match != null);
				}
				if (match != null)
					found.Add(new SearchResult(new TextSnapshotRange(snapshot, range.StartOffset + match.Index, range.StartOffset + match.Index + match.Length)));
			}
			return new SearchResultSet(options, SearchOperationType.FindNext, new ReadOnlyCollection<ISearchResult>(found)) { Wrapped = wrapped };
		}

		private static Match FirstMatchFrom(Regex regex, string text, int at) {
			for (var match = regex.Match(text, at); match.Success; match = match.NextMatch()) {
				if (match.Length > 0)
					return match;
			}
			return null;
		}

		private static Match LastMatchEndingBy(Regex regex, string text, int end) {
			for (int i = end - 1; i >= 0; i--) {
				var match = regex.Match(text, i);
				if (match.Success && (match.Index == i) && (match.Length > 0) && (match.Index + match.Length <= end))
					return match;
			}
			return null;
		}

		private static List<ISearchResult> Matches(ITextSnapshot snapshot, ISearchOptions options, TextSnapshotRange snapshotRange, int maximumCount) {
			var results = new List<ISearchResult>();
			if (!string.IsNullOrEmpty(options.FindText)) {
				var range = snapshotRange.IsDeleted ? snapshot.TextRange : snapshotRange.TextRange.NormalizedTextRange;
				var regex = CreateRegex(options);
				string text = snapshot.GetSubstring(range);
				foreach (Match match in regex.Matches(text)) {
					if ((match.Length == 0) || ((maximumCount > 0) && (results.Count >= maximumCount)))
						continue;
					results.Add(new SearchResult(new TextSnapshotRange(snapshot, range.StartOffset + match.Index, range.StartOffset + match.Index + match.Length)));
				}
			}
			return results;
		}
	}
}

namespace QuaneniaSoftware.Text.Searching.Implementation {

	/// <summary>The search pattern providers a search view offers by default: the plain text and the regular expression.</summary>
	public class DefaultSearchPatternProviderFactory : ISearchPatternProviderFactory {
		public IEnumerable<ISearchPatternProvider> CreateProviders() {
			return new[] { SearchPatternProviders.Normal, SearchPatternProviders.RegularExpression };
		}
	}
}
