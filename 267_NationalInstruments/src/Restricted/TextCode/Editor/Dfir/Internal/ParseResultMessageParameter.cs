/*
 * Bundles a parse result with its parser and two text snapshots so they travel together as one
 * message parameter.
 */
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.Dfir.Internal
{
    internal class ParseResultMessageParameter
    {
        internal ParseResultMessageParameter(IParseResult result, TextCodeParser parser, QuaneniaSoftware.Text.ITextSnapshot parseSnapshot, QuaneniaSoftware.Text.ITextSnapshot queuedSnapshot)
        {
            _result = result;
            _parser = parser;
            _parsedSnapshot = parseSnapshot;
            _queuedSnapshot = queuedSnapshot;
        }

        internal IParseResult ParseResult => _result;
        /// <summary>
        /// Snapshot exposes the queued snapshot, while the header and footer text come from the
        /// parsed snapshot, so the two can be read from different snapshot objects.
        /// </summary>
        internal QuaneniaSoftware.Text.ITextSnapshot Snapshot => _queuedSnapshot;
        internal TextCodeParser Parser => _parser;
        internal string HeaderText => _parsedSnapshot.HeaderText;
        internal string FooterText => _parsedSnapshot.FooterText;

        private readonly IParseResult _result;
        private readonly TextCodeParser _parser;
        private readonly QuaneniaSoftware.Text.ITextSnapshot _parsedSnapshot;
        private readonly QuaneniaSoftware.Text.ITextSnapshot _queuedSnapshot;
    }
}
