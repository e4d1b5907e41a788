using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Performs prepass transformation for stream constant nodes
    /// </summary>
    /// <remarks>
    /// Simulating Stream Constant
    /// ==================
    ///
    /// It simulates stream constant by transforming it to constant node with same parsed values
    /// </remarks>
    public static class BehavioralSimulationStreamConstant
    {
        /// <summary>
        /// Transform Stream Constant
        /// </summary>
        /// <param name="dfirRoot">Dfir root</param>
        /// <param name="allNodes">Node list</param>
        public static void TransformStreamConstants(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            // ToList takes a snapshot of the matching nodes before the loop body removes them from
            // the graph.
            foreach (var streamConstant in allNodes.OfType<StreamConstantNode>().ToList())
            {
                TransformStreamConstant(streamConstant);
            }
        }
        private static void TransformStreamConstant(StreamConstantNode streamConstant)
        {
            var values = streamConstant.ParsedDataValues.GetFlattenedCompatibleData();
            // The constant is always typed as an array of the element type, even for a scalar
            // value terminal, and holds the flattened parsed values.
            var constant = Constant.Create(streamConstant.ParentDiagram, values, streamConstant.ValueTerminal.DataType.GetElementTypeIfArrayUsingEphemeral().MakeArray());
            // Consumers are rewired to the new constant before the stream constant is removed.
            BehavioralSimulationUtilities.ReplaceOutputTerminal(streamConstant.ValueTerminal, constant.OutputTerminal);
            // Remove stream constant node
            streamConstant.RemoveFromGraphWithUnwire();
        }
    }
}
