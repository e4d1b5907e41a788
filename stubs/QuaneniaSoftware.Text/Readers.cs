// Stand-in for the syntax editor's text core (a third party's library that no registry serves): character and token
// readers over a snapshot. No language lexer is rebuilt: tokens are runs of word characters, runs of whitespace and
// single other characters.
using System;
using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// The way a token reader mainly moves.
	/// </summary>
	public enum TextScanDirection {
		Forward,
		Backward,
	}

	/// <summary>
	/// Options of a token reader.
	/// </summary>
	public class TextSnapshotReaderOptions {
		public int DefaultTokenLoadBufferLength { get; set; }
		public TextScanDirection PrimaryScanDirection { get; set; }
	}

	/// <summary>
	/// Reads the characters of a snapshot forwards and backwards.
	/// </summary>
	public interface ITextBufferReader {
		bool IsAtEnd { get; }
		bool IsAtStart { get; }
		int Length { get; }
		int Offset { get; set; }
		char Peek();
		char PeekReverse();
		char Read();
		char ReadReverse();
		/// <summary>Reads up to and including the next <paramref name="ch"/>, stopping at <paramref name="maxOffset"/>.</summary>
		bool ReadThrough(char ch, int maxOffset);
		bool ReadThrough(char ch);
		/// <summary>Reads backwards up to and including the previous <paramref name="ch"/>, stopping at <paramref name="minOffset"/>.</summary>
		bool ReadReverseThrough(char ch, int minOffset);
		bool ReadReverseThrough(char ch);
		/// <summary>The character <paramref name="count"/> places ahead (1 is the next); '\0' past the end.</summary>
		char Peek(int count);
		string GetSubstring(int offset, int length);
		System.IO.TextReader AsTextReader();
		/// <summary>The position of the offset; empty when the reader has no snapshot.</summary>
		TextPosition Position { get; }
		bool IsWhitespaceOnlyAfterOnLine { get; }
		bool IsWhitespaceOnlyBeforeOnLine { get; }
		/// <summary>Saved offsets: <see cref="Push"/> saves the offset, <see cref="Pop"/> returns to the last saved one,
		/// <see cref="PopAll"/> to the first; <see cref="OffsetDelta"/> is the distance from the last saved offset.</summary>
		bool HasStackEntries { get; }
		int OffsetDelta { get; }
		void Push();
		bool Pop();
		bool PopAll();
	}

	/// <summary>
	/// Reads a snapshot by characters and by tokens.
	/// </summary>
	public interface ITextSnapshotReader {
		ITextBufferReader BufferReader { get; }
		bool IsAtSnapshotEnd { get; }
		bool IsAtSnapshotLineEnd { get; }
		bool IsAtSnapshotLineStart { get; }
		bool IsAtSnapshotStart { get; }
		int Offset { get; set; }
		TextSnapshotReaderOptions Options { get; }
		ITextSnapshot Snapshot { get; }
		IToken Token { get; }
		bool IsAtTokenStart { get; }
		int Length { get; }
		string TokenText { get; }
		bool GoToNextToken();
		/// <summary>Goes to the next token that matches; when none does, the reader stays where it was.</summary>
		bool GoToNextToken(Predicate<IToken> predicate);
		bool GoToPreviousToken();
		bool GoToNextTokenWithId(int id);
		/// <summary>From a start token, goes to its matching end token (nested pairs skipped).</summary>
		bool GoToNextMatchingTokenById(int startTokenId, int endTokenId);
		/// <summary>From an end token, goes back to its matching start token (nested pairs skipped).</summary>
		bool GoToPreviousMatchingTokenById(int endTokenId, int startTokenId);
		void GoToCurrentTokenStart();
		bool GoToCurrentWordStart();
		bool GoToCurrentWordEnd();
		void GoToCurrentSnapshotLineStart();
		void GoToCurrentSnapshotLineEnd();
		void GoToNextSnapshotLineStart();
		void GoToSnapshotStart();
		void GoToSnapshotEnd();
		void SeekCharacter(int delta);
		string PeekText(int maxCharCount);
		char PeekCharacter();
		char PeekCharacterReverse();
		char ReadCharacter();
		char ReadCharacterReverse();
		/// <summary>The token at the offset; the reader moves to its end. Null at the snapshot's end.</summary>
		IToken ReadToken();
		/// <summary>The token before the offset; the reader moves to its start. Null at the snapshot's start.</summary>
		IToken ReadTokenReverse();
		IToken PeekToken();
		IToken PeekTokenReverse();
	}

	internal sealed class TextBufferReader : ITextBufferReader {
		private readonly string text;
		private readonly ITextSnapshot snapshot;
		private readonly System.Collections.Generic.Stack<int> offsets = new System.Collections.Generic.Stack<int>();
		private int offset;

		public TextBufferReader(string text, int offset) {
			this.text = text;
			this.Offset = offset;
		}

		public TextBufferReader(ITextSnapshot snapshot, int offset) : this(snapshot.Text, offset) {
			this.snapshot = snapshot;
		}

		public TextPosition Position { get { return (this.snapshot == null) ? new TextPosition(-1, -1) : this.snapshot.OffsetToPosition(this.offset); } }
		public bool HasStackEntries { get { return this.offsets.Count > 0; } }
		public int OffsetDelta { get { return this.offsets.Count > 0 ? this.offset - this.offsets.Peek() : 0; } }
		public void Push() { this.offsets.Push(this.offset); }

		public bool Pop() {
			if (this.offsets.Count == 0)
				return false;
			this.offset = this.offsets.Pop();
			return true;
		}

		public bool PopAll() {
			if (this.offsets.Count == 0)
				return false;
			while (this.offsets.Count > 1)
				this.offsets.Pop();
			return this.Pop();
		}

		public char Peek(int count) {
			int index = this.offset + count - 1;
			return ((index < 0) || (index >= this.text.Length)) ? '\0' : this.text[index];
		}

		public string GetSubstring(int offset, int length) {
			offset = Math.Max(0, Math.Min(offset, this.text.Length));
			return this.text.Substring(offset, Math.Max(0, Math.Min(length, this.text.Length - offset)));
		}

		public System.IO.TextReader AsTextReader() { return new System.IO.StringReader(this.text.Substring(this.offset)); }

		public bool IsWhitespaceOnlyAfterOnLine {
			get {
				for (int i = this.offset; (i < this.text.Length) && (this.text[i] != '\n'); i++)
					if (!char.IsWhiteSpace(this.text[i]))
						return false;
				return true;
			}
		}

		public bool IsWhitespaceOnlyBeforeOnLine {
			get {
				for (int i = this.offset - 1; (i >= 0) && (this.text[i] != '\n'); i--)
					if (!char.IsWhiteSpace(this.text[i]))
						return false;
				return true;
			}
		}

		public bool ReadThrough(char ch) { return this.ReadThrough(ch, this.text.Length); }
		public bool ReadReverseThrough(char ch) { return this.ReadReverseThrough(ch, 0); }

		public bool ReadReverseThrough(char ch, int minOffset) {
			minOffset = Math.Max(minOffset, 0);
			while (this.offset > minOffset) {
				if (this.text[--this.offset] == ch)
					return true;
			}
			return false;
		}

		public bool IsAtEnd { get { return this.offset >= this.text.Length; } }
		public bool IsAtStart { get { return this.offset <= 0; } }
		public int Length { get { return this.text.Length; } }

		public int Offset {
			get { return this.offset; }
			set { this.offset = Math.Max(0, Math.Min(value, this.text.Length)); }
		}

		/// <summary>Reading past either end gives '\0' and leaves the offset where it is.</summary>
		public char Peek() { return this.IsAtEnd ? '\0' : this.text[this.offset]; }
		public char PeekReverse() { return this.IsAtStart ? '\0' : this.text[this.offset - 1]; }
		public char Read() { return this.IsAtEnd ? '\0' : this.text[this.offset++]; }
		public char ReadReverse() { return this.IsAtStart ? '\0' : this.text[--this.offset]; }

		public bool ReadThrough(char ch, int maxOffset) {
			maxOffset = Math.Min(maxOffset, this.text.Length);
			while (this.offset < maxOffset) {
				if (this.text[this.offset++] == ch)
					return true;
			}
			return false;
		}
	}

	internal sealed class TextSnapshotReader : ITextSnapshotReader {
		private readonly TextBufferReader bufferReader;

		public TextSnapshotReader(ITextSnapshot snapshot, int offset) {
			this.Snapshot = snapshot;
			this.bufferReader = new TextBufferReader(snapshot, offset);
			this.Options = new TextSnapshotReaderOptions();
		}

		public ITextBufferReader BufferReader { get { return this.bufferReader; } }
		public bool IsAtSnapshotEnd { get { return this.bufferReader.IsAtEnd; } }
		public bool IsAtSnapshotLineEnd { get { return this.bufferReader.IsAtEnd || (this.bufferReader.Peek() == '\n'); } }
		public bool IsAtSnapshotLineStart { get { return this.bufferReader.IsAtStart || (this.bufferReader.PeekReverse() == '\n'); } }
		public bool IsAtSnapshotStart { get { return this.bufferReader.IsAtStart; } }
		public int Offset { get { return this.bufferReader.Offset; } set { this.bufferReader.Offset = value; } }
		public TextSnapshotReaderOptions Options { get; }
		public ITextSnapshot Snapshot { get; }

		private IToken[] tokens;

		/// <summary>
		/// The snapshot's tokens: those the document language's lexer reports, else runs of word characters, runs of
		/// whitespace and single other characters.
		/// </summary>
		private IToken[] Tokens {
			get {
				if (this.tokens == null)
					this.tokens = Lexing.Implementation.SnapshotTokens.Get(this.Snapshot);
				return this.tokens;
			}
		}

		/// <summary>Index of the token that holds the offset (the last one at the snapshot's end); -1 when there are none.</summary>
		private int TokenIndex(int offset) {
			var all = this.Tokens;
			for (int i = 0; i < all.Length; i++)
				if (offset < all[i].EndOffset)
					return i;
			return all.Length - 1;
		}

		/// <summary>
		/// The token that holds the current offset (the last one at the snapshot's end); null in an empty snapshot.
		/// </summary>
		public IToken Token {
			get {
				int index = this.TokenIndex(this.Offset);
				return (index < 0) ? null : this.Tokens[index];
			}
		}

		public bool IsAtTokenStart { get { var token = this.Token; return (token != null) && (token.StartOffset == this.Offset); } }
		public int Length { get { return this.Snapshot.Length; } }
		public string TokenText { get { var token = this.Token; return (token == null) ? null : this.Snapshot.GetSubstring(token.StartOffset, token.Length); } }

		public bool GoToNextToken() {
			var token = this.Token;
			if ((token == null) || (token.EndOffset >= this.Snapshot.Length))
				return false;
			this.Offset = token.EndOffset;
			return true;
		}

		public bool GoToPreviousToken() {
			int index = this.TokenIndex(this.Offset);
			if (index <= 0)
				return false;
			this.Offset = this.Tokens[index - 1].StartOffset;
			return true;
		}

		public bool GoToNextTokenWithId(int id) {
			return this.GoToNextToken(token => token.Id == id);
		}

		public bool GoToNextToken(Predicate<IToken> predicate) {
			int start = this.Offset;
			while (this.GoToNextToken()) {
				if (predicate(this.Token))
					return true;
			}
			this.Offset = start;
			return false;
		}

		public bool GoToNextMatchingTokenById(int startTokenId, int endTokenId) {
			int start = this.Offset, depth = 0;
			while (this.GoToNextToken()) {
				int id = this.Token.Id;
				if (id == startTokenId)
					depth++;
				else if (id == endTokenId && depth-- == 0)
					return true;
			}
			this.Offset = start;
			return false;
		}

		public bool GoToPreviousMatchingTokenById(int endTokenId, int startTokenId) {
			int start = this.Offset, depth = 0;
			while (this.GoToPreviousToken()) {
				int id = this.Token.Id;
				if (id == endTokenId)
					depth++;
				else if (id == startTokenId && depth-- == 0)
					return true;
			}
			this.Offset = start;
			return false;
		}

		public void GoToCurrentTokenStart() {
			var token = this.Token;
			if (token != null)
				this.Offset = token.StartOffset;
		}

		private static bool IsWordCharacter(char ch) { return char.IsLetterOrDigit(ch) || (ch == '_'); }

		public bool GoToCurrentWordStart() {
			int start = this.Offset;
			while (IsWordCharacter(this.bufferReader.PeekReverse()))
				this.bufferReader.ReadReverse();
			return this.Offset != start;
		}

		public bool GoToCurrentWordEnd() {
			int start = this.Offset;
			while (IsWordCharacter(this.bufferReader.Peek()))
				this.bufferReader.Read();
			return this.Offset != start;
		}

		public void GoToCurrentSnapshotLineStart() { while (!this.IsAtSnapshotLineStart) this.bufferReader.ReadReverse(); }
		public void GoToCurrentSnapshotLineEnd() { while (!this.IsAtSnapshotLineEnd) this.bufferReader.Read(); }

		public void GoToNextSnapshotLineStart() {
			this.GoToCurrentSnapshotLineEnd();
			this.bufferReader.Read();
		}

		public void GoToSnapshotStart() { this.Offset = 0; }
		public void GoToSnapshotEnd() { this.Offset = this.Snapshot.Length; }
		public void SeekCharacter(int delta) { this.Offset += delta; }

		public string PeekText(int maxCharCount) {
			return this.Snapshot.GetSubstring(this.Offset, Math.Min(maxCharCount, this.Snapshot.Length - this.Offset));
		}

		public IToken PeekToken() { return this.IsAtSnapshotEnd ? null : this.Token; }

		public IToken PeekTokenReverse() {
			var all = this.Tokens;
			for (int i = all.Length - 1; i >= 0; i--)
				if (all[i].StartOffset < this.Offset)
					return all[i];
			return null;
		}

		public IToken ReadToken() {
			var token = this.PeekToken();
			if (token != null)
				this.Offset = Math.Max(token.EndOffset, this.Offset + 1);
			return token;
		}

		public IToken ReadTokenReverse() {
			var token = this.PeekTokenReverse();
			if (token != null)
				this.Offset = token.StartOffset;
			return token;
		}

		public char PeekCharacter() { return this.bufferReader.Peek(); }
		public char PeekCharacterReverse() { return this.bufferReader.PeekReverse(); }
		public char ReadCharacter() { return this.bufferReader.Read(); }
		public char ReadCharacterReverse() { return this.bufferReader.ReadReverse(); }
	}
}

namespace QuaneniaSoftware.Text.Lexing {

	/// <summary>
	/// A token of a snapshot.
	/// </summary>
	public interface IToken {
		int EndOffset { get; }
		int StartOffset { get; }
		int Length { get; }
		TextRange TextRange { get; }
		/// <summary>The token's kind, as the lexer's token id provider numbers it.</summary>
		int Id { get; }
		int LexicalStateId { get; }
		TextPosition StartPosition { get; }
		TextPosition EndPosition { get; }
		bool Contains(int offset);
	}

	/// <summary>
	/// Flags a merging lexer sets on its tokens.
	/// </summary>
	[Flags]
	public enum MergableLexerFlags {
		None = 0,
		AutoCaseCorrectText = 1,
	}

	/// <summary>
	/// A token of a merging lexer, which may carry the text in its corrected case.
	/// </summary>
	public interface IMergableToken : IToken {
		string AutoCaseCorrectText { get; }
		bool HasFlag(MergableLexerFlags flag);
	}
}
