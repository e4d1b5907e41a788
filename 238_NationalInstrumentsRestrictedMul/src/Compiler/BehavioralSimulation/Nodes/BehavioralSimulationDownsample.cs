/*
 * Rewrites every DownsampleNode in the given node collection into plain array operations that keep
 * one token per firing, then removes the node. Array-typed input becomes an array subset one token
 * long, starting at Phase tokens in; input whose token count can be at most one is wired straight
 * from its source to the output; any other input becomes an index at Phase. In each case the new
 * node takes over the downsample node's input and output wiring before the old node is unwired and
 * dropped.
 */
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    public static class BehavioralSimulationDownsample
    {
        public static void TransformDownsampleNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            foreach (var downsampleNode in allNodes.OfType<DownsampleNode>())
            {
                TransformDownsampleNode(downsampleNode);
            }
        }

        private static void TransformDownsampleNode(DownsampleNode downsampleNode)
        {
            var dfirDiagram = downsampleNode.ParentDiagram;
            var inTerminal = downsampleNode.InTerm;
            // Elements per token sets the subset length and scales Phase from a token index into
            // an element offset.
            var inputElementsPerToken = inTerminal.GetElementsPerToken();
            if (inTerminal.DataType.IsArray())
            {
                var arraySubsetNode = ArraySubsetNode.Create(dfirDiagram, 1);
                BehavioralSimulationUtilities.SetSourceModelId(arraySubsetNode, downsampleNode);
                BehavioralSimulationUtilities.CreateAndConnectConstant(dfirDiagram, (int)inputElementsPerToken,
                    PFTypes.Int32, arraySubsetNode.GetLengthTerminal(0));
                // The start is Phase times elements per token: with 4 elements per token and Phase
                // 2, the subset starts at element 8 and takes elements 8 to 11, the third token.
                BehavioralSimulationUtilities.CreateAndConnectConstant(dfirDiagram, (int)(downsampleNode.Phase * inputElementsPerToken),
                    PFTypes.Int32, arraySubsetNode.GetIndexTerminal(0));

                BehavioralSimulationUtilities.ReplaceInputTerminal(downsampleNode.InTerm, arraySubsetNode.ArrayInTerminal);
                BehavioralSimulationUtilities.ReplaceOutputTerminal(downsampleNode.OutTerm, arraySubsetNode.ArrayOutTerminal);
            }
            else if (inTerminal.GetTerminalAttributes().TokenCount.MaximumValue == 1)
            {
                //Can occur when the token count is (1 + rank * n) without pad dim.
                BehavioralSimulationUtilities.ReplaceOutputTerminal(downsampleNode.OutTerm, inTerminal.GetImmediateSourceTerminal());
            }
            else
            {
                // Here the input is indexed as a one-dimensional array of tokens, and the single
                // element at index Phase becomes the output.
                var arrayIndexNode = ArrayIndexNode.Create(dfirDiagram, 1, 1);
                BehavioralSimulationUtilities.SetSourceModelId(arrayIndexNode, downsampleNode);
                BehavioralSimulationUtilities.CreateAndConnectConstant(dfirDiagram,
                    (int) downsampleNode.Phase, PFTypes.Int32,
                    arrayIndexNode.GetIndexTerminal(0, 0));
                BehavioralSimulationUtilities.ReplaceInputTerminal(inTerminal, arrayIndexNode.ArrayInTerminal);
                BehavioralSimulationUtilities.ReplaceOutputTerminal(downsampleNode.OutTerm,
                    arrayIndexNode.GetElementOutTerminal(0));
            }

			// This runs in all three branches, and only after the replacement wiring has been set
			// up.
			downsampleNode.RemoveFromGraphWithUnwire();
        }
    }
}
