using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Contains helper methods related to wiring.
    /// </summary>
    public static class MocCommonWiringHelper
    {
        /// <summary>
        /// Checks messages on the terminal to determine if it's allowed to
        /// allow a wire to be connected to it and maintain the messages.
        /// </summary>
        /// <param name="terminal">The terminal to check</param>
        /// <returns>True if the terminal has errors/warnings that will be removed if a wire is connected, false otherwise.</returns>
        public static bool CheckTerminalForWireBreakingMessages(Terminal terminal)
        {
            // Only messages with no originating source are considered; messages that came from
            // elsewhere are left to their source and never make this return true.
            foreach (var message in terminal.GetMessages())
            {
                if ((message.Severity == MessageSeverity.Error || message.Severity == MessageSeverity.Warning) && message.OriginatingSource == null)
                {
                    // On a connected terminal only wire-breaking and cycle messages count; any
                    // other error or warning is skipped and the scan continues.
                    if (terminal.Connected)
                    {
                        if (message.Category == BuiltInMessageCategory.WireBreaking || message.Category == SemanticAnalysisMessageCategories.Cycle)
                        {
                            return true;
                        }
                        continue;
                    }
                    // On an unconnected terminal any source-less error or warning is enough to
                    // return true.
                    return true;
                }
            }
            // Also the result for a terminal with no messages at all.
            return false;
        }

        /// <summary>
        /// Returns all the terminals on the end of the wire that have
        /// messages that will be removed when this wire is connected.
        /// </summary>
        /// <param name="wire">The wire we're connecting</param>
        /// <returns>Any connected terminal on the wire with wire breaking messages</returns>
        public static IEnumerable<Terminal> ConnectedTerminalsWithMessages(Wire wire)
        {
            // The check runs on the terminal at the far end of each connection, but the wire's own
            // terminal is what gets yielded. Evaluation is lazy, so messages are read only as the
            // caller enumerates.
            foreach (var terminal in wire.Terminals.Where(terminal => terminal.Connected))
            {
                if (CheckTerminalForWireBreakingMessages(terminal.ConnectedTerminal))
                {
                    yield return terminal;
                }
            }
        }
    }
}
