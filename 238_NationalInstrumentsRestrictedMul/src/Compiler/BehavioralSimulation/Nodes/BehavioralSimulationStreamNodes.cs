using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Converts all StreamSubsetNodes and IndexStreamNodes to execution compatible DFIR nodes
    /// and surrounds the nodes with status checks.
    /// </summary>
    public static class BehavioralSimulationStreamNodes
    {
        /// <summary>
        /// Converts all StreamSubsetNodes and IndexStreamNodes to execution compatible DFIR nodes
        /// and surrounds the nodes with status checks.
        /// </summary>
        /// <param name="dfirRoot">The diagram to transform.</param>
        /// <param name="allNodes">List of all nodes in the diagram.</param>
        public static void TransformStreamNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            // Transform all StreamSubsetNodes
            foreach (var streamSubsetNode in allNodes.OfType<StreamSubsetNode>())
            {
                // Constants for default counts are created on the node's own diagram so they can
                // be wired to the replacement primitives there.
                var parentDiagram = streamSubsetNode.ParentDiagram;

                // Get input terminals
                var startingIndexTerminalElement = streamSubsetNode.StartingIndexTerminal.GetInputTerminalElement();
                // The node's own terminals are passed rather than their sources, so that
                // TransformStreamNode can move the incoming and outgoing wires onto the new nodes.
                var inputStreamTerminal = streamSubsetNode.InputStreamTerminal;
                var resultTerminal = streamSubsetNode.StreamSubsetTerminal;

                // Get input terminal values
                var inputCountTerminalElement = streamSubsetNode.InputCountParameterTerminal.IsConnected
                                                ? streamSubsetNode.InputCountParameterTerminal.GetInputTerminalElement()
                                                : Constant.Create(parentDiagram, streamSubsetNode.InputCount, PFTypes.UInt32).OutputTerminal;
                Terminal outputCountTerminalElement;
                var outputSizeMax = streamSubsetNode.OutputCount;
                // A wired output count is only known at run time. The largest possible count,
                // taken from the result's token count attribute, decides between an array subset
                // and an array index.
                if (streamSubsetNode.OutputCountParameterTerminal.IsConnected)
                {
                    var resultTerminalAttributes = resultTerminal.GetTerminalAttributes();
                    outputCountTerminalElement = streamSubsetNode.OutputCountParameterTerminal.GetInputTerminalElement();
                    outputSizeMax = resultTerminalAttributes.TokenCount.MaximumValue;
                    // The downstream token count is pointed at the wired count source. This reads
                    // the parameter terminal's wiring, so it has to run before TransformStreamNode
                    // unwires and removes the node.
                    if (resultTerminalAttributes.TokenCount.IsParameterized)
                    {
                        resultTerminalAttributes.TokenCountTerminal = streamSubsetNode.OutputCountParameterTerminal.GetInputTerminalElement();
                    }
                }
                else
                {
                    outputCountTerminalElement = Constant.Create(parentDiagram, streamSubsetNode.OutputCount, PFTypes.UInt32).OutputTerminal;
                }

                // outputSizeMax is in tokens. TransformStreamNode scales it by elements per token.
                TransformStreamNode(dfirRoot, parentDiagram, streamSubsetNode, inputStreamTerminal,
                                    resultTerminal, startingIndexTerminalElement, inputCountTerminalElement,
                                    outputCountTerminalElement, outputSizeMax, "Stream Subset");
            }

            // Transform all IndexStreamNodes
            foreach (var indexStreamNode in allNodes.OfType<IndexStreamNode>())
            {
                var parentDiagram = indexStreamNode.ParentDiagram;

                // Get input terminals
                var indexTerminalElement = indexStreamNode.IndexTerminal.GetInputTerminalElement();
                var inputStreamTerminal = indexStreamNode.InputStreamTerminal;
                var resultTerminal = indexStreamNode.OutputElementTerminal;

                // Get input terminal values
                var inputSizeTerminalElement = indexStreamNode.InputSizeParameterTerminal.IsConnected
                                               ? indexStreamNode.InputSizeParameterTerminal.GetInputTerminalElement()
                                               : Constant.Create(parentDiagram, indexStreamNode.StreamSize, PFTypes.UInt32).OutputTerminal;
                // An index stream always reads exactly one token. Its count constant is 1 and its
                // maximum output size is 1, so it becomes an array index or a pass-through, never
                // a subset.
                var count = Constant.Create(parentDiagram, 1, PFTypes.Int32);

                TransformStreamNode(dfirRoot, parentDiagram, indexStreamNode, inputStreamTerminal,
                                    resultTerminal, indexTerminalElement, inputSizeTerminalElement,
                                    count.OutputTerminal, 1, "Index Stream");
            }
        }

        /// <summary>
        /// Creates the output for a stream node and a status check
        /// </summary>
        /// <param name="dfirRoot">Diagram being transformed</param>
        /// <param name="diagram">Original diagram node resides in</param>
        /// <param name="streamNode">Node to transform</param>
        /// <param name="inputTerminal">Input to the stream node</param>
        /// <param name="outputTerminal">Output to the stream node</param>
        /// <param name="indexTerminal">Terminal that corresponds to the start index or index</param>
        /// <param name="inputSizeTerminal">Terminals that corresponds to the input size or stream size</param>
        /// <param name="outputSizeTerminal">Terminals that corresponds to the output size or count</param>
        /// <param name="outputSizeMax">The maximum output size</param>
        /// <param name="nodeDescription">User friendly node description (was this a stream subset or index node?)</param>
        /// <remarks>
        /// If tokens hold multiple elements, this function will multiply the index and the output size
        /// by the elements per token, because elements per token can never change.
        /// 
        /// The terminals may change through the execution of this method.
        /// </remarks>
        public static void TransformStreamNode(DfirRoot dfirRoot,
                                                Diagram diagram,
                                                Node streamNode,
                                                Terminal inputTerminal,
                                                Terminal outputTerminal,
                                                Terminal indexTerminal,
                                                Terminal inputSizeTerminal,
                                                Terminal outputSizeTerminal,
                                                uint outputSizeMax,
                                                String nodeDescription)
        {
            // Get regular offset
            var validStreamSubsettOffset = SubtractPrimitive.Create(diagram);
            // The difference is the highest start index that keeps the whole output inside the
            // input. For example, input 10 and output 4 give a highest start of 6, and index
            // stream input 5 with count 1 gives 4.
            inputSizeTerminal.ConnectTerminals(validStreamSubsettOffset.XTerminal);
            outputSizeTerminal.ConnectTerminals(validStreamSubsettOffset.YTerminal);

            // Test whether index is greater than valid offset
            var isOverRange = IsGreaterPrimitive.Create(diagram);
            // This Boolean drives both the select and the status check.
            isOverRange.IsXGreaterThanYTerminal.DataType = PFTypes.Boolean;
            var isOverRangeTerminal = isOverRange.IsXGreaterThanYTerminal;
            indexTerminal.ConnectTerminals(isOverRange.XTerminal);

            // Choose an offset given whether the index is over range
            var chosenOffset = SelectPrimitive.Create(diagram);
            var chosenOffsetTerminal = chosenOffset.SelectTrueOrFalseTerminal;
            // When the index is above the valid offset, the select outputs the valid offset and
            // otherwise outputs the index. With 10 tokens in, 4 out and index 8, reading starts at
            // 6 and the status check reports the error. No lower bound is checked here.
            isOverRangeTerminal.ConnectTerminals(chosenOffset.STerminal);
            indexTerminal.ConnectTerminals(chosenOffset.FTerminal);
            // The same difference is both the comparison limit and the clamped value, so the two
            // must stay wired to one source.
            validStreamSubsettOffset.XMinusYTerminal.ConnectTerminals(isOverRange.YTerminal,
                                                                      chosenOffset.TTerminal);

            // Find actual index into input stream
            var elementsPerToken = inputTerminal.GetElementsPerToken();
            // If elementsPerToken times maxTokenCount is 1, the input holds a single element. In
            // that case the output is wired straight to the input's source, and the clamp and
            // status check still apply.
            var maxTokenCount = inputTerminal
                .DfirRoot
                .GetTerminalAttributes(inputTerminal)
                .TokenCount
                .MaximumValue;

            // If more than one element, need to either index into array, or retrieve element directly
            if (elementsPerToken * maxTokenCount > 1)
            {
                // Correct offset if any is needed
                var maximumOutputSize = outputSizeMax * elementsPerToken;

                // The clamped offset counts tokens, while the array is indexed by element. With 4
                // elements per token, token offset 3 becomes element 12. indexTerminal itself
                // stays in tokens.
                if (elementsPerToken > 1)
                {
                    var multiplyIndex = MultiplyPrimitive.Create(diagram);
                    chosenOffsetTerminal.ConnectTerminals(multiplyIndex.XTerminal);
                    diagram.CreateAndConnectConstant(elementsPerToken, PFTypes.UInt32, multiplyIndex.YTerminal);
                    chosenOffsetTerminal = multiplyIndex.XTimesYTerminal;
                }

                // If number of output tokens is greater than one, create array subset
                if (maximumOutputSize > 1)
                {
                    // Wiring inputTerminal replaces its incoming wire, so the array subset takes
                    // the stream data directly.
                    var arraySubset = ArraySubsetNode.Create(diagram, 1);
                    inputTerminal.ReplaceInputTerminal(arraySubset.ArrayInTerminal);
                    chosenOffsetTerminal.ConnectTerminals(arraySubset.GetIndexTerminal(0));

                    // Multiply output size to get number of output elements in subset
                    var multiplyOutputSize = MultiplyPrimitive.Create(diagram);
                    // outputSizeTerminal also feeds the subtraction, so one source drives both.
                    // The subset length is in elements, so 4 tokens of 2 elements each give 8.
                    outputSizeTerminal.ConnectTerminals(multiplyOutputSize.XTerminal);
                    diagram.CreateAndConnectConstant(elementsPerToken, PFTypes.UInt32, multiplyOutputSize.YTerminal);
                    multiplyOutputSize.XTimesYTerminal.ConnectTerminals(arraySubset.GetLengthTerminal(0));

                    outputTerminal.ReplaceOutputTerminal(arraySubset.ArrayOutTerminal);
                }
                // Otherwise create array index
                else
                {
                    // When at most one element comes out, an array index yields a scalar instead
                    // of a one-element array.
                    var arrayIndex = ArrayIndexNode.Create(diagram, 1, 1);
                    inputTerminal.ReplaceInputTerminal(arrayIndex.ArrayInTerminal);
                    chosenOffsetTerminal.ConnectTerminals(arrayIndex.GetIndexTerminal(0, 0));
                    outputTerminal.ReplaceOutputTerminal(arrayIndex.GetElementOutTerminal(0));
                }
            }
            else
            {
                // Otherwise just pass the token through
                outputTerminal.ReplaceOutputTerminal(inputTerminal.GetImmediateSourceTerminal());
            }

            // Format the output value of the invalid index status
            var statusMessageFormat = diagram.FormatIntoString("Invalid " + nodeDescription + " index: %d Valid range: [0,%d]",
                                                               indexTerminal, validStreamSubsettOffset.XMinusYTerminal);

            // The message reports the index as given, in tokens and unclamped, together with the
            // valid upper bound in tokens. The check fires only when the index exceeds that bound.
            diagram.CreateStatusCheck(streamNode, isOverRangeTerminal, statusMessageFormat, true);

            // Remove the stream node from the graph
            streamNode.RemoveFromGraphWithUnwire();
        }
    }
}
