/*
 * Lexes the path after `#include` as one string-styled token: a span opened by '"' or '<' and
 * closed by the matching '"' or '>'. It is entered only beneath IncludePreprocessorStateLexer,
 * which stays current exactly when this lexer can begin at the next character. After the token the
 * whole state stack is cleared, and lexing resumes in the default lexer.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// Token for the #include paths.
    /// </summary>
    [ExportStateLexer]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    internal class IncludePathStateLexer : StateLexer
    {
        /// <summary>
        /// Id of the include path token.
        /// </summary>
        public const Int32 IncludePathId = 0;

        #region StateLexer implementation

        /// <summary>
        /// Built lazily once and reused.
        /// </summary>
        private Type[] _parentTypes;
        /// <inheritdoc/>
        public override string LexicalStateName
        {
            get { return "#include path state lexer"; }
        }

        /// <inheritdoc/>
        public override IEnumerable<Type> ParentLexerTypes
        {
            get { return _parentTypes ?? (_parentTypes = new Type[] { typeof(IncludePreprocessorStateLexer) }); }
        }

        /// <inheritdoc/>
        public override IEnumerable<TextHighlightingStyle> TextStyles
        {
            get { return new TextHighlightingStyle[] { StyleProvider.StringStyle }; }
        }

        /// <inheritdoc/>
        public override bool CanBeginState(ITextCodeBufferReader reader, StateLexer currentLexer)
        {
            var currentCharacter = reader.Peek();
            // This only peeks and consumes nothing, so no offset has to be restored.
            return currentCharacter == '"' || currentCharacter == '<';
        }

        /// <inheritdoc/>
        public override TextHighlightingStyle StyleToken(int tokenId)
        {
            if (tokenId == IncludePathId)
            {
                return StyleProvider.StringStyle;
            }
            throw new ArgumentOutOfRangeException(nameof(tokenId), CNodeStrings.UnexpectedLexicalTokenId);
        }
        /// <inheritdoc/>
        protected override LexingResult GetNextTokenCore(ITextCodeBufferReader reader, StateLexer lastLexer)
        {
            var firstCharacter = reader.Read();
            // The string will end with either '>' for system includes or '"' for user includes.
            char last = firstCharacter == '"' ? '"' : '>';
            // The scan also stops at '\n', so an unterminated `#include "abc` ends at the line
            // end. For `<stdio.h>`, `last` is '>' and the scan stops in front of it.
            reader.ReadUntilTrue(c => c == last || c == '\n');

            // At the buffer end there is no closing character to take; otherwise the closing '"',
            // '>' or the stopping '\n' becomes part of the token.
            if (!reader.IsAtEnd)
            {
                var lastCharacter = reader.Read();
            }

            // EndStateStack pops every recorded parent, and LexingResult then names the default
            // lexer as the next state.
            return new LexingResult(IncludePathId, this, reader, NextStateAction.EndStateStack);
        }
        #endregion
    }
}
