/*
 * Parses plain text by reading every token from the request's token reader and collecting the
 * token texts into a sorted set, which becomes a PlaintextParseResult. The work is done
 * synchronously and wrapped in a completed task.
 */
namespace NationalInstruments.Restricted.TextCode.Text
{
    internal class PlaintextParser : NationalInstruments.TextCode.Text.TextCodeParser
    {
        /// <summary>
        /// When false, no tokens are read and the returned task holds a null result.
        /// </summary>
        internal bool ShouldParse { get; set; }

        public override string LanguageIdentifier
        {
            get
            {
                return "NationalInstruments.PlainText";
            }
        }

        public bool IsThreadSafe
        {
            get { return true; }
        }

        public override System.Threading.Tasks.Task<NationalInstruments.TextCode.Text.IParseResult> ParseTextCodeAsync(
            NationalInstruments.TextCode.Text.ITextCodeParseRequest parseRequest,
            NationalInstruments.TextCode.Text.TextCodeParseContext parseContext)
        {
            PlaintextParseResult result = null;
            if (ShouldParse)
            {
                var reader = parseRequest.TokenReader;
                // Rewinding to offset 0 makes the whole text get collected wherever the reader was
                // left; a null token or id -1 ends the loop, whitespace token texts are collected
                // like words, and duplicates collapse in the set.
                reader.Offset = 0;
                var set = new System.Collections.Generic.SortedSet<string>();
                var token = reader.ReadToken();
                while (token != null && token.Id != -1)
                {
                    set.Add(token.TokenText);
                    token = reader.ReadToken();
                }
                result = new PlaintextParseResult(set);
            }
            return System.Threading.Tasks.Task.FromResult<NationalInstruments.TextCode.Text.IParseResult>(result);
        }
    }
}
