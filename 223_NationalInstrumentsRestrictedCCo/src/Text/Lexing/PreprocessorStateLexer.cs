/*
 * Finds a '#' that is the first non-whitespace character on its line, and consumes it together
 * with the whitespace after it as one token. It then stays current when one of its child directive
 * lexers can begin at the next character; otherwise it pops back to its parent. The child lexers
 * list this type in ParentLexerTypes. They also style their keywords with the shared
 * PreprocessorStyle defined here.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// The top-level C preprocessor state lexer.
    /// </summary>
    [ExportStateLexer]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    internal class PreprocessorStateLexer : StateLexer
    {
        /// <summary>
        /// Id of the single preprocessor token.
        /// </summary>
        public const Int32 PreprocessorId = 0;
        /// <summary>
        /// The beginning character of a C preprocessor directive.
        /// </summary>
        private const char PreprocessorBeginChar = '#';
        /// <summary>
        /// One static instance, shared by every instance of this lexer and by the child lexers that
        /// return PreprocessorStyle.
        /// </summary>
        private static readonly TextHighlightingStyle _preprocessorStyle = new TextHighlightingStyle(
            "NationalInstruments.C.Implementation",
            "C Preprocessor Classification",
            "#FF8370B1",
            "#00000000",
            CSyntaxGroupName,
            CNodeStrings.SyntaxColor_Preprocessor,
            false,
            false);

        #region StateLexer implementation

        /// <summary>
        /// Built lazily once and reused.
        /// </summary>
        private Type[] _parentTypes;
        /// <inheritdoc/>
        public override string LexicalStateName
        {
            get { return "preprocessor state lexer"; }
        }

        /// <inheritdoc/>
        public override IEnumerable<Type> ParentLexerTypes
        {
            get { return _parentTypes ?? (_parentTypes = new Type[] { typeof(DefaultStateLexer) }); }
        }

        /// <summary>
        ///  The style of preprocessor tokens.
        /// </summary>
        public static TextHighlightingStyle PreprocessorStyle
        {
            get { return _preprocessorStyle; }
        }

        /// <inheritdoc/>
        public override IEnumerable<TextHighlightingStyle> TextStyles
        {
            get
            {
                // The iterator yields a single style.
                yield return PreprocessorStyle;
            }
        }

        /// <inheritdoc/>
        public override bool CanBeginState(ITextCodeBufferReader reader, StateLexer currentLexer)
        {
            // A quick rejection when the next character is not '#'.
            if (reader.Peek() != PreprocessorBeginChar)
            {
                return false;
            }
            var initialReaderOffset = reader.Offset;
            bool isPreprocessor = true;
            // The scan walks backwards to the start of the line. For "x = a # b" it meets 'a' and
            // the result is false. For "   #define" it meets only spaces and then '\n', and the
            // result is true. Reaching the start of the buffer also counts as true.
            while (!reader.IsAtStart)
            {
                var previousChar = reader.ReadReverse();
                if (!char.IsWhiteSpace(previousChar))
                {
                    isPreprocessor = false;
                    break;
                }
                else if (previousChar == '\n')
                {
                    // A '\n' ends the scan, so text on earlier lines never matters.
                    break;
                }
            }
            // ReadReverse moved the reader, so the original offset is put back.
            reader.Offset = initialReaderOffset;
            return isPreprocessor;
        }
        /// <inheritdoc/>
        public override TextHighlightingStyle StyleToken(int tokenId)
        {
            if (tokenId == PreprocessorId)
            {
                return PreprocessorStyle;
            }
            throw new ArgumentOutOfRangeException(nameof(tokenId), CNodeStrings.UnexpectedLexicalTokenId);
        }
        /// <inheritdoc/>
        protected override LexingResult GetNextTokenCore(ITextCodeBufferReader reader, StateLexer lastLexer)
        {
            // Just read the '#' character and then determine the next state.
            reader.Read();
            // Whitespace after '#' is allowed: in "#  define" the child lexer sees "define".
            reader.ReadUntilFalse(char.IsWhiteSpace);
            // When no child lexer accepts the next word, only the '#' and the whitespace after it
            // are lexed here, and PopToParent hands control back.
            var nextAction = CanBeginChildState(reader) == null ? NextStateAction.PopToParent : NextStateAction.Continue;
            return new LexingResult(PreprocessorId, this, reader, nextAction);
        }
    }
    #endregion
}
