using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Converts all stream-to-array nodes to DFIR array nodes.
    /// </summary>
    public static class BehavioralSimulationStreamToArray
    {
        /// <summary>
        /// Converts all stream-to-array nodes to DFIR array nodes.
        /// </summary>
        /// <param name="dfirRoot">The diagram to transform.</param>
        /// <param name="allNodes">List of all nodes in the diagram.</param>
        public static void TransformStreamToArrayNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            foreach (var streamToArrayNode in allNodes.OfType<StreamToArrayNode>())
            {
                TransformStreamToArrayNode(streamToArrayNode);
            }
        }

        private static void TransformStreamToArrayNode(StreamToArrayNode streamToArrayNode)
        {
            var diagram = streamToArrayNode.ParentDiagram;
            // The source is captured before the node is unwired, so it stays valid after removal.
            var streamTerminal = streamToArrayNode.StreamInTerminal.GetImmediateSourceTerminal();

            // If the length is one, we just need to place a single element into an array
            if (streamToArrayNode.ArrayLength == 1)
            {
                // Length 1 means the stream carries one scalar element, so it is wrapped in a
                // one-element array. For example, value x becomes [x].
                var initArrayNode = InitializeArrayNode.Create(diagram, 1);
                streamTerminal.ConnectTerminals(initArrayNode.ValueInTerminal);
                diagram.CreateAndConnectConstant(1, PFTypes.Int32, initArrayNode.GetDimensionSizeTerminal(0));

                // The output below is rewired to the new array instead of the raw stream.
                streamTerminal = initArrayNode.ArrayOutTerminal;
            }

            // All other cases should just yield the stream terminal
            streamToArrayNode.ArrayOutTerminal.ReplaceOutputTerminal(streamTerminal);

            // The node is removed after its output has been moved onto the stream source or the
            // new array.
            streamToArrayNode.RemoveFromGraphWithUnwire();
        }
    }
}
