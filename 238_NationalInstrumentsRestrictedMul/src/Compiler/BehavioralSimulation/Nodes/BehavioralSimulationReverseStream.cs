using System.Linq;
using System.Collections.Generic;

using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Defines the <see cref="BehavioralSimulationReverseStream"/> class.
    /// </summary>
    public static class BehavioralSimulationReverseStream
    {
        /// <summary>
        /// Transforms the <see cref="ReverseStreamNode"/> instances in the set of nodes provided to be scheduled by the Replacement native runtime.
        /// </summary>
        /// <param name="dfirRoot">DFIR root of the DFIR graph transform.</param>
        /// <param name="allNodes">
        /// Set of nodes in the DFIR tree to transform. This may include nodes outside of the scope of this
        /// specific transform.
        /// </param>
        public static void TransformReverseStreamNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            foreach (ReverseStreamNode reverseStreamNode in allNodes.OfType<ReverseStreamNode>())
            {
                TransformReverseStreamNode(reverseStreamNode);
            }
        }

        /// <summary>
        /// A reversal becomes a Reverse 1D Array primitive. A fixed stream of length 1 or less
        /// needs no reversal, so its output is wired straight to the input's source.
        /// </summary>
        private static void TransformReverseStreamNode(ReverseStreamNode reverseStreamNode)
        {
            var parentDiagram = reverseStreamNode.ParentDiagram;
            var streamTerminal = reverseStreamNode.StreamTerminal;
            var reversedStreamTerminal = reverseStreamNode.ReversedStreamTerminal;

            if (reverseStreamNode.GetActorAttributes().IsParameterized || reverseStreamNode.StreamLength > 1)
            {
                var reverse1DArrayPrimitive = Reverse1DArrayPrimitive.Create(parentDiagram);
                BehavioralSimulationUtilities.ReplaceInputTerminal(streamTerminal, reverse1DArrayPrimitive.ArrayTerminal);
                BehavioralSimulationUtilities.ReplaceOutputTerminal(reversedStreamTerminal, reverse1DArrayPrimitive.ReversedArrayTerminal);
                if (reverseStreamNode.GetActorAttributes().IsParameterized)
                {
                    // The reversed output's token count follows the runtime stream length
                    // parameter instead of a fixed value.
                    reverse1DArrayPrimitive.ReversedArrayTerminal.GetTerminalAttributes().TokenCountTerminal =
                        BehavioralSimulationUtilities.GetInputTerminalElement(reverseStreamNode.StreamLengthParameterTerminal);
                }
            }
            else
            {
                BehavioralSimulationUtilities.ReplaceOutputTerminal(reversedStreamTerminal, streamTerminal.GetImmediateSourceTerminal());
            }

            // The node must go only after its terminals have been rewired, or downstream loses its
            // source.
            reverseStreamNode.RemoveFromGraphWithUnwire();
        }
    }
}
