using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI
{
    // Written new: the DFIR builder pairs a node's terminals with its graph node's terminals by position, top to bottom.
    internal static class TerminalVisualOrderExtensions
    {
        /// <summary>Gets the node's terminals from top to bottom (left to right where two stand at one height).</summary>
        /// <param name="node">The node.</param>
        /// <returns>The terminals in vertical visual order.</returns>
        public static IEnumerable<Terminal> TerminalsInVerticalVisualOrder(this Connectable node)
        {
            return node.Terminals.OrderBy(terminal => terminal.Hotspot.Y).ThenBy(terminal => terminal.Hotspot.X).ToList();
        }
    }
}
