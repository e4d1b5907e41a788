using System;
using System.Collections.Generic;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// The "#pragma endregion" directive: token 0 is "pragma endregion", token 1 any text after it on the line.
    /// </summary>
    [ExportStateLexer]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    internal class PragmaEndRegionStateLexer : StateLexer
    {
        public const int PragmaEndRegionKeywordId = 0;
        public const int TrailingTextId = 1;

        private Type[] _parentTypes;

        public override string LexicalStateName => "#pragma endregion state lexer";

        public override IEnumerable<Type> ParentLexerTypes => _parentTypes ?? (_parentTypes = new[] { typeof(PreprocessorStateLexer) });

        public override IEnumerable<TextHighlightingStyle> TextStyles => new[] { PreprocessorStateLexer.PreprocessorStyle, StyleProvider.DefaultTextStyle };

        public override bool CanBeginState(ITextCodeBufferReader reader, StateLexer currentLexer)
        {
            return IsPragma(reader, "endregion");
        }

        public override TextHighlightingStyle StyleToken(int tokenId)
        {
            switch (tokenId)
            {
                case PragmaEndRegionKeywordId:
                    return PreprocessorStateLexer.PreprocessorStyle;
                case TrailingTextId:
                    return StyleProvider.DefaultTextStyle;
                default:
                    throw new ArgumentOutOfRangeException(nameof(tokenId), CNodeStrings.UnexpectedLexicalTokenId);
            }
        }

        protected override LexingResult GetNextTokenCore(ITextCodeBufferReader reader, StateLexer lastLexer)
        {
            if (lastLexer != this)
            {
                // This is the first token of the state. It ends the state when nothing but the
                // line end follows "endregion".
                ReadPragmaKeyword(reader);
                var action = AtLineEnd(reader) ? NextStateAction.EndStateStack : NextStateAction.Continue;
                return new LexingResult(PragmaEndRegionKeywordId, this, reader, action);
            }
            // This is reached only after the keyword token chose Continue, so the line still has
            // text left. All of it becomes one token.
            ReadToLineEnd(reader);
            return new LexingResult(TrailingTextId, this, reader, NextStateAction.EndStateStack);
        }

        /// <summary>Whether the reader stands on "pragma" followed by the given word; the reader does not move.</summary>
        internal static bool IsPragma(ITextCodeBufferReader reader, string word)
        {
            // CanBeginState calls this as a probe. The saved offset is put back at the end, so the
            // probe consumes no text whether it matches or not.
            var offset = reader.Offset;
            bool isPragma = reader.ReadAWord() == "pragma" && char.IsWhiteSpace(reader.Peek());
            if (isPragma)
            {
                // Only spaces and tabs are skipped here, while the following word is compared
                // exactly.
                reader.ReadUntilFalse(c => c == ' ' || c == '\t');
                isPragma = reader.ReadAWord() == word;
            }
            // The offset is restored on both the match path and the mismatch path.
            reader.Offset = offset;
            return isPragma;
        }

        /// <summary>Reads "pragma", the blanks and the word after it.</summary>
        internal static void ReadPragmaKeyword(ITextCodeBufferReader reader)
        {
            // This follows the same steps as IsPragma but keeps the reader's movement. It leaves
            // the reader just after the second word.
            reader.ReadAWord();
            reader.ReadUntilFalse(c => c == ' ' || c == '\t');
            reader.ReadAWord();
        }

        internal static bool AtLineEnd(ITextCodeBufferReader reader)
        {
            // The end of the text counts as a line end. This keeps the states from asking for a
            // token that has no characters left.
            return reader.IsAtEnd || reader.Peek() == '\n' || reader.Peek() == '\r';
        }

        internal static void ReadToLineEnd(ITextCodeBufferReader reader)
        {
            // Reading stops before '\r' or '\n', so those characters are left for the parent state
            // to read.
            reader.ReadUntilFalse(c => c != '\n' && c != '\r');
        }
    }
}
