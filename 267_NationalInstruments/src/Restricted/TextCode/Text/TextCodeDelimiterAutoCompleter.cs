/*
 * Bridges the Quanenia delimiter auto-completer to a language-specific service that decides
 * whether a token may start a delimiter pair. The end-delimiter check records the snapshot it is
 * given. Each start-delimiter check then wraps the Quanenia token as a TextCodeToken built against
 * that recorded snapshot, so the service only sees TextCode types. Because the snapshot lives in a
 * field, the service sees whichever snapshot the most recent end-delimiter check recorded.
 */
using Quanenia = QuaneniaSoftware.Text;
using QuaneniaLexing = QuaneniaSoftware.Text.Lexing;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Text
{
    internal class TextCodeDelimiterAutoCompleter : QuaneniaSoftware.Text.Analysis.Implementation.DelimiterAutoCompleter
    {

        private readonly ITextCodeDelimiterAutoCompleter _textCodeDelimiterAutoCompleterService;
        /// <summary>
        /// This stays null until IsValidForEndDelimiterAutoComplete runs, so any token built before
        /// then carries a null snapshot.
        /// </summary>
        private Quanenia.ITextSnapshot _textSnapshot;

        internal TextCodeDelimiterAutoCompleter(ITextCodeDelimiterAutoCompleter textCodeDelimiterAutoCompleterService)
        {
            _textCodeDelimiterAutoCompleterService = textCodeDelimiterAutoCompleterService;
        }

        protected override bool IsValidForEndDelimiterAutoComplete(Quanenia.TextSnapshotOffset snapshotOffset, char endDelimiter)
        {
            // The snapshot is stored before the base check runs, so the field is already current
            // while that check executes.
            _textSnapshot = snapshotOffset.Snapshot;
            return base.IsValidForEndDelimiterAutoComplete(snapshotOffset, endDelimiter);
        }

        protected override bool IsValidStartDelimiter(QuaneniaLexing.IToken token, char startDelimiter)
        {
            // Only the Quanenia lexical state id is carried over, with no further state data, so
            // the language service judges the delimiter from the token id, offsets and state id
            // alone.
            TextCodeLexicalState lexicalState = new TextCodeLexicalState(token.LexicalStateId, null);
            // Offsets, positions and the token id are copied as they are. Only the snapshot comes
            // from the field rather than from the token.
            TextCodeToken textCodeToken = new TextCodeToken(token.StartOffset, token.EndOffset, token.StartPosition, token.EndPosition, _textSnapshot, token.Id, lexicalState);
            return _textCodeDelimiterAutoCompleterService.IsValidStartDelimiter(textCodeToken);
        }

    }
}
