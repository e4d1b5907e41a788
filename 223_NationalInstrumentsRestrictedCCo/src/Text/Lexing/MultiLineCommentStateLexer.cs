using System;
using System.Collections.Generic;

using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// Comment state lexer for a multi-line comment.
    /// </summary>
    [ExportStateLexer]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    internal class MultiLineCommentStateLexer : StateLexer
    {
        /// <summary>
        /// Id for the content of the multi-line comment token.
        /// </summary>
        public const Int32 CommentContentsId = 0;

        #region StateLexer implementation

        private Type[] _parentTypes;
        /// <inheritdoc/>
        public override string LexicalStateName
        {
            get { return "multi-line comment state lexer"; }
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
            // The check needs '/' as the next character and '*' as the one after it.
            return reader.Peek() == '/' && reader.Peek(2) == '*';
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
            reader.Read();
            reader.Read();

            reader.ReadUntilTrue((r, c) => c == '*' && r.Peek() == '/');

            if (!reader.IsAtEnd)
            {
                reader.Read();
                reader.Read();
            }

            // With no recorded parents, PopToParent makes the default lexer the next state.
            return new LexingResult(CommentContentsId, this, reader, NextStateAction.PopToParent);
        }
        #endregion
    }
}
