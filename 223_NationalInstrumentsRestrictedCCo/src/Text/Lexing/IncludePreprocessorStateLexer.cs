/*
 * Lexes the `include` word after '#', together with the whitespace that follows it, as one
 * preprocessor-styled token. It then asks whether a child lexer can start at the next character
 * (IncludePathStateLexer on '"' or '<'). If one can, this lexer stays current so the child takes
 * the path. If none can, it pops back to its parent.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// Token for the #include keyword.
    /// </summary>
    [ExportStateLexer]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    internal class IncludePreprocessorStateLexer : StateLexer
    {
        /// <summary>
        /// Id of the #include keyword.
        /// </summary>
        public const Int32 IncludeKeywordId = 0;

        #region StateLexer implementation

        private Type[] _parentTypes;
        /// <inheritdoc/>
        public override string LexicalStateName
        {
            get { return "include preprocessor state lexer"; }
        }

        /// <inheritdoc/>
        public override IEnumerable<Type> ParentLexerTypes
        {
            get { return _parentTypes ?? (_parentTypes = new Type[] { typeof(PreprocessorStateLexer) }); }
        }

        /// <inheritdoc/>
        public override IEnumerable<TextHighlightingStyle> TextStyles
        {
            get { return new TextHighlightingStyle[] { PreprocessorStateLexer.PreprocessorStyle }; }
        }

        /// <inheritdoc/>
        public override bool CanBeginState(ITextCodeBufferReader reader, StateLexer currentLexer)
        {
            var originalReaderOffset = reader.Offset;
            // Only the whole word counts, so `includes` does not match.
            var isInclude = reader.ReadAWord() == "include";
            // The offset is restored so GetNextTokenCore can read the word again.
            reader.Offset = originalReaderOffset;

            return isInclude;
        }

        /// <inheritdoc/>
        public override TextHighlightingStyle StyleToken(int tokenId)
        {
            if (tokenId == IncludeKeywordId)
            {
                return PreprocessorStateLexer.PreprocessorStyle;
            }
            throw new ArgumentOutOfRangeException(nameof(tokenId), CNodeStrings.UnexpectedLexicalTokenId);
        }
        /// <inheritdoc/>
        protected override LexingResult GetNextTokenCore(ITextCodeBufferReader reader, StateLexer lastLexer)
        {
            reader.ReadAWord();
            // Skipping the whitespace puts the reader directly on the opening '"' or '<', which
            // CanBeginChildState must see. The skipped whitespace stays inside the keyword token.
            reader.ReadUntilFalse(char.IsWhiteSpace);
            // For `#include MACRO` no child lexer applies, so PopToParent gives control back.
            var actionAfterInclude = CanBeginChildState(reader) == null ? NextStateAction.PopToParent : NextStateAction.Continue;
            return new LexingResult(IncludeKeywordId, this, reader, actionAfterInclude);
        }
        #endregion
    }
}
