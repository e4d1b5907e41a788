using System;
using System.Collections.Generic;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// The "#pragma region [name]" directive: token 0 is "pragma region", token 1 the rest of the line
    /// (the region's name, which the outlining provider trims).
    /// </summary>
    [ExportStateLexer]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    internal class PragmaBeginRegionStateLexer : StateLexer
    {
        public const int PragmaRegionKeywordId = 0;
        public const int RegionNameId = 1;

        /// <summary>
        /// Built on first read and then reused by this instance, so each read after the first
        /// returns the same array.
        /// </summary>
        private Type[] _parentTypes;

        public override string LexicalStateName => "#pragma region state lexer";

        public override IEnumerable<Type> ParentLexerTypes => _parentTypes ?? (_parentTypes = new[] { typeof(PreprocessorStateLexer) });

        public override IEnumerable<TextHighlightingStyle> TextStyles => new[] { PreprocessorStateLexer.PreprocessorStyle, StyleProvider.DefaultTextStyle };

        public override bool CanBeginState(ITextCodeBufferReader reader, StateLexer currentLexer)
        {
            return PragmaEndRegionStateLexer.IsPragma(reader, "region");
        }

        public override TextHighlightingStyle StyleToken(int tokenId)
        {
            switch (tokenId)
            {
                case PragmaRegionKeywordId:
                    return PreprocessorStateLexer.PreprocessorStyle;
                case RegionNameId:
                    return StyleProvider.DefaultTextStyle;
                default:
                    throw new ArgumentOutOfRangeException(nameof(tokenId), CNodeStrings.UnexpectedLexicalTokenId);
            }
        }

        protected override LexingResult GetNextTokenCore(ITextCodeBufferReader reader, StateLexer lastLexer)
        {
            if (lastLexer != this)
            {
                PragmaEndRegionStateLexer.ReadPragmaKeyword(reader);
                var action = PragmaEndRegionStateLexer.AtLineEnd(reader) ? NextStateAction.EndStateStack : NextStateAction.Continue;
                return new LexingResult(PragmaRegionKeywordId, this, reader, action);
            }
            // The name keeps the blanks that come before it. The line-end characters stay unread,
            // and the stack then ends after this single name token.
            PragmaEndRegionStateLexer.ReadToLineEnd(reader);
            return new LexingResult(RegionNameId, this, reader, NextStateAction.EndStateStack);
        }
    }
}
