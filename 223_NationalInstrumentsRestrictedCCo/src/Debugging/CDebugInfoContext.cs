using NationalInstruments.TextCode.Editor.Text.CodeAssist;
using NationalInstruments.TextCode.Text;
using NationalInstruments.Core;
using NationalInstruments.Restricted.CCode.Text.Parsing;
using NationalInstruments.TextCode.CLanguageParsing;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Provides the <see cref="DebugInfoContext"/> specific to C.
    /// </summary>
    public class DebugInfoContextProvider : IDebugInfoContextProvider
    {
        /// <summary>
        /// Identifies the code element, position and associated tokens that are either
        /// being requested or selected by an editor.
        /// </summary>
        /// <param name="debugger">The current <see cref="TextCodeDebugger"/> configured for the current language.</param>
        /// <param name="requestedOffset">The offset at which the context gathering is scoped.</param>
        /// <param name="selectedRange">The range of selected text of interest to the context requestor. Empty if no text is selected.</param>
        /// <param name="reader">Sequence of tokens consumed by the parser.</param>
        /// <returns>The current debug information context.</returns>
        public DebugInfoContext GetDebugInfoContext(TextCodeDebugger debugger, int requestedOffset, DocumentRange selectedRange, ITextCodeTokenReader reader)
        {
            // A new context is built on every request, so no state carries over between requests.
            return new CDebugInfoContext(debugger, requestedOffset, selectedRange, reader);
        }
    }


    /// <summary>
    /// Provides the context for gathering debugging information. Manages tokens (symbols) of interest, the source,
    /// and the requested position at which the context is being delivered. This case will need to use the current position.
    /// </summary>
    internal class CDebugInfoContext : DebugInfoContext
    {
        /// <summary>Constructor.</summary>
        internal CDebugInfoContext(TextCodeDebugger debugger, int requestedOffset, DocumentRange selectedRange, ITextCodeTokenReader reader)
              : base(debugger, requestedOffset, selectedRange, reader)
        {
        }

        /// <inheritdoc/>
        protected override TextOffsetRange GetContentRangeFromRequestedOffset()
        {
            // The whole expression range around the offset is used, rather than a single token, so
            // the debugger evaluates complete C expressions.
            return this.Reader.GetExpressionRangeFromOffset(this.RequestedOffset);
        }
    }
}
