using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// This class defines helper methods for transforming DistributeStreamNode to regular nodes
    /// </summary>
    public static class BehavioralSimulationDistributeStream
    {
        /// <summary>
        /// Extension method that takes DfirRoot as input and transforms the DistributeStreamNode to regular nodes in the DfirRoot
        /// </summary>
        /// <param name="dfirRoot">Refers to the DfirRoot to be transformed</param>
        /// <param name="allNodes">Contains all the nodes in the Dfir</param>
        public static void TransformDistributeStreamNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            // find all the DistributeStreamNodes that need to be processed, and process each one
            foreach (var distributeStreamNode in allNodes.OfType<DistributeStreamNode>())
            {
                TransformDistributeStreamNode(distributeStreamNode);
            }
        }
        
        /// <summary>
        /// Splits the input array into consecutive slices, one per output, in output order. Every
        /// ArrayIndex or ArraySubset reads the same input array, starting where the previous slice
        /// ended.
        /// </summary>
        private static void TransformDistributeStreamNode(DistributeStreamNode distributeStreamNode)
        {
            Diagram diagram = distributeStreamNode.ParentDiagram;

            // connect input to ArrayIndex and ArraySubset nodes' arrays inputs
            Terminal inputArray = distributeStreamNode.InTerm.GetImmediateSourceTerminal();

            // each ArraySubset will consume multiple values from the previous ArraySubset, so keep track
            // of the offset into the input array
            Terminal firstElementIndex = null, previousTokenLength = null;

            // keep track of which output terminal is being processed
            int elementCount = 0;
            foreach (Terminal outputStream in distributeStreamNode.OutputTerminals)
            {
                Terminal tokenLength;
                // The length input for output N sits at input position N + 1, so the inputs and
                // outputs must stay in step.
                Terminal inputTerminal = distributeStreamNode.InputTerminals.ElementAt(elementCount + 1);
                if (inputTerminal.IsConnected)
                {
                    tokenLength = inputTerminal.GetInputTerminalElement();

                    TerminalAttributes terminalAttributes =
                        distributeStreamNode.OutputTerminals.ElementAt(elementCount).GetTerminalAttributes();
                    if (terminalAttributes.TokenCount.IsParameterized)
                    {
                        // A parameterized token count takes its value from the wired length.
                        terminalAttributes.TokenCountTerminal = tokenLength;
                    }
                }
                else
                {
                    // When no length is wired, the configured stream count for this output is used
                    // as a UInt32 constant.
                    tokenLength = Constant.Create(diagram,
                            distributeStreamNode.GetStreamCount((uint)elementCount), PFTypes.UInt32)
                        .OutputTerminal;
                }

                // if the data type in the array has more than one element of that type, it implies we need to multiply
                // the token length by that factor.
                uint elementsPerToken = distributeStreamNode.InTerm.GetElementsPerToken();
                // Lengths are counted in tokens, but the array holds elements. For example, 4
                // tokens of 2 elements each span 8 array elements. The scaled value also feeds the
                // next offset.
                if (elementsPerToken > 1)
                {
                    MultiplyPrimitive multiplyByElementsPerToken =
                        diagram.CreateNode<MultiplyPrimitive>(distributeStreamNode, null, MultiplyPrimitive.Create);
                    tokenLength.ConnectTerminals(multiplyByElementsPerToken.XTerminal);
                    diagram.CreateAndConnectConstant(elementsPerToken, PFTypes.UInt32, multiplyByElementsPerToken.YTerminal);
                    tokenLength = multiplyByElementsPerToken.XTimesYTerminal;
                }

                // Offsets are a running sum of the previous scaled lengths. Lengths 3, 5 and 2
                // give offsets 0, 3 and 8.
                if (firstElementIndex == null)
                {
                    // we've either just started and need a 0 constant, or we're currently on the nth numbered
                    // element, and will keep track of the cumulative sum
                    firstElementIndex = Constant.Create(diagram, 0u, PFTypes.UInt32).OutputTerminal;
                }
                // N > 1; that is, this isn't the first element we've accessed
                else
                { 
                    AddPrimitive addPreviousWithCurrent =
                        diagram.CreateNode<AddPrimitive>(distributeStreamNode, null, AddPrimitive.Create);
                    firstElementIndex.ConnectTerminals(addPreviousWithCurrent.XTerminal);
                    previousTokenLength.ConnectTerminals(addPreviousWithCurrent.YTerminal);
                    firstElementIndex = addPreviousWithCurrent.XPlusYTerminal;
                }

                // Set for next iteration of the loop.
                previousTokenLength = tokenLength;

                // if there is only one output token, we can use an ArrayIndex, otherwise, use an ArraySubset to produce that number of 
                // output tokens
                TerminalAttributes outputTerminalAttribute = outputStream.GetTerminalAttributes();
                // The choice between a scalar element and a subarray rests on the maximum token
                // count, not on the wired length. ArrayIndex does not take tokenLength, but
                // tokenLength still advances the next offset.
                int maximumValuesOut = (int) outputTerminalAttribute.TokenCount.MaximumValue * (int) elementsPerToken;
                if (maximumValuesOut == 1)
                {
                    var arrayIndex = ArrayIndexNode.Create(diagram, 1, 1);

                    // Hook up the input array to the index
                    inputArray.ConnectTerminals(arrayIndex.ArrayInTerminal);

                    // Hook up the index to the Array Index index
                    firstElementIndex.ConnectTerminals(arrayIndex.GetIndexTerminal(0, 0));

                    // Now change the node's output to reference the Array Index
                    outputStream.ReplaceOutputTerminal(arrayIndex.GetElementOutTerminal(0));
                }
                else
                {
                    var arraySubset = ArraySubsetNode.Create(diagram, 1);

                    // Hook up the input array to the array subset
                    inputArray.ConnectTerminals(arraySubset.ArrayInTerminal);

                    // Hook up the index to the ArraySubset index
                    firstElementIndex.ConnectTerminals(arraySubset.GetIndexTerminal(0));

                    // Hook up the length to the ArraySubset length
                    tokenLength.ConnectTerminals(arraySubset.GetLengthTerminal(0));

                    // Now change the node's output to reference the Array Subset
                    outputStream.ReplaceOutputTerminal(arraySubset.ArrayOutTerminal);
                }

                // This counter pairs each output with its length input and its stream count.
                elementCount++;
            }

            // After everything has been replaced, take the node out of the graph
            distributeStreamNode.RemoveFromGraphWithUnwire();
        }
    }
}
