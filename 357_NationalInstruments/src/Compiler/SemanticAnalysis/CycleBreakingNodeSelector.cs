using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Class representing a node selector that breaks cycles in the correct location
    /// </summary>
    public class CycleBreakingNodeSelector : INodeSelector
    {
        /// <summary>
        /// Constructor of CycleNodeSelector.
        /// </summary>
        public CycleBreakingNodeSelector(DfirRoot graphRoot)
        {
            // The token is looked up by name, so it is shared with whatever cycle marking used the
            // same name on this graph root.
            Verifier.VerifyArgumentIsNotNull(graphRoot, "graphRoot");
            CycleBackEdgeToken = graphRoot.GetOrCreateNamedSparseAttributeToken<bool>(CycleMarkingVisitor.CycleBackEdgeTokenName);
        }

        /// <summary>
        /// Attribute token which is set for each cycle break cut edge
        /// </summary>
        private SparseAttributeToken<bool> CycleBackEdgeToken
        {
            get;
            set;
        }

        /// <summary>
        /// Gets whether a wire is at a cycle break point.
        /// </summary>
        private bool IsBackEdge(Wire wire)
        {
            // The storage check comes first, so wires that were never marked read as false.
            return (CycleBackEdgeToken.HasAttributeStorage(wire) && CycleBackEdgeToken.GetAttribute(wire));
        }

        /// <summary>
        /// Implements the INodeSelector interface. It assumes that the input list is in linear program order.
        /// It selects the first back edge if there is one, otherwise it defaults to the normal behavior of
        /// selecting the lowest order node.
        /// Returns the index of the selected node.
        /// </summary>
        public int Select(IReadOnlyList<Node> nodeList)
        {
            // First sweep over to see if there is a back edge in the cycle we can break
            for (int currentNodeIndex = 0; currentNodeIndex < nodeList.Count; currentNodeIndex++)
            {
                // Only wires can be back edges, so other kinds of node are skipped during this
                // sweep.
                Wire wire = nodeList[currentNodeIndex] as Wire;

                if (wire != null && IsBackEdge(wire))
                {
                    // The first back edge in program order is chosen, even when the list holds
                    // several.
                    return currentNodeIndex;
                }
            }

            // If the above loop failed, we can safely break at the first node which is known to be the lowest ordered. If we don't, then
            // an infinite loop can happen.
            return 0;
        }
    }
}
