// Stand-in for the syntax editor's text core (a third party's library that no registry serves): a code document (a text
// document with a language, tab settings and parse data) and syntax languages as service registries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using QuaneniaSoftware.Text.Analysis;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A dictionary of properties that can be read back typed.
	/// </summary>
	public class PropertyDictionary : Dictionary<object, object> {
		/// <summary>
		/// The value under the key, created and stored on first request.
		/// </summary>
		public T GetOrCreateSingleton<T>(object key, Func<T> creator) where T : class {
			T value;
			if (!this.TryGetValue(key, out value)) {
				value = creator();
				if (value != null)
					this[key] = value;
			}
			return value;
		}

		/// <summary>
		/// The value stored under its own type as the key, created and stored on first request.
		/// </summary>
		public T GetOrCreateSingleton<T>(Func<T> creator) where T : class {
			return this.GetOrCreateSingleton(typeof(T), creator);
		}

		public bool TryGetValue<T>(object key, out T value) {
			object raw;
			if (base.TryGetValue(key, out raw) && (raw is T)) {
				value = (T)raw;
				return true;
			}
			value = default(T);
			return false;
		}
	}

	/// <summary>
	/// A document of code in a syntax language.
	/// </summary>
	public interface ICodeDocument : ITextDocument {
		bool AutoConvertTabsToSpaces { get; set; }
		ISyntaxLanguage Language { get; set; }
		IParseData ParseData { get; set; }
		event EventHandler<SyntaxLanguageChangedEventArgs> LanguageChanged;
		event EventHandler<ParseDataPropertyChangedEventArgs> ParseDataChanged;
	}

	/// <summary>Raised when a string property changes: the value before and after.</summary>
	public class StringPropertyChangedEventArgs : EventArgs {
		public StringPropertyChangedEventArgs(string oldValue, string newValue) {
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}
		public string NewValue { get; }
		public string OldValue { get; }
	}

	/// <summary>Raised when a document's language changes: the language before and after.</summary>
	public class SyntaxLanguageChangedEventArgs : EventArgs {
		public SyntaxLanguageChangedEventArgs(ISyntaxLanguage oldValue, ISyntaxLanguage newValue) {
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}
		public ISyntaxLanguage NewValue { get; }
		public ISyntaxLanguage OldValue { get; }
	}

	/// <summary>Raised when a document's parse data changes: the data before and after.</summary>
	public class ParseDataPropertyChangedEventArgs : EventArgs {
		public ParseDataPropertyChangedEventArgs(IParseData oldValue, IParseData newValue) {
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}
		public IParseData NewValue { get; }
		public IParseData OldValue { get; }
	}

	/// <summary>
	/// A text document with a language, tab settings and the latest parse data.
	/// </summary>
	public class CodeDocument : TextDocument, ICodeDocument {

		private ISyntaxLanguage language = Implementation.SyntaxLanguage.PlainText;
		private IParseData parseData;

		public CodeDocument() : this(null) { }

		public CodeDocument(string text) : base(text) { }

		public bool AutoConvertTabsToSpaces { get; set; }

		/// <summary>Null sets the plain-text language.</summary>
		public ISyntaxLanguage Language {
			get { return this.language; }
			set {
				value = value ?? Implementation.SyntaxLanguage.PlainText;
				if (this.language != value) {
					var oldValue = this.language;
					this.language = value;
					this.LanguageChanged?.Invoke(this, new SyntaxLanguageChangedEventArgs(oldValue, value));
				}
			}
		}

		public IParseData ParseData {
			get { return this.parseData; }
			set {
				if (this.parseData != value) {
					var oldValue = this.parseData;
					this.parseData = value;
					this.ParseDataChanged?.Invoke(this, new ParseDataPropertyChangedEventArgs(oldValue, value));
				}
			}
		}

		public event EventHandler<SyntaxLanguageChangedEventArgs> LanguageChanged;
		public event EventHandler<ParseDataPropertyChangedEventArgs> ParseDataChanged;

		private string fileName;

		/// <summary>The file the document was loaded from or saved to.</summary>
		public string FileName {
			get { return this.fileName; }
			set {
				if (this.fileName != value) {
					var oldValue = this.fileName;
					this.fileName = value;
					this.FileNameChanged?.Invoke(this, new StringPropertyChangedEventArgs(oldValue, value));
				}
			}
		}

		public event EventHandler<StringPropertyChangedEventArgs> FileNameChanged;

		/// <summary>Data a language keeps with the document.</summary>
		public object LanguageData { get; set; }

		/// <summary>The casing applied to typed characters (kept for the editor view).</summary>
		public CharacterCasing AutoCharacterCasing { get; set; }

		/// <summary>Reads the file's text into the document (line ends made newlines); gives the file's line terminator.</summary>
		public LineTerminator LoadFile(string path) { return this.LoadFile(path, Encoding.UTF8); }

		public LineTerminator LoadFile(string path, Encoding encoding) {
			LineTerminator lineTerminator;
			using (var stream = File.OpenRead(path))
				lineTerminator = this.LoadFile(stream, encoding);
			this.FileName = path;
			this.IsModified = false;
			return lineTerminator;
		}

		public LineTerminator LoadFile(Stream stream, Encoding encoding) {
			string text;
			using (var reader = new StreamReader(stream, encoding ?? Encoding.UTF8, true, 4096, true))
				text = reader.ReadToEnd();
			var lineTerminator = text.Contains("\r\n") ? LineTerminator.CrLf : (text.Contains("\r") ? LineTerminator.Cr : LineTerminator.Newline);
			this.SetText(text.Replace("\r\n", "\n").Replace('\r', '\n'));
			this.UndoHistory.Clear();
			this.IsModified = false;
			return lineTerminator;
		}

		/// <summary>Writes the document's text with the line terminator given.</summary>
		public void SaveFile(string path, LineTerminator lineTerminator) { this.SaveFile(path, Encoding.UTF8, lineTerminator); }

		public void SaveFile(string path, Encoding encoding, LineTerminator lineTerminator) {
			using (var stream = File.Create(path))
				this.SaveFile(stream, encoding, lineTerminator);
			this.FileName = path;
		}

		public void SaveFile(Stream stream, Encoding encoding, LineTerminator lineTerminator) {
			using (var writer = new StreamWriter(stream, encoding ?? Encoding.UTF8, 4096, true))
				writer.Write(this.CurrentSnapshot.GetText(lineTerminator));
			this.IsModified = false;
		}

		/// <summary>Creates the request with which the document is parsed; null when there is none.</summary>
		protected virtual IParseRequest CreateParseRequest() {
			var parser = this.Language.GetService<IParser>();
			return parser == null ? null : new Parsing.Implementation.ParseRequest(this.UniqueId.ToString(), this.CurrentSnapshot.GetMergedBufferReader(), parser, null) { Snapshot = this.CurrentSnapshot };
		}

		/// <summary>
		/// Parses the document now (no background parse dispatcher here): the request's parser gives the new parse data.
		/// </summary>
		public void QueueParseRequest() {
			var request = this.CreateParseRequest();
			if (request != null)
				this.ParseData = request.Parser.Parse(request);
		}
	}

	/// <summary>
	/// A syntax language: a key and the services (formatters, outliners, taggers, ...) registered with it.
	/// </summary>
	public interface ISyntaxLanguage : IServiceLocator {
		string Key { get; }
		void RegisterService<T>(T service) where T : class;
		void UnregisterService<T>() where T : class;
		void UnregisterService<T>(T service) where T : class;
	}

	/// <summary>Words of a snapshot, as its document's language breaks them (else the default word breaks).</summary>
	public static class TextSnapshotWordExtensions {
		/// <summary>The text of the word at an offset (from the current word's start to its end).</summary>
		public static string GetWordText(this ITextSnapshot snapshot, int offset) {
			var finder = (snapshot.Document as ICodeDocument)?.Language?.GetWordBreakFinder() ?? new Implementation.DefaultWordBreakFinder();
			// The word's end from the offset, then its start back from that end (so a word that begins at the offset is not joined to the one before).
			int end = finder.FindCurrentWordEnd(new TextSnapshotOffset(snapshot, offset));
			int start = finder.FindCurrentWordStart(new TextSnapshotOffset(snapshot, end));
			return snapshot.GetSubstring(new TextRange(start, end));
		}
	}

	/// <summary>
	/// Typed reads of a language's services.
	/// </summary>
	public static class SyntaxLanguageExtensions {
		public static ICodeBlockFinder GetCodeBlockFinder(this ISyntaxLanguage language) { return language.GetService<ICodeBlockFinder>(); }
		public static IStructureMatcher GetStructureMatcher(this ISyntaxLanguage language) { return language.GetService<IStructureMatcher>(); }
		public static ITextFormatter GetTextFormatter(this ISyntaxLanguage language) { return language.GetService<ITextFormatter>(); }
		public static IWordBreakFinder GetWordBreakFinder(this ISyntaxLanguage language) { return language.GetService<IWordBreakFinder>(); }
		public static ILineCommenter GetLineCommenter(this ISyntaxLanguage language) { return language.GetService<ILineCommenter>(); }
		public static void RegisterTextFormatter(this ISyntaxLanguage language, ITextFormatter formatter) { language.RegisterService(formatter); }
		public static void RegisterIndentProvider(this ISyntaxLanguage language, IIndentProvider provider) { language.RegisterService(provider); }
		public static void RegisterDelimiterAutoCompleter(this ISyntaxLanguage language, Analysis.IDelimiterAutoCompleter autoCompleter) { language.RegisterService(autoCompleter); }
	}

	/// <summary>
	/// Comments and uncomments the lines that text ranges touch, in one text change each (true when the text changed).
	/// </summary>
	public interface ILineCommenter {
		bool Comment(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions options);
		bool Uncomment(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions options);
	}

	/// <summary>
	/// Formats a document's text (indentation, spacing) in a language's way.
	/// </summary>
	public interface ITextFormatter {
		void Format(TextSnapshotRange snapshotRange);
	}

	/// <summary>
	/// Finds where words start and end.
	/// </summary>
	public interface IWordBreakFinder {
		int FindCurrentWordEnd(TextSnapshotOffset snapshotOffset);
		int FindCurrentWordStart(TextSnapshotOffset snapshotOffset);
		int FindNextWordStart(TextSnapshotOffset snapshotOffset);
		int FindPreviousWordStart(TextSnapshotOffset snapshotOffset);
	}

	/// <summary>How the lines a line break starts are indented: as the line before (block) or as a language reckons (smart).</summary>
	public enum IndentMode {
		Block,
		Smart,
	}

	/// <summary>
	/// A language service that reckons the indent of a new line (its mode, and the amount at an offset given the editor's default).
	/// </summary>
	public interface IIndentProvider {
		IndentMode Mode { get; }
		int GetIndentAmount(TextSnapshotOffset snapshotOffset, int defaultAmount);
	}

}

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// Comments lines with a start delimiter (and an end delimiter, when one is set) around the text of each non-blank
	/// line after its indentation; uncommenting removes them where a line's text is so wrapped.
	/// </summary>
	public class LineBasedLineCommenter : ILineCommenter {

		public string StartDelimiter { get; set; }

		protected virtual string LineEndDelimiter { get { return null; } }

		public bool Comment(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions options) {
			return this.Change(snapshot, textRanges, options, true);
		}

		public bool Uncomment(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions options) {
			return this.Change(snapshot, textRanges, options, false);
		}

		private bool Change(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions options, bool comment) {
			if (snapshot == null)
				throw new ArgumentNullException("snapshot");
			if (string.IsNullOrEmpty(this.StartDelimiter))
				return false;
			string end = this.LineEndDelimiter ?? string.Empty;
			options.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;
			var change = snapshot.CreateTextChange(TextChangeTypes.Custom, options);
			var lines = textRanges.SelectMany(r => Enumerable.Range(snapshot.Lines.IndexOf(r.FirstOffset), snapshot.Lines.IndexOf(r.LastOffset) - snapshot.Lines.IndexOf(r.FirstOffset) + 1))
				.Distinct().OrderBy(i => i);
			foreach (int index in lines) {
				var line = snapshot.Lines[index];
				string text = line.Text.TrimStart(' ', '\t').TrimEnd();
				if (text.Length == 0)
					continue;
				int start = line.FirstNonWhitespaceOffset, stop = start + text.Length;
				if (comment) {
					change.InsertText(start, this.StartDelimiter);
					if (end.Length > 0)
						change.InsertText(stop, end);
				}
				else if (text.StartsWith(this.StartDelimiter, StringComparison.Ordinal) && text.EndsWith(end, StringComparison.Ordinal) && (text.Length >= this.StartDelimiter.Length + end.Length)) {
					change.DeleteText(start, this.StartDelimiter.Length);
					if (end.Length > 0)
						change.DeleteText(stop - end.Length, end.Length);
				}
			}
			return change.Operations.Count > 0 && change.Apply();
		}
	}

	/// <summary>Comments each non-blank line between a start and an end delimiter.</summary>
	public class RangeLineCommenter : LineBasedLineCommenter {

		public string EndDelimiter { get; set; }

		protected override string LineEndDelimiter { get { return this.EndDelimiter; } }
	}

	/// <summary>
	/// A syntax language whose services are registered by type.
	/// </summary>
	public class SyntaxLanguage : ISyntaxLanguage {

		public static readonly ISyntaxLanguage PlainText = new SyntaxLanguage("PlainText");

		private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

		public SyntaxLanguage(string key) {
			this.Key = key;
		}

		public string Key { get; }

		public T GetService<T>() where T : class {
			object service;
			return this.services.TryGetValue(typeof(T), out service) ? (T)service : null;
		}

		public IEnumerable<T> GetServices<T>() where T : class {
			foreach (var service in this.services.Values) {
				var typed = service as T;
				if (typed != null)
					yield return typed;
			}
		}

		public void RegisterService<T>(T service) where T : class {
			if (service == null)
				throw new ArgumentNullException("service");
			this.services[typeof(T)] = service;
		}

		/// <summary>Registers a service under the given type (a tagger or adornment provider under its own type).</summary>
		public void RegisterService(Type serviceType, object service) {
			if (serviceType == null)
				throw new ArgumentNullException("serviceType");
			if (service == null)
				throw new ArgumentNullException("service");
			this.services[serviceType] = service;
		}

		public void UnregisterService<T>() where T : class {
			this.services.Remove(typeof(T));
		}

		/// <summary>Unregisters the given service from its type, if it is the one registered there (TextCodeNode drops its undo manager so).</summary>
		public void UnregisterService<T>(T service) where T : class {
			object registered;
			if (service != null && this.services.TryGetValue(typeof(T), out registered) && registered == service)
				this.services.Remove(typeof(T));
		}

		public override string ToString() { return this.Key; }
	}

	/// <summary>
	/// Word breaks between runs of word characters (letters, digits, '_'), whitespace and other characters; each
	/// standalone character (brackets and separators) is a word of its own.
	/// </summary>
	public class DefaultWordBreakFinder : IWordBreakFinder {

		/// <summary>The characters that are a word by themselves.</summary>
		public static readonly ICollection<char> DefaultWordStandaloneCharacters =
			new System.Collections.ObjectModel.ReadOnlyCollection<char>("()[]{}<>,;".ToCharArray());

		private static int Classify(char ch) {
			if (char.IsLetterOrDigit(ch) || (ch == '_'))
				return 0;
			if (char.IsWhiteSpace(ch))
				return 1;
			return DefaultWordStandaloneCharacters.Contains(ch) ? 3 : 2;
		}

		public int FindCurrentWordEnd(TextSnapshotOffset snapshotOffset) {
			string text = snapshotOffset.Snapshot.Text;
			int offset = snapshotOffset.Offset;
			if (offset >= text.Length)
				return text.Length;
			int kind = Classify(text[offset]);
			if (kind == 3)
				return offset + 1;
			while ((offset < text.Length) && (Classify(text[offset]) == kind))
				offset++;
			return offset;
		}

		public int FindCurrentWordStart(TextSnapshotOffset snapshotOffset) {
			string text = snapshotOffset.Snapshot.Text;
			int offset = Math.Min(snapshotOffset.Offset, text.Length);
			if (offset == 0)
				return 0;
			int kind = Classify(text[offset - 1]);
			if (kind == 3)
				return offset - 1;
			while ((offset > 0) && (Classify(text[offset - 1]) == kind))
				offset--;
			return offset;
		}

		/// <summary>The start of the next word after the current one and the whitespace that follows it.</summary>
		public int FindNextWordStart(TextSnapshotOffset snapshotOffset) {
			string text = snapshotOffset.Snapshot.Text;
			int offset = snapshotOffset.Offset;
			if (offset >= text.Length)
				return text.Length;
			if (text[offset] == '\n')
				return offset + 1;
			if (Classify(text[offset]) != 1)
				offset = this.FindCurrentWordEnd(new TextSnapshotOffset(snapshotOffset.Snapshot, offset));
			while ((offset < text.Length) && (text[offset] != '\n') && (Classify(text[offset]) == 1))
				offset++;
			return offset;
		}

		/// <summary>The start of the word before the offset, passing over whitespace first.</summary>
		public int FindPreviousWordStart(TextSnapshotOffset snapshotOffset) {
			string text = snapshotOffset.Snapshot.Text;
			int offset = Math.Min(snapshotOffset.Offset, text.Length);
			if ((offset > 0) && (text[offset - 1] == '\n'))
				return offset - 1;
			while ((offset > 0) && (text[offset - 1] != '\n') && (Classify(text[offset - 1]) == 1))
				offset--;
			return this.FindCurrentWordStart(new TextSnapshotOffset(snapshotOffset.Snapshot, offset));
		}
	}
}
