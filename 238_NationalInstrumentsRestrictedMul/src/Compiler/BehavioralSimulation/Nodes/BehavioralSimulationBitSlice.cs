/*
 * Lowers every BitSliceNode into the number-to-boolean-array, subset and back-to-number chain
 * built by BehavioralSimulationBitwiseOps.CreateBitSlice, moves the slice's consumers onto that
 * chain's output, and removes the original node.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    public static class BehavioralSimulationBitSlice
    {
        public static void TransformBitSliceNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            // BitSlices get transformed into a boolean array subset converted back to a number
            foreach (BitSliceNode bitSliceNode in allNodes.OfType<BitSliceNode>())
            {
                TransformBitSliceNode(dfirRoot, bitSliceNode);
            }
        }

        private static void TransformBitSliceNode(DfirRoot dfirRoot, BitSliceNode bitSliceNode)
        {
            Terminal outTerminal = bitSliceNode.OutTerm;
            var dataType = outTerminal.DataType;
            int lsbOffset = (int)bitSliceNode.LeastSignificantBit;
            // The width counts both ends of the range: LeastSignificantBit 2 and
            // MostSignificantBit 5 give 1 + 5 - 2 = 4 bits, starting at bit 2.
            int outputNumBits = 1 + (int)bitSliceNode.MostSignificantBit - lsbOffset;
            Terminal inputTerminal = BehavioralSimulationUtilities.GetInputTerminalElement(bitSliceNode.InTerm);
            Terminal outputTerminal = BehavioralSimulationBitwiseOps.CreateBitSlice(dfirRoot, bitSliceNode, lsbOffset, outputNumBits,
                                              inputTerminal);

            // Ensure data type matches before replacing so element-wise static arrays remain
            outputTerminal.OverrideUnsafe(dataType);
            BehavioralSimulationUtilities.ReplaceOutputTerminal(outTerminal,outputTerminal);
            // Removal comes last, so the old output's consumers have already been moved to the new
            // terminal.
            bitSliceNode.RemoveFromGraphWithUnwire();
        }
    }
}
