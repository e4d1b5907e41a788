// Stand-in for the syntax editor's text core (a third party's library that no registry serves): the lexing contracts
// a language registers (a lexer writing its tokens to a target, lexical states and scopes, token ids) and the
// snapshot's tokens that the token readers walk.
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Lexing {

	/// <summary>Names the token ids of a lexer.</summary>
	public interface ITokenIdProvider {
		int MinId { get; }
		int MaxId { get; }
		bool ContainsId(int id);
		string GetDescription(int id);
		string GetKey(int id);
	}

	/// <summary>A state of a lexer; <see cref="Tag"/> carries the lexer's own state object.</summary>
	public interface ILexicalState : IKeyedObject {
		int Id { get; }
		object Tag { get; set; }
	}

	/// <summary>A scope of a lexical state (nothing in the program reads its members).</summary>
	public interface ILexicalScope {
	}

	/// <summary>The lexical state and scope a token was read in.</summary>
	public interface ILexicalScopeStateNode {
		ILexicalScope LexicalScope { get; }
		ILexicalState LexicalState { get; }
		ILexicalScopeStateNode Parent { get; }
	}

	/// <summary>Where a lexer resumes: the scope state at its start offset.</summary>
	public interface ILexerContext {
		ILexicalScopeStateNode ScopeState { get; }
	}

	/// <summary>Receives the tokens a lexer reads.</summary>
	public interface ILexerTarget {
		/// <summary>Called before lexing; the target may move the start offset back to where a state begins.</summary>
		ILexerContext OnPreParse(ref int startOffset);
		/// <summary>Returns false to stop the lexer.</summary>
		bool OnTokenParsed(IToken token, ILexicalScopeStateNode scopeState);
		void OnPostParse(int endOffset);
	}

	/// <summary>Reads the tokens of a snapshot range; a language registers it as its <c>ILexer</c> service.</summary>
	public interface ILexer : IKeyedObject {
		ITokenIdProvider TokenIdProvider { get; }
		TextRange Parse(TextSnapshotRange snapshotRange, ILexerTarget parseTarget);
	}
}

namespace QuaneniaSoftware.Text.Lexing.Implementation {

	/// <summary>A token's offsets and positions; the lexer's token class supplies its ids.</summary>
	public abstract class TokenBase : IToken {
		protected TokenBase(int startOffset, int length, TextPosition startPosition, TextPosition endPosition) {
			this.StartOffset = startOffset;
			this.Length = length;
			this.StartPosition = startPosition;
			this.EndPosition = endPosition;
		}

		public int StartOffset { get; }
		public int Length { get; }
		public int EndOffset { get { return this.StartOffset + this.Length; } }
		public TextRange TextRange { get { return new TextRange(this.StartOffset, this.EndOffset); } }
		public TextPosition StartPosition { get; }
		public TextPosition EndPosition { get; }
		public abstract int Id { get; }
		public abstract int LexicalStateId { get; }
		public bool Contains(int offset) { return (offset >= this.StartOffset) && (offset < this.EndOffset); }
	}

	/// <summary>A lexical state made in code, with an id and a key.</summary>
	public class ProgrammaticLexicalState : ILexicalState {
		public ProgrammaticLexicalState(int id, string key) {
			this.Id = id;
			this.Key = key;
		}

		public int Id { get; }
		public string Key { get; }
		public object Tag { get; set; }
	}

	/// <summary>The tokens of a snapshot, as its document's language lexes them.</summary>
	internal static class SnapshotTokens {

		private sealed class PlainToken : TokenBase {
			private readonly int id;
			public PlainToken(ITextSnapshot snapshot, int start, int end, int id)
				: base(start, end - start, snapshot.OffsetToPosition(start), snapshot.OffsetToPosition(end)) {
				this.id = id;
			}
			public override int Id { get { return this.id; } }
			public override int LexicalStateId { get { return 0; } }
		}

		/// <summary>Collects the tokens a lexer reports, lexing from the range's start with no earlier state.</summary>
		private sealed class Collector : ILexerTarget, ILexerContext {
			public readonly List<IToken> Tokens = new List<IToken>();
			public ILexicalScopeStateNode ScopeState { get { return null; } }
			public ILexerContext OnPreParse(ref int startOffset) { return this; }
			public bool OnTokenParsed(IToken token, ILexicalScopeStateNode scopeState) { this.Tokens.Add(token); return true; }
			public void OnPostParse(int endOffset) { }
		}

		public static IToken[] Get(ITextSnapshot snapshot) {
			var document = snapshot.Document as ICodeDocument;
			var lexer = (document == null) ? null : document.Language.GetService<ILexer>();
			if (lexer != null) {
				var collector = new Collector();
				lexer.Parse(snapshot.SnapshotRange, collector);
				return collector.Tokens.ToArray();
			}
			// No lexer: runs of word characters (id 0), runs of whitespace (id 1), any other character alone (id 2).
			var tokens = new List<IToken>();
			string text = snapshot.Text;
			int offset = 0;
			while (offset < text.Length) {
				int kind = Classify(text[offset]), end = offset + 1;
				if (kind != 2) {
					while ((end < text.Length) && (Classify(text[end]) == kind))
						end++;
				}
				tokens.Add(new PlainToken(snapshot, offset, end, kind));
				offset = end;
			}
			return tokens.ToArray();
		}

		private static int Classify(char ch) {
			if (char.IsLetterOrDigit(ch) || (ch == '_'))
				return 0;
			return char.IsWhiteSpace(ch) ? 1 : 2;
		}
	}
}
