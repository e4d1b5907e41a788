/*
 * Replaces each InterleaveStreamNode with a build-array node. The build-array inputs take over the
 * node's even-indexed input terminals, and its output takes over the node's output. For
 * parameterized actors, it also adds an Add compound node that sums each stream's token count and
 * sets that sum as the output's token-count terminal. Odd-indexed inputs are read only as the
 * count source for streams whose token count is parameterized.
 */
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    public static class BehavioralSimulationInterleaveStream
    {
        public static void TransformInterleaveNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            foreach (var interleaveStreamNode in allNodes.OfType<InterleaveStreamNode>())
            {
                TransformInterleaveNode(interleaveStreamNode);
            }
        }

        private static void TransformInterleaveNode(InterleaveStreamNode interleaveStreamNode)
        {
            var dfirDiagram = interleaveStreamNode.ParentDiagram;

            // Data streams sit at even indexes, so inputs 0 to 5 give streams from inputs 0, 2 and
            // 4.
            var streamTerminals = interleaveStreamNode.InputTerminals.Where((term, i) => i % 2 == 0).ToList();
            var buildArrayNode = BuildArrayNode.Create(dfirDiagram, streamTerminals.Count, true);

            // The ith build-array input takes over the wiring of the ith stream.
            buildArrayNode.InputTerminals.ForEach((terminal, i) =>
            {
                BehavioralSimulationUtilities.ReplaceInputTerminal(streamTerminals[i], terminal);
            });

            BehavioralSimulationUtilities.ReplaceOutputTerminal(interleaveStreamNode.OutTerm, buildArrayNode.ArrayOutTerminal);

            if (interleaveStreamNode.GetActorAttributes().IsParameterized)
            {
                var compoundNode = DSPDHelpers.CreateCompoundNode(dfirDiagram, streamTerminals.Count,
                    CompoundArithmeticNodeMode.Add);
                var compundNodeInputs = compoundNode.InputTerminals.ToList();
                // The output's token count becomes the sum of all stream counts.
                interleaveStreamNode.OutTerm.GetTerminalAttributes().TokenCountTerminal = compoundNode.OutputTerminals.ElementAt(0);
                for (int iStream = 0; iStream < streamTerminals.Count; iStream++)
                {
                    var repetitionTerm = compundNodeInputs.ElementAt(iStream);
                    var tokenCountTerm = streamTerminals.ElementAt(iStream).GetTerminalAttributes().TokenCount;
                    if (tokenCountTerm.IsParameterized)
                    {
                        // The count for stream iStream sits in the input right after its data, so
                        // stream 1's count comes from input 3.
                        var parameterizedConstIdx = iStream*2+1;
                        BehavioralSimulationUtilities.ConnectTerminals(
                            BehavioralSimulationUtilities.GetInputTerminalElement(
                                interleaveStreamNode.InputTerminals.ElementAt(parameterizedConstIdx)),
                            repetitionTerm);
                    }
                    else
                    {
                        // A fixed count becomes an Int32 constant on that stream's adder input.
                        BehavioralSimulationUtilities.CreateAndConnectConstant(dfirDiagram,(int)tokenCountTerm.SingleValue,
                            PFTypes.Int32, repetitionTerm);
                    }
                }
            }

            // Runs after every stream and the output have been moved to the build-array node.
            interleaveStreamNode.RemoveFromGraphWithUnwire();
        }
    }
}
