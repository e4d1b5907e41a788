/*
 * Builds the debug info context for a requested offset in plain text. All four inputs are passed
 * through unchanged, with no token inspection or adjustment of the offset.
 */
using NationalInstruments.TextCode.Editor.Text.CodeAssist;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Text
{
    class PlaintextDebugInfoContextProvider : IDebugInfoContextProvider
    {
        public DebugInfoContext GetDebugInfoContext(TextCodeDebugger debugger, int requestedOffset, DocumentRange selectedRange, ITextCodeTokenReader reader)
        {
            return new DebugInfoContext(debugger, requestedOffset, selectedRange, reader);
        }
    }
}
