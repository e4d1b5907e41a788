/*
 * Removes parameter-to-data nodes for behavioral simulation by bypassing each one. The output
 * terminal is handed to ReplaceOutputTerminal together with the terminal that directly feeds the
 * node's input, and then the node is unwired and deleted.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// ParameterToDataNode implementation for BehavioralSimulation of DSP Diagram
    /// </summary>
    public static class BehavioralSimulationParameterToData
    {
        /// <summary>
        /// Transforms all ParameterToDataNodes
        /// </summary>
        public static void TransformParameterToDataNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            // OfType skips every other node type, so a collection with no parameter-to-data nodes
            // leaves the graph unchanged.
            foreach (var parameterToData in allNodes.OfType<ParameterToDataNode>())
            {
                TransformParameterToDataNode(parameterToData);
            }
        }

        private static void TransformParameterToDataNode(ParameterToDataNode parameterToDataNode)
        {
            var inTerm = parameterToDataNode.InTerm;
            // The source is looked up before unwiring, because unwiring detaches the input from
            // it.
            BehavioralSimulationUtilities.ReplaceOutputTerminal(parameterToDataNode.OutTerm,
                WiringHelpers.GetImmediateSourceTerminal(inTerm));
            parameterToDataNode.RemoveFromGraphWithUnwire();
        }
    }
}
