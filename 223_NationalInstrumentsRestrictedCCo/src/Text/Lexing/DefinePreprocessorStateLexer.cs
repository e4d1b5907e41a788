using System;
using System.Collections.Generic;

using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// Token for the C preprocessor define.
    /// </summary>
    [ExportStateLexer]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    internal class DefinePreprocessorStateLexer : StateLexer
    {
        /// <summary>
        /// Token ID of the #define preprocessor keyword.
        /// </summary>
        public const Int32 DefineKeywordId = 0;
        /// <summary>
        /// Token ID of the #undef preprocessor keyword.
        /// </summary>
        public const Int32 UndefKeywordId = 1;
        /// <summary>
        /// Token ID of the #ifdef preprocessor keyword.
        /// </summary>
        public const Int32 IfdefKeywordId = 2;
        /// <summary>
        /// Token ID of the #ifndef preprocessor keyword.
        /// </summary>
        public const Int32 IfndefKeywordId = 3;
        /// <summary>
        /// Token ID of the #else preprocessor keyword.
        /// </summary>
        public const Int32 ElseKeywordId = 4;
        /// <summary>
        /// Token ID of the #endif preprocessor keyword.
        /// </summary>
        public const Int32 EndifKeywordId = 5;

        /// <summary>
        /// All six directives share one style. The region scan uses the ifdef, ifndef, else and
        /// endif ids to open, branch and close conditional blocks.
        /// </summary>
        private static readonly Dictionary<string, int> _keywords = new Dictionary<string, int>()
        {
            { "define", DefineKeywordId },
            { "undef", UndefKeywordId },
            { "ifdef", IfdefKeywordId },
            { "ifndef", IfndefKeywordId },
            { "else", ElseKeywordId },
            { "endif", EndifKeywordId },
        };

        /// <summary>
        /// Built on first use and cached. These directives are recognised only after the '#' token.
        /// </summary>
        private Type[] _parentTypes;
        /// <inheritdoc/>
        public override string LexicalStateName
        {
            get
            {
                return "#define state lexer";
            }
        }
        /// <inheritdoc/>
        public override IEnumerable<Type> ParentLexerTypes
        {
            get { return _parentTypes ?? (_parentTypes = new Type[] { typeof(PreprocessorStateLexer) }); }
        }

        /// <inheritdoc/>
        public override IEnumerable<TextHighlightingStyle> TextStyles
        {
            get
            {
                return new TextHighlightingStyle[]
                {
                    PreprocessorStateLexer.PreprocessorStyle,
                };
            }
        }
        /// <inheritdoc/>
        public override bool CanBeginState(ITextCodeBufferReader reader, StateLexer currentLexer)
        {
            // This only peeks at the next word. The offset is restored so the caller's position is
            // unchanged.
            var originalReaderOffset = reader.Offset;
            string word = reader.ReadAWord();
            bool isKeyword = _keywords.ContainsKey(word);
            reader.Offset = originalReaderOffset;
            return isKeyword;
        }
        /// <inheritdoc/>
        public override TextHighlightingStyle StyleToken(int tokenId)
        {
            // This is a linear scan over six values. Any id outside 0 to 5 throws.
            if (_keywords.ContainsValue(tokenId))
            {
                return PreprocessorStateLexer.PreprocessorStyle;
            }
            throw new ArgumentOutOfRangeException(nameof(tokenId), CNodeStrings.UnexpectedLexicalTokenId);
        }
        /// <inheritdoc/>
        protected override LexingResult GetNextTokenCore(ITextCodeBufferReader reader, StateLexer lastLexer)
        {
            // Only the keyword is tokenized. Ending the stack hands the rest of the line, such as
            // a macro name or body, to the default lexer. The indexer throws unless CanBeginState
            // accepted this same word.
            return new LexingResult(_keywords[reader.ReadAWord()], this, reader, NextStateAction.EndStateStack);
        }
    }
}
