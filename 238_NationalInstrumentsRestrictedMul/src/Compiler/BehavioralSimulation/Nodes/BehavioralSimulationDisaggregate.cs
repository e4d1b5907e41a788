using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    using NationalInstruments.DataTypes;

    /// <summary>
    /// Contains methods to handle CoreGen Disaggregate nodes in Behavioral/NI ADE Simulation.
    /// </summary>
    public static class BehavioralSimulationDisaggregate
    {
        /// <summary>
        /// Transforms Disaggregate Nodes.
        /// Disaggregate node will be completely removed from the diagram.
        /// </summary>
        /// <param name="dfirRoot">The root.</param>
        /// <param name="allNodes">All nodes.</param>
        public static void TransformDisaggregateNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            // Every disaggregate node is replaced and removed. No node is skipped.
            foreach (DisaggregateNode disaggregateNode in allNodes.OfType<DisaggregateNode>())
            {
                TransformDisaggregateNode(disaggregateNode);
            }
        }

        /// <summary>
        /// Transforms a single disaggregate node.
        /// </summary>
        /// <param name="disaggregateNode">Disaggregate node</param>
        private static void TransformDisaggregateNode(DisaggregateNode disaggregateNode)
        {
            Diagram diagram = disaggregateNode.ParentDiagram;
            Terminal inIpTerm = disaggregateNode.InTerm;
            Terminal outIpTerm = disaggregateNode.OutTerm;

            // Remember that these types and their relationships haven't been resolved. I.e. the OutIpDataType maybe a 32 bit
            // integer while the InIpDataType may be a boolean. Perform such checks only at the time of display or submission of
            // check marks.
            ValriTor inIpDataType = inIpTerm.DataType;
            ValriTor outIpDataType = outIpTerm.DataType;

            // If the node is parameterized, the "chunks" param is wired to a constant.
            // If not parameterized, the number of chunks is the number of whole chunks of "in" type i.e. one bit if input is a
            // Boolean, 32 bit if it's an Integer
            bool isParameterized = DspDiagramDfirUtilities.GetActorAttributes(disaggregateNode).IsParameterized;
            // True when the input, not the output, is a fixed-size one-dimensional Boolean array.
            bool isOutIpBooleanArray = inIpDataType.IsOneDimFixedSizeArray() && inIpDataType.GetElementTypeIfArray().IsBoolean();

            // Chunk size. It is the output array length for Boolean-array inputs, otherwise the
            // output's bit width. Example: a U8 output gives 8.
            int maxDisaggregateChunks = (int)(isOutIpBooleanArray ? outIpDataType.GetOneDimFixedSize() : (uint)outIpDataType.GetSizeOfTypeInBits());

            // Static Boolean-array and single-token cases need no loop and are handled directly.
            // Each returns after removing the node.
            if (!isParameterized && isOutIpBooleanArray)
            {
                // For Aggregate and Disaggregate, a boolean array will be interpreted as 1 chunk of a U<N> type
                // wherein the length of the array is N
                BehavioralSimulationAggregate.HandleAggregateDisaggregateStaticBoolArray(diagram, inIpTerm, outIpTerm);
                disaggregateNode.RemoveFromGraphWithUnwire();
                return;
            }

            if (!isParameterized && DspDiagramDfirUtilities.GetTerminalAttributes(outIpTerm).TokenCount.MaximumValue == 1)
            {
                // Disaggregating an integer/float by 1 is static, and we can simply do a bit extract i.e. a modulo to bring the
                // value to the expected range
                BehavioralSimulationAggregate.HandleNumericAggregateDisaggregateByOne(diagram, inIpTerm, outIpTerm);
                disaggregateNode.RemoveFromGraphWithUnwire();
                return;
            }

            // Number to boolean array conversion
            Terminal disaggregateTerminalProcessedInput;
            // Numeric input is turned into a Boolean array so chunks can be cut with an array
            // subset. Boolean-array input is taken straight from its source.
            if (!isOutIpBooleanArray)
            {
                disaggregateTerminalProcessedInput = BehavioralSimulationUtilities.GetInputTerminalElement(inIpTerm);
                NumberToBooleanArrayPrimitive toBooleanPrimitive = BehavioralSimulationUtilities.CreateNode<NumberToBooleanArrayPrimitive>(diagram, disaggregateNode, null, NumberToBooleanArrayPrimitive.Create);
                BehavioralSimulationUtilities.ConnectTerminals(disaggregateTerminalProcessedInput, toBooleanPrimitive.NumberTerminal);
                disaggregateTerminalProcessedInput = toBooleanPrimitive.BooleanArrayTerminal;
            }
            else
            {
                disaggregateTerminalProcessedInput = inIpTerm.GetImmediateSourceTerminal();
            }

            // The loop will run as many times as number of chunks present or configured.
            ForLoop loop = BehavioralSimulationUtilities.CreateNode<ForLoop>(diagram, disaggregateNode, null, ForLoop.Create);
            Diagram loopDiagram = loop.Diagram;

            // One-dimensional subset: one index/length pair.
            ArraySubsetNode arraySubsetNode = ArraySubsetNode.Create(loopDiagram, 1);

            MultiplyPrimitive indexingMultiplier = BehavioralSimulationUtilities.CreateNode<MultiplyPrimitive>(loopDiagram, disaggregateNode, null, MultiplyPrimitive.Create);
            if (isParameterized)
            {
                // First wire the parameter to set the number of iterations for the loop
                var iterationsControlTerm = BehavioralSimulationUtilities.GetInputTerminalElement(disaggregateNode.OutputChunksParameterTerm);
                BehavioralSimulationUtilities.ConnectTerminals(iterationsControlTerm, loop.LoopMax.Terminals[0]);

                // Chunk length is the input size divided by the wired chunk count, computed once
                // outside the loop. Example: a 32-bit input split into 4 chunks gives length 8.
                DividePrimitive divisionPrimitive = BehavioralSimulationUtilities.CreateNode<DividePrimitive>(diagram, disaggregateNode, null, DividePrimitive.Create);
                // the number of configured chunks decides the extraction of elements. Each element has bits equal to number of bits
                //  in sizeOfTypeInBits. The whole number division of this will tell us how many elements the datatype contains
                int sizeOfTypeInBits = (int)(isOutIpBooleanArray ? inIpDataType.GetOneDimFixedSize() : (uint)inIpDataType.GetSizeOfTypeInBits());
                Constant disaggregateElementsDivisor = BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, sizeOfTypeInBits, PFTypes.Int32);
                BehavioralSimulationUtilities.ConnectTerminals(disaggregateElementsDivisor.OutputTerminal, divisionPrimitive.XTerminal);

                BehavioralSimulationUtilities.ConnectTerminals(iterationsControlTerm, divisionPrimitive.YTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(divisionPrimitive.XOrYTerminal, indexingMultiplier.YTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(divisionPrimitive.XOrYTerminal, arraySubsetNode.GetLengthTerminal(0));

                // Set auto indexing after the start of the index math to be the number of chunks.
                // This extra set of input terminal is used to handle auto indexing in the case that
                // token count terminal is also manually set. Set this after the search for the
                // TokenCountTerminal so we don't create a cycle in the graph and get into a non-terminating
                // condition in GetImmediateSourceTerminal.
                DspDiagramDfirUtilities.GetTerminalAttributes(outIpTerm).TokenCountTerminal = iterationsControlTerm;
            }
            else
            {
                // Without the parameter, the loop runs once per token fired. Each chunk is
                // maxDisaggregateChunks bits long. Example: U8 output with 3 tokens extracts bits
                // 0-7, 8-15 and 16-23.
                uint tokensPerFiring = BehavioralSimulationUtilities.GetTokensPerFiring(outIpTerm);

                BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, tokensPerFiring, PFTypes.UInt32, loop.LoopMax.Terminals[0]);
                Constant elementBitSize = Constant.Create(loopDiagram, maxDisaggregateChunks, PFTypes.Int32);
                BehavioralSimulationUtilities.ConnectTerminals(elementBitSize.OutputTerminal, indexingMultiplier.YTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(elementBitSize.OutputTerminal, arraySubsetNode.GetLengthTerminal(0));
            }

            // Inner tunnel iteration is needed for 2 different purposes
            // A. In the case that iteration needs to happen, the loop's 'i' will be needed to create the indexing
            //  elements of the array extract. each disaggregated element will start at (i * chunkSize) offset and
            //  extract chunkSize number of elements
            // B. Independent of whether iteration is happening or not, the 'i' or iteration count per extract is needed
            //  to extract only elements that have been passed in as numBits inputs.

            BehavioralSimulationUtilities.ConnectTerminals(loop.LoopIndex.Terminals[0], indexingMultiplier.XTerminal);
            // Each iteration i extracts chunk length elements starting at i times the chunk
            // length.
            BehavioralSimulationUtilities.ConnectTerminals(disaggregateTerminalProcessedInput, arraySubsetNode.ArrayInTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(indexingMultiplier.XTimesYTerminal, arraySubsetNode.GetIndexTerminal(0));
            Terminal toOutputTunnel;
            if (!isOutIpBooleanArray)
            {
                BooleanArrayToNumberPrimitive convertToNumber = BehavioralSimulationUtilities.CreateNode<BooleanArrayToNumberPrimitive>(loopDiagram, disaggregateNode, null, BooleanArrayToNumberPrimitive.Create);

                // Rebuilds the chunk's bits as the output type.
                convertToNumber.NumberTerminal.OverrideUnsafe(outIpDataType);
                BehavioralSimulationUtilities.ConnectTerminals(arraySubsetNode.ArrayOutTerminal, convertToNumber.BooleanArrayTerminal);
                toOutputTunnel = convertToNumber.NumberTerminal;
            }
            else
            {
                // Copies the subset into the start of an all-false array of maxDisaggregateChunks
                // elements, so the output keeps its fixed size. A shorter subset leaves the
                // trailing elements false.
                ReplaceArraySubsetNode paddingSetNode = BehavioralSimulationUtilities.CreateNode<ReplaceArraySubsetNode>(loopDiagram, disaggregateNode, null, (diag) => ReplaceArraySubsetNode.Create(diag, 1, 1));

                Constant burnerRhsConstant = Constant.CreateConstantWithDefaultValue(loopDiagram, PFTypes.Boolean.MakeFixedSizeArray(maxDisaggregateChunks));
                BehavioralSimulationUtilities.ConnectTerminals(burnerRhsConstant.OutputTerminal, paddingSetNode.ArrayInTerminal);

                BehavioralSimulationUtilities.CreateAndConnectConstant(loopDiagram, 0, PFTypes.Int32, paddingSetNode.GetIndexTerminal(0, 0));
                BehavioralSimulationUtilities.ConnectTerminals(arraySubsetNode.ArrayOutTerminal, paddingSetNode.GetElementInTerminal(0));
                toOutputTunnel = paddingSetNode.ArrayOutTerminal;
            }

            // Use a tunnel to expose everything onto the root diagram
            Tunnel loopOutputTunnel = loop.CreateTunnel(Direction.Output, isOutIpBooleanArray ? TunnelMode.Concatenating : TunnelMode.AutoIndexing, isOutIpBooleanArray ? outIpDataType : outIpDataType.MakeArray(), outIpDataType);
            BehavioralSimulationUtilities.ConnectTerminals(toOutputTunnel, loopOutputTunnel.GetInnerTerminal(0));
            // The output connections move to the tunnel before the node is removed. Removing the
            // node first would drop them.
            BehavioralSimulationUtilities.ReplaceOutputTerminal(outIpTerm, loopOutputTunnel.GetOuterTerminal(0));

            // Remove the disaggregate node from the diagram
            disaggregateNode.RemoveFromGraphWithUnwire();
        }
    }
}
