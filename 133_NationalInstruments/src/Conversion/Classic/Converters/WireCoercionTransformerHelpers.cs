using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Helpers that coercion transformers use to place their node and wire it up.
    /// </summary>
    public static class WireCoercionTransformerHelpers
    {
        /// <summary>
        /// Adds the node to the diagram and then builds a wire from the terminal
        /// at output and the terminals at the branchPoints/hotspotSinkEnds. It is assuemd that nodeToAdd is IN THE PROPER POSITION in the diagram.
        /// </summary>
        public static void AddAndWireCoercingNode(Node nodeToAdd, Diagram diagram, SMPoint position, WireableTerminal outputOfCoercingNode, IEnumerable<IWiringEnd> sinks)
        {
            // The node is placed one unit to the right of the given point. For example, a position
            // of (40, 12) puts the node's top-left corner at (41, 12).
            nodeToAdd.Left = position.X + 1;
            nodeToAdd.Top = position.Y;

            diagram.AddNode(nodeToAdd);

            // Only the node's output is wired to the sinks here; wiring the node's input is left
            // to the caller.
            WiringHelpers.WireBetween(outputOfCoercingNode, sinks);
        }
    }
}
