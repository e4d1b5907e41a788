/*
 * Builds the dataflow that buffers the tokens arriving at one input terminal of a node for
 * behavioral simulation. Four feedback nodes carry state from one iteration to the next: the data
 * buffer array, the count of elements to clear, the count of elements in the buffer, and a clear
 * flag. Each iteration, a first case structure can drop the elements consumed in the previous
 * iteration, a second appends the source's new elements when the source signals valid data, and a
 * third outputs the leading elements of one firing. The four public terminals let the caller read
 * the data and its readiness, and drive the clear and output-enable selectors.
 */
using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.CodeGeneration.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using ValriTor = NationalInstruments.DataTypes.ValriTor;
using Tunnel = NationalInstruments.Dfir.Tunnel;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
    /// <summary>
    /// A class that properly sets up the data buffer and all related control logic for
    /// a given input port node.
    /// </summary>
    public class BehavioralSimulationMultipleRateInputBuffer
    {
        /// <summary>
        /// All wiring happens in the constructor, inside diagram and attributed to node. The
        /// results are reachable only through the four terminal properties assigned at the end.
        /// </summary>
        public BehavioralSimulationMultipleRateInputBuffer(Diagram diagram, Node node, Terminal inputTerminal)
        {
            var sourceTerminal = BehavioralSimulationUtilities.GetSourceTerminal(inputTerminal);
            var sourceElementsPerToken = BehavioralSimulationUtilities.GetElementsPerToken(sourceTerminal);
            // Upper bounds of the token-count and firings ranges are used here, so the buffer is
            // sized for the worst case of any configuration.
            var maxAvailableTokens = DspDiagramDfirUtilities.GetTerminalAttributes(inputTerminal).TokenCount.MaximumValue;
            var maxFiringsPerIteration = DspDiagramDfirUtilities.GetActorAttributes(node).FiringsPerIteration.MaximumValue;

            ValriTor dataType, elementType;
            BehavioralSimulationUtilities.GetDataTypes(inputTerminal.DataType, out dataType, out elementType);
            // bufferSize counts elements, not tokens. For example, a maximum token count of 4 from
            // a source that emits 2 elements per token gives 8.
            var bufferSize = maxAvailableTokens * sourceElementsPerToken;

            Terminal tokensPerFiring;
            if (!BehavioralSimulationUtilities.IsTokensPerFiringParameterized(inputTerminal))
            {
                // Without a parameter, one firing consumes the whole bufferSize worth of elements.
                tokensPerFiring = Constant.Create(diagram, (int) bufferSize, PFTypes.Int32).OutputTerminal;
            }
            else
            {
                // With a parameter, an array constant is injected whose entry for each
                // configuration is that parameter value times the source's elements per token, so
                // a value of 3 with 2 elements per token yields 6.
                tokensPerFiring = BehavioralSimulationUtilities.InjectParameterizedArrayConstant(diagram,
                    DspDiagramDfirUtilities.GetTerminalAttributes(inputTerminal).TokenCount,
                    null, (paramValue, configurationIndex) => (int) (paramValue*sourceElementsPerToken));
            }

            // Capacity is bufferSize times the maximum firings per iteration; with a bufferSize of
            // 8 and at most 3 firings the array holds 24 elements.
            var dataBufferFeedbackNode =
                BehavioralSimulationUtilities.CreateOneDimensionalArrayFeedbackNode(diagram, node, 1, dataType,
                    bufferSize*maxFiringsPerIteration, "MRB - Data Buffer");

            var elementsToClearFeedbackNode =
                BehavioralSimulationUtilities.CreateScalarFeedbackNode(diagram, node, 1, PFTypes.Int32,
                    "MRB - Elements To Clear");

            var elementsInBufferFeedbackNode =
                BehavioralSimulationUtilities.CreateScalarFeedbackNode(diagram, node, 1, PFTypes.Int32,
                    "MRB - Elements In Buffer");

            var clearDataFlagFeedbackNode =
                BehavioralSimulationUtilities.CreateScalarFeedbackNode(diagram, node, 1,
                    PFTypes.Boolean, "MRB - Clear Flag");

            Diagram clearDataTrueDiagram, clearDataFalseDiagram;
            // Selected by the clear flag fed back from the previous iteration, wired just below.
            var clearDataCaseStrucure = BehavioralSimulationUtilities.CreateBooleanCaseStructure(diagram, node,
                "MRB - Clear Data", out clearDataTrueDiagram, out clearDataFalseDiagram);

            // LastValue output tunnels carry the possibly reduced count and array out to the cache
            // stage.
            var clearDataCountTunnel = clearDataCaseStrucure.CreateTunnel(Direction.Output, TunnelMode.LastValue,
                PFTypes.Int32, PFTypes.Int32);
            var clearDataArrayTunnel = clearDataCaseStrucure.CreateTunnel(Direction.Output, TunnelMode.LastValue,
                elementType, elementType);

            BehavioralSimulationUtilities.ConnectTerminals(clearDataFlagFeedbackNode.OutputNode.OutputTerminal,
                clearDataCaseStrucure.Selector.GetOuterTerminal(0));

            var decreaseTokenCount =
                BehavioralSimulationUtilities.CreateNode<SubtractPrimitive>(clearDataTrueDiagram, node, null,
                    SubtractPrimitive.Create);

            var negateOldTokenCount =
                BehavioralSimulationUtilities.CreateNode<NegatePrimitive>(clearDataTrueDiagram, node, null,
                    NegatePrimitive.Create);

            var rotateArray =
                BehavioralSimulationUtilities.CreateNode<Rotate1DArrayPrimitive>(clearDataTrueDiagram, node, null,
                    Rotate1DArrayPrimitive.Create);

            //
            // Clear Data Scenario -- case structure true
            //
            // Decrease token count:
            // Token Count = Token Count - Elements To Clear
            //
            // Rotate data buffer array:
            // Data Buffer = Rotate1DArray(Data Buffer, -Elements To Clear);

            BehavioralSimulationUtilities.ConnectTerminals(elementsInBufferFeedbackNode.OutputNode.OutputTerminal,
                decreaseTokenCount.XTerminal);

            //move the number of elements to be cleared in the old iteration into the current iteration:
            BehavioralSimulationUtilities.ConnectTerminals(tokensPerFiring,
                elementsToClearFeedbackNode.InputNode.FeedbackTerminal);

            // The same previous-iteration count feeds both the subtraction and the negation, so
            // the count and the array shift stay in step.
            BehavioralSimulationUtilities.ConnectTerminals(elementsToClearFeedbackNode.OutputNode.OutputTerminal,
                new[] {decreaseTokenCount.YTerminal, negateOldTokenCount.XTerminal});

            // Rotating by the negated count moves the consumed elements from the front to the
            // back. For example, [a,b,c,d,e] with 2 to clear becomes [c,d,e,a,b] and the count
            // drops from 5 to 3, so the valid data still starts at index 0.
            BehavioralSimulationUtilities.ConnectTerminals(negateOldTokenCount.MinusXTerminal, rotateArray.NTerminal);

            // ReSharper disable once PossibleNullReferenceException
            BehavioralSimulationUtilities.ConnectTerminals(dataBufferFeedbackNode.OutputNode.OutputTerminal,
                rotateArray.InputArrayTerminal);

            BehavioralSimulationUtilities.ConnectTerminals(decreaseTokenCount.XMinusYTerminal,
                clearDataCountTunnel.GetInnerTerminal(clearDataTrueDiagram.Index));

            BehavioralSimulationUtilities.ConnectTerminals(rotateArray.OutputArrayTerminal,
                clearDataArrayTunnel.GetInnerTerminal(clearDataTrueDiagram.Index));

            //
            // Clear Data Scenario -- case structure false
            //

            // Pass-through the token count:
            // Token Count = Token Count

            // Pass-through the data buffer:
            // Data Buffer = Data Buffer

            BehavioralSimulationUtilities.ConnectTerminals(elementsInBufferFeedbackNode.OutputNode.OutputTerminal,
                clearDataCountTunnel.GetInnerTerminal(clearDataFalseDiagram.Index));

            BehavioralSimulationUtilities.ConnectTerminals(dataBufferFeedbackNode.OutputNode.OutputTerminal,
                clearDataArrayTunnel.GetInnerTerminal(clearDataFalseDiagram.Index));

            Diagram cacheData, discardData;
            // Its selector is driven by the source's data-valid signal, wired near the end of the
            // constructor.
            var cacheDataCaseStructure = BehavioralSimulationUtilities.CreateBooleanCaseStructure(diagram, node,
                "MRB - Cache Data In", out cacheData, out discardData);

            var cacheInArrayTunnel = cacheDataCaseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue,
                elementType, elementType);
            var cacheInTokenNumberTunnel = cacheDataCaseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue,
                PFTypes.Int32, PFTypes.Int32);

            // Get the result of the clear data case structure as the the base data for the cache data case structure
            BehavioralSimulationUtilities.ConnectTerminals(clearDataArrayTunnel.GetOuterTerminal(0),
                cacheInArrayTunnel.GetOuterTerminal(0));

            BehavioralSimulationUtilities.ConnectTerminals(clearDataCountTunnel.GetOuterTerminal(0),
                cacheInTokenNumberTunnel.GetOuterTerminal(0));

            // These outputs are fed back into the data buffer and element-count feedback nodes,
            // which closes the loop for the next iteration.
            var writeDataBackTunnel = cacheDataCaseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue,
                elementType, elementType);

            var writeTokenCountBackTunnel = cacheDataCaseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue,
                PFTypes.Int32, PFTypes.Int32);

            BehavioralSimulationUtilities.ConnectTerminals(writeDataBackTunnel.GetOuterTerminal(0),
                dataBufferFeedbackNode.InputNode.FeedbackTerminal);

            BehavioralSimulationUtilities.ConnectTerminals(writeTokenCountBackTunnel.GetOuterTerminal(0),
                elementsInBufferFeedbackNode.InputNode.FeedbackTerminal);

            //
            // Cache Data In ** True Case **
            //
            var addNewToken = BehavioralSimulationUtilities.CreateNode<AddPrimitive>(cacheData, node, null,
                AddPrimitive.Create);

            // Writes the source value into the buffer at a start index equal to the element count
            // before appending.
            var replaceArraySubset = ReplaceArraySubsetNode.Create(cacheData, 1, 1);

            //New Token Count = Original Token Count + New Tokens
            BehavioralSimulationUtilities.ConnectTerminals(cacheInTokenNumberTunnel.GetInnerTerminal(cacheData.Index),
                addNewToken.XTerminal);

            // The number of new tokens we push onto the buffer is equal to the tokens per
            // firing multiplied by the number of elements each source token returns
            if (!BehavioralSimulationUtilities.IsTokensPerFiringParameterized(sourceTerminal))
            {
                // A fixed source rate adds a constant, for example 2 tokens of 3 elements each
                // adds 6 to the count.
                var tokensPerFiringOfSource = BehavioralSimulationUtilities.GetTokensPerFiring(sourceTerminal);
                BehavioralSimulationUtilities.CreateAndConnectConstant(cacheData,
                    (int) (tokensPerFiringOfSource*sourceElementsPerToken), PFTypes.Int32,
                    new[] {addNewToken.YTerminal});
            }
            else
            {
                // A parameterized source rate is computed at run time as elements per token times
                // the source's token count.
                var multiplyAndEvaluateParameterizedTokens =
                    BehavioralSimulationUtilities.CreateNode<MultiplyPrimitive>(cacheData, node, null,
                        MultiplyPrimitive.Create);
                BehavioralSimulationUtilities.ConnectTerminals(multiplyAndEvaluateParameterizedTokens.XTimesYTerminal,
                    addNewToken.YTerminal);
                BehavioralSimulationUtilities.CreateAndConnectConstant(cacheData,
                    (int) sourceElementsPerToken, PFTypes.Int32,
                    new[] {multiplyAndEvaluateParameterizedTokens.XTerminal});

                var sourceTokenCount = DspDiagramDfirUtilities.GetTerminalAttributes(sourceTerminal).TokenCountTerminal;
                // When the source exposes no token-count terminal, a proxy is created to feed the
                // multiplier instead.
                if (sourceTokenCount != null)
                {
                    BehavioralSimulationUtilities.ConnectTerminals(sourceTokenCount,
                        multiplyAndEvaluateParameterizedTokens.YTerminal);
                }
                else
                {
                    BehavioralSimulationTokenCountProxy.Create(diagram, sourceTerminal,
                        multiplyAndEvaluateParameterizedTokens.YTerminal);
                }
            }

            // Add new data to buffer by writing to Data Buffer[original token count]
            BehavioralSimulationUtilities.ConnectTerminals(cacheInArrayTunnel.GetInnerTerminal(cacheData.Index),
                replaceArraySubset.ArrayInTerminal);

            // Because the index is the count before the append, new data lands directly after the
            // last valid element.
            BehavioralSimulationUtilities.ConnectTerminals(cacheInTokenNumberTunnel.GetInnerTerminal(cacheData.Index),
                replaceArraySubset.GetIndexTerminal(0, 0));

            BehavioralSimulationUtilities.ConnectTerminals(sourceTerminal, replaceArraySubset.GetElementInTerminal(0));

            BehavioralSimulationUtilities.ConnectTerminals(addNewToken.XPlusYTerminal,
                writeTokenCountBackTunnel.GetInnerTerminal(cacheData.Index));

            BehavioralSimulationUtilities.ConnectTerminals(replaceArraySubset.ArrayOutTerminal,
                writeDataBackTunnel.GetInnerTerminal(cacheData.Index));

            //
            // Cache Data In ** False Case **
            //

            // Pass-through the token count:
            // Token Count = Token Count

            // Pass-through the data buffer:
            // Data Buffer = Data Buffer

            BehavioralSimulationUtilities.ConnectTerminals(cacheInArrayTunnel.GetInnerTerminal(discardData.Index),
                writeDataBackTunnel.GetInnerTerminal(discardData.Index));

            // Without valid source data, the buffer and count pass through unchanged.
            BehavioralSimulationUtilities.ConnectTerminals(cacheInTokenNumberTunnel.GetInnerTerminal(discardData.Index),
                writeTokenCountBackTunnel.GetInnerTerminal(discardData.Index));

            // From here on, clearDataTrueDiagram and clearDataFalseDiagram refer to the diagrams
            // of this output structure, not the clear-data structure.
            var outputCaseStructure = BehavioralSimulationUtilities.CreateBooleanCaseStructure(diagram, node,
                "MRB - Data Out", out clearDataTrueDiagram, out clearDataFalseDiagram);
            // This case holds only for a buffer of one element, a non-array input and a fixed
            // rate. The output then takes dataType and element 0 is indexed out instead of a
            // one-element subset being returned.
            var isArray = bufferSize == 1 && !inputTerminal.DataType.IsArray() &&
                          !BehavioralSimulationUtilities.IsTokensPerFiringParameterized(inputTerminal);
            var outputTunnelType = isArray ? dataType : elementType;
            var dataOutTunnel = outputCaseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue,
                outputTunnelType, outputTunnelType);

            // The false case is left unwired, so the output carries the type's default value when
            // transfer is not enabled.
            dataOutTunnel.UseDefaultIfUnwired = true;

            // Ready means the count after clearing and caching is at least one firing's worth of
            // elements. For example, a count of 5 against 4 per firing gives true, and a count of
            // 3 gives false.
            var isBufferReadyForData =
                BehavioralSimulationUtilities.CreateNode<IsGreaterOrEqualPrimitive>(diagram, node,
                    null, IsGreaterOrEqualPrimitive.Create);

            BehavioralSimulationUtilities.ConnectTerminals(writeTokenCountBackTunnel.GetOuterTerminal(0),
                isBufferReadyForData.XTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(tokensPerFiring,
                isBufferReadyForData.YTerminal);

            if (isArray)
            {
                //if the token count is expected to be 1, and the source node is not an array
                //do not wrap the token in an array to make wiring easier.
                var retrieveToken = ArrayIndexNode.Create(clearDataTrueDiagram, 1, 1);
                BehavioralSimulationUtilities.ConnectTerminals(writeDataBackTunnel.GetOuterTerminal(0),
                    retrieveToken.ArrayInTerminal);
                BehavioralSimulationUtilities.CreateAndConnectConstant(clearDataTrueDiagram, 0, PFTypes.Int32,
                    new[] {retrieveToken.GetIndexTerminal(0, 0)});
                BehavioralSimulationUtilities.ConnectTerminals(retrieveToken.GetElementOutTerminal(0),
                    dataOutTunnel.GetInnerTerminal(clearDataTrueDiagram.Index));
            }
            else
            {
                // Dequeues from index 0 with a length of tokensPerFiring, reading the buffer as
                // written back after caching.
                var dequeueNode = ArraySubsetNode.Create(clearDataTrueDiagram, 1);

                BehavioralSimulationUtilities.CreateAndConnectConstant(clearDataTrueDiagram, 0, PFTypes.Int32,
                    new[] {dequeueNode.GetIndexTerminal(0)});

                BehavioralSimulationUtilities.ConnectTerminals(tokensPerFiring,
                    dequeueNode.GetLengthTerminal(0));

                BehavioralSimulationUtilities.ConnectTerminals(writeDataBackTunnel.GetOuterTerminal(0),
                    dequeueNode.ArrayInTerminal);

                BehavioralSimulationUtilities.ConnectTerminals(dequeueNode.ArrayOutTerminal,
                    dataOutTunnel.GetInnerTerminal(clearDataTrueDiagram.Index));
            }

            var enableData = ((BorderNode) cacheDataCaseStructure.Selector).GetOuterTerminal(0);
            var dataValid = BehavioralSimulationUtilities.GetDataValidTerminal(sourceTerminal);
            // If the source has no data-valid terminal, a proxy attached to the subset's element
            // input supplies the enable signal.
            if (dataValid != null)
            {
                BehavioralSimulationUtilities.ConnectTerminals(dataValid, enableData);
            }
            else
            {
                BehavioralSimulationDataValidProxy.Create(diagram,
                    replaceArraySubset.GetElementInTerminal(0), enableData);
            }

            DataTerminal = dataOutTunnel.GetOuterTerminal(0);
            DataValidTerminal = isBufferReadyForData.IsXGreaterThanEqualToYTerminal;
            // This is the clear flag's feedback input, so setting it takes effect in the clear
            // stage of the next iteration.
            ClearDataTerminal = clearDataFlagFeedbackNode.InputNode.FeedbackTerminal;
            EnableDataTransferTerminal = outputCaseStructure.Selector.GetOuterTerminal(0);
        }
        public Terminal DataTerminal { get; private set; }
        public Terminal DataValidTerminal { get; private set; }
        public Terminal ClearDataTerminal { get; private set; }
        public Terminal EnableDataTransferTerminal { get; private set; }
    }
}
