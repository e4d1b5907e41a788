/*
 * Holds the result of a plain-text parse: the set of distinct token texts collected by the parser,
 * with no parse context, no errors and no semantic ranges.
 */
namespace NationalInstruments.Restricted.TextCode.Text
{
    internal class PlaintextParseResult : NationalInstruments.TextCode.Text.IParseResult
    {
        readonly System.Collections.Generic.SortedSet<string> _symbols;

        /// <summary>
        /// The set is stored as given and Symbols returns that same instance, so later changes the
        /// caller makes to it show through.
        /// </summary>
        public PlaintextParseResult(System.Collections.Generic.SortedSet<string> symbols)
        {
            _symbols = symbols;
        }

        public System.Collections.Generic.SortedSet<string> Symbols
        {
            get { return _symbols; }
        }

        public NationalInstruments.TextCode.Text.TextCodeParseContext ParseContext
        {
            get { return null; }
        }

        public System.Collections.Generic.IEnumerable<NationalInstruments.TextCode.Text.IParserError> ParseErrors
        {
            get { return System.Linq.Enumerable.Empty<NationalInstruments.TextCode.Text.IParserError>(); }
        }

        /// <summary>
        /// A new empty collection is made on each read.
        /// </summary>
        public NationalInstruments.TextCode.Text.TextCodeSemanticRangeCollection SemanticRanges
        {
            get { return new NationalInstruments.TextCode.Text.TextCodeSemanticRangeCollection(); }
        }
    }
}
