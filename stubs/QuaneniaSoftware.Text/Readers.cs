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
		bool GoToNextToken();
		char PeekCharacter();
		char PeekCharacterReverse();
		char ReadCharacter();
		char ReadCharacterReverse();
	}

	internal sealed class TextBufferReader : ITextBufferReader {
		private readonly string text;
		private int offset;

		public TextBufferReader(string text, int offset) {
			this.text = text;
			this.Offset = offset;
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
			this.bufferReader = new TextBufferReader(snapshot.Text, offset);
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

		/// <summary>
		/// The token that holds the current offset (the last one at the snapshot's end); null in an empty snapshot.
		/// </summary>
		public IToken Token {
			get {
				string text = this.Snapshot.Text;
				if (text.Length == 0)
					return null;
				int offset = Math.Min(this.Offset, text.Length - 1);
				int kind = Classify(text[offset]);
				int start = offset, end = offset + 1;
				if (kind != 2) {
					while ((start > 0) && (Classify(text[start - 1]) == kind))
						start--;
					while ((end < text.Length) && (Classify(text[end]) == kind))
						end++;
				}
				return new SimpleToken(start, end);
			}
		}

		/// <summary>Word characters are 0, whitespace 1, anything else 2 (a token of its own).</summary>
		private static int Classify(char ch) {
			if (char.IsLetterOrDigit(ch) || (ch == '_'))
				return 0;
			return char.IsWhiteSpace(ch) ? 1 : 2;
		}

		public bool GoToNextToken() {
			var token = this.Token;
			if ((token == null) || (token.EndOffset >= this.Snapshot.Length))
				return false;
			this.Offset = token.EndOffset;
			return true;
		}

		public char PeekCharacter() { return this.bufferReader.Peek(); }
		public char PeekCharacterReverse() { return this.bufferReader.PeekReverse(); }
		public char ReadCharacter() { return this.bufferReader.Read(); }
		public char ReadCharacterReverse() { return this.bufferReader.ReadReverse(); }

		private sealed class SimpleToken : IToken {
			public SimpleToken(int startOffset, int endOffset) {
				this.StartOffset = startOffset;
				this.EndOffset = endOffset;
			}
			public int EndOffset { get; }
			public int StartOffset { get; }
			public TextRange TextRange { get { return new TextRange(this.StartOffset, this.EndOffset); } }
			public bool Contains(int offset) { return (offset >= this.StartOffset) && (offset < this.EndOffset); }
		}
	}
}

namespace QuaneniaSoftware.Text.Lexing {

	/// <summary>
	/// A token of a snapshot.
	/// </summary>
	public interface IToken {
		int EndOffset { get; }
		int StartOffset { get; }
		TextRange TextRange { get; }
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
