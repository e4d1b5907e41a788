/*
 * Lexes a `#line N` directive as up to three tokens: the keyword, the whitespace after it, and the
 * digits of the line number. Each call to GetNextTokenCore picks its branch from the next
 * character. The keyword and whitespace steps continue only when the next expected piece follows;
 * otherwise they pop back to the parent. The digits end the whole state stack. The keyword is
 * styled as preprocessor, the number as integer and the whitespace as default text.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Core;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// State lexer for the #line preprocessor command.
    /// </summary>
    [ExportStateLexer]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    internal class LinePreprocessorStateLexer : StateLexer
    {
        /// <summary>
        /// Id of the #line keyword.
        /// </summary>
        public const Int32 LineKeywordId = 0;
        /// <summary>
        /// Id of the whitespace token.
        /// </summary>
        public const Int32 WhitespaceId = 1;
        /// <summary>
        /// Id of the number token.
        /// </summary>
        public const Int32 LineNumberId = 2;

        #region StateLexer implementation

        /// <summary>
        /// Built lazily once and reused.
        /// </summary>
        private Type[] _parentTypes;
        /// <inheritdoc/>
        public override string LexicalStateName
        {
            get { return "#line state lexer"; }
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
                    StyleProvider.DefaultTextStyle,
                    PreprocessorStateLexer.PreprocessorStyle,
                    StyleProvider.IntegerStyle,
                };
            }
        }

        /// <inheritdoc/>
        public override bool CanBeginState(ITextCodeBufferReader reader, StateLexer currentLexer)
        {
            var originalReaderOffset = reader.Offset;
            // The offset is restored afterwards so the keyword can be read again in
            // GetNextTokenCore.
            var isLine = reader.ReadAWord() == "line";
            reader.Offset = originalReaderOffset;

            return isLine;
        }

        /// <inheritdoc/>
        public override TextHighlightingStyle StyleToken(int tokenId)
        {
            // Each of the three ids maps to one style; any other id throws.
            switch(tokenId)
            {
                case LineKeywordId:
                    return PreprocessorStateLexer.PreprocessorStyle;
                case LineNumberId:
                    return StyleProvider.IntegerStyle;
                case WhitespaceId:
                    return StyleProvider.DefaultTextStyle;
                default:
                    throw new ArgumentOutOfRangeException(nameof(tokenId), CNodeStrings.UnexpectedLexicalTokenId);
            }
        }
        /// <inheritdoc/>
        protected override LexingResult GetNextTokenCore(ITextCodeBufferReader reader, StateLexer lastLexer)
        {
            char currentCharacter = reader.Peek();
            // An 'l' can only be the keyword start, because CanBeginState admits this lexer only
            // at "line". Later calls begin at whitespace or a digit.
            if (currentCharacter == 'l')
            {
                reader.ReadAWord();
                var nextStateAction = char.IsWhiteSpace(reader.Peek()) ? NextStateAction.Continue : NextStateAction.PopToParent;
                return new LexingResult(LineKeywordId, this, reader, nextStateAction);
            }
            else if (char.IsWhiteSpace(currentCharacter))
            {
                reader.ReadUntilFalse(char.IsWhiteSpace);
                var nextStateAction = char.IsDigit(reader.Peek()) ? NextStateAction.Continue : NextStateAction.PopToParent;
                return new LexingResult(WhitespaceId, this, reader, nextStateAction);
            }
            else
            {
                // The earlier branches continue only when a digit follows, so a digit is expected
                // here.
                Log.Assert(3356211108u, char.IsDigit(currentCharacter), "LinePreprocessorStateLexer assertion failure");
                // For "42" both digits are consumed. Anything after them, such as a file name, is
                // not read by this lexer.
                reader.ReadUntilFalse(char.IsDigit);
                // EndStateStack returns lexing to the default lexer for the rest of the line.
                return new LexingResult(LineNumberId, this, reader, NextStateAction.EndStateStack);
            }
        }
        #endregion
    }
}
