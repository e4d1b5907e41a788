/*
 * Lexes a `//` comment up to the end of its line as one comment-styled token. If the last
 * character before the newline, ignoring trailing spaces, tabs and '\r', is a backslash, the
 * newline is consumed and the lexer stays current, so the next line is lexed as comment too.
 * Otherwise it pops back to its parent.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// Comment state lexer for a single-line comment.
    /// </summary>
    [ExportStateLexer]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    internal class SingleLineCommentStateLexer : StateLexer
    {
        /// <summary>
        /// Id for the content of the single-line comment token.
        /// </summary>
        public const Int32 CommentContentsId = 0;

        #region StateLexer implementation

        private Type[] _parentTypes;
        /// <inheritdoc/>
        public override string LexicalStateName
        {
            get { return "single line comment state lexer"; }
        }

        /// <inheritdoc/>
        public override IEnumerable<Type> ParentLexerTypes
        {
            get { return _parentTypes ?? (_parentTypes = new Type[] { typeof(DefaultStateLexer) }); }
        }

        /// <inheritdoc/>
        public override IEnumerable<TextHighlightingStyle> TextStyles
        {
            get
            {
                return new TextHighlightingStyle[]
                {
                    StyleProvider.CommentStyle,
                };
            }
        }

        /// <inheritdoc/>
        public override bool CanBeginState(ITextCodeBufferReader reader, StateLexer currentLexer)
        {
            // The check needs two consecutive '/' characters.
            return reader.Peek() == '/' && reader.Peek(2) == '/';
        }

        /// <inheritdoc/>
        public override TextHighlightingStyle StyleToken(int tokenId)
        {
            if (tokenId == CommentContentsId)
            {
                return StyleProvider.CommentStyle;
            }
            throw new ArgumentOutOfRangeException(nameof(tokenId), CNodeStrings.UnexpectedLexicalTokenId);
        }
        /// <inheritdoc/>
        protected override LexingResult GetNextTokenCore(ITextCodeBufferReader reader, StateLexer lastLexer)
        {
            // The read stops in front of the '\n', or at the buffer end, so the newline is not
            // part of the token unless the comment continues.
            reader.ReadUntilTrue(c => c == '\n');

            //Check if the last real character before this newline is the '\' token
            reader.Push();
            // Trailing spaces, tabs and '\r' are skipped, so a comment ending in a backslash
            // followed by spaces and a CRLF still counts as continued.
            reader.ReadReverseUntilFalse(c => c == ' ' || c == '\t' || c == '\r');
            var containsNewLineChar = reader.PeekReverse() == '\\';
            // Pop returns the reader to the offset saved by Push, so the backward look does not
            // move the token's end.
            reader.Pop();
            if (containsNewLineChar)
            {
                // Consuming the '\n' means the next call starts on the following line.
                reader.Read();
            }
            // Continue keeps this lexer current for the continued line; PopToParent returns to the
            // parent, or to the default lexer when no parent is recorded.
            return new LexingResult(CommentContentsId, this, reader, containsNewLineChar ? NextStateAction.Continue : NextStateAction.PopToParent);
        }
        #endregion
    }
}
