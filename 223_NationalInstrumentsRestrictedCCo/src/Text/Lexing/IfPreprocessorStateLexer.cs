/*
 * Turns the words `if`, `elif` and `defined` into preprocessor-styled tokens. `if` and `elif` are
 * accepted only while PreprocessorStateLexer is the current lexer, which is right after a line's
 * '#'. `defined` is accepted only when the current lexer reports this lexer's type among its
 * previous parents. After `if` or `elif` this lexer stays current; after `defined` it pops back to
 * its parent. The region scan in LexingExtensions treats IfKeywordId as a region opening and
 * ElifKeywordId as an alternative branch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments;
using NationalInstruments.Restricted.CCode.Resources;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// Token for #if, #elif and defined.
    /// </summary>
    [ExportStateLexer]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class IfPreprocessorStateLexer : StateLexer
    {
        /// <summary>
        /// Id for #if token.
        /// </summary>
        public const Int32 IfKeywordId = 0;
        /// <summary>
        /// Id for #elif token.
        /// </summary>
        public const Int32 ElifKeywordId = 1;
        /// <summary>
        /// Id for defined token.
        /// </summary>
        public const Int32 DefinedKeywordId = 2;
        /// <summary>
        /// Lookups are exact and case-sensitive against the text ReadAWord returns, which stops at
        /// whitespace, braces, operators or a quote; in "#elif X" the word is "elif".
        /// </summary>
        private static readonly Dictionary<string, int> _keywords = new Dictionary<string, int>()
        {
            { "if", IfKeywordId },
            { "elif", ElifKeywordId },
            { "defined", DefinedKeywordId },
        };

        /// <summary>
        /// Built lazily on first access and then reused by this instance.
        /// </summary>
        private Type[] _parentTypes;
        /// <inheritdoc/>
        public override string LexicalStateName
        {
            get
            {
                return "#if state lexer";
            }
        }
        /// <inheritdoc/>
        public override IEnumerable<Type> ParentLexerTypes
        {
            // Both parent types are listed, so this lexer can be entered from the preprocessor
            // lexer or from the default lexer.
            get { return _parentTypes ?? (_parentTypes = new Type[] { typeof(PreprocessorStateLexer), typeof(DefaultStateLexer) }); }
        }
        /// <inheritdoc/>
        public override bool CanBeginState(ITextCodeBufferReader reader, StateLexer currentLexer)
        {
            var initialReaderOffset = reader.Offset;
            var word = reader.ReadAWord();
            var result = _keywords.ContainsKey(word);
            // With `defined`, the test is whether this lexer appears in the current lexer's
            // previous parents, so a `defined` outside such a nesting is rejected here.
            if(result && word == "defined")
            {
                result = currentLexer.HasPreviousParent(this.GetType());
            }
            else if(result)
            {
                // An ordinary `if` statement is read while the default lexer is current, so it is
                // not taken as a directive here.
                result = currentLexer is PreprocessorStateLexer;
            }
            // The offset is restored because GetNextTokenCore must read the same word again from
            // this position.
            reader.Offset = initialReaderOffset;
            return result;
        }
        /// <inheritdoc/>
        public override TextHighlightingStyle StyleToken(int tokenId)
        {
            if (_keywords.ContainsValue(tokenId))
            {
                return PreprocessorStateLexer.PreprocessorStyle;
            }
            // Any id other than 0, 1 or 2 throws.
            throw new ArgumentOutOfRangeException(nameof(tokenId), CNodeStrings.UnexpectedLexicalTokenId);
        }
        /// <inheritdoc/>
        protected override LexingResult GetNextTokenCore(ITextCodeBufferReader reader, StateLexer lastLexer)
        {
            var word = reader.ReadAWord();
            // "defined" returns to the expression it stands in. After "if" or "elif" this lexer stays current.
            var nextAction = word == "defined" ? NextStateAction.PopToParent : NextStateAction.Continue;
            // The indexer throws KeyNotFoundException for a word that is not a key, so this relies
            // on CanBeginState having accepted the same position.
            return new LexingResult(_keywords[word], this, reader, nextAction);
        }
    }
}
