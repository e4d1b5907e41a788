using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Behavioral Simulation output port transforms
    /// </summary>
    public static class BehavioralSimulationOutputPort
    {
        /// <summary>
        /// Transform all of the output ports to DFIR node that can be compiled for behavioral simulation
        /// </summary>
        /// <param name="dfirRoot">Dfir root</param>
        /// <param name="allNodes">Complete collection of nodes, including nested nodes</param>
        public static void TransformOutputPorts(
            this DfirRoot dfirRoot,
            IReadOnlyCollection<Node> allNodes)
        {
            foreach (var outputPort in allNodes.OfType<DataAccessor>().Where(BehavioralSimulationUtilities.IsOutputPort))
            {
                TransformOutputPort(
                    dfirRoot,
                    outputPort);
            }
        }

        /// <summary>
        /// Transform the output port node to DFIR nodes that can be compiled for behavioral simulation
        /// </summary>
        /// <param name="dfirRoot">DFIR root</param>
        /// <param name="outputPort">Output port node</param>
        private static void TransformOutputPort(DfirRoot dfirRoot, DataAccessor outputPort)
        {
            // The port's own terminal is a sink, and its source is the value to be buffered.
            var inputTerminal = outputPort.Terminal;
            var inputValueTerminalSourceTerminal = inputTerminal.GetSourceTerminal();

            // An unwired port gets no harness, case structure or buffer, only its type expansion.
            if (inputValueTerminalSourceTerminal == null)
            {
                // Expand any typedefs on unwired ExportOutputPorts
                outputPort.ExpandPortDataType();
                return;
            }

            var inputValidTerminal = inputTerminal.GetDataValidTerminal();

            // define simulation output port structure
            var dataPortAttributes = dfirRoot.GetDataAccessorAttributes(outputPort);
            // The harness is gated by the source's data-valid terminal and receives the optimized
            // tokens per firing.
            var iterationControlHarness = BehavioralSimulationIterationControlHarness.Create(
                dfirRoot,
                outputPort,
                outputPort.ParentDiagram,
                inputValidTerminal,
                dataPortAttributes.SimulationOptimizedTokensPerFiring);

            Diagram diagramAfterCaseStructure;
            Diagram caseStructureInnerDiagram;
            // Everything that records data is built inside this case structure's inner diagram.
            var outputPortCaseStructure = iterationControlHarness.NodeDiagram.CreateExecutionContextCaseStructure(
                "Output Port - " + outputPort.DataItem.Name,
                out diagramAfterCaseStructure,
                out caseStructureInnerDiagram);

            var debugProxyId = DspDiagramDfirUtilities.GetActorAttributes(outputPort).DebugProxyId;
            BehavioralSimulationDebugging.CreateBeforeDebugPoint(outputPortCaseStructure, debugProxyId);

            BehavioralSimulationDebugging.CreateNodeDebugPoint(outputPortCaseStructure, outputPort.Identifier());

            var outputPortDataType = inputTerminal.DataType;

            // Output port data output behavior:
            //     1. Output port with array samples per iteration data type produced at a rate of 1 time per iteration:
            //         for i = 0 to arrayLength - 1
            //             arrCircularBuffer[i] = inputArrayTerminal[i];
            //     2. Output port with array samples per iteration data type produced at a rate of X times per iteration:
            //         for i = 0 to arrayLength - 1
            //             arrCircularBuffer[i][X] = inputArrayTerminal[i];
            //     3. Output port with scalar samples per iteration
            //         arrCircularBuffer = BuildArray(arrCircularBuffer, inputTerminal);

            if (outputPortDataType.IsArray())
            {
                // output port is an 1xN array

                var outputElementsPerToken = BehavioralSimulationUtilities.GetElementsPerToken(inputValueTerminalSourceTerminal);

                // Each loop pass appends one token's slice to the array carried in the shift
                // register.
                var outputLoop = BehavioralSimulationUtilities.CreateNode<ForLoop>(caseStructureInnerDiagram, null, null, ForLoop.Create);

                var loopDiagram = outputLoop.Diagram;

                var sourceTerminalTunnel = outputLoop.CreateTunnel(
                    Direction.Input,
                    TunnelMode.LastValue,
                    outputPortDataType,
                    outputPortDataType);

                var feedbackTerminalTunnel = outputLoop.CreateShiftRegister(outputPortDataType, 1);

                var loopArraySubset = ArraySubsetNode.Create(loopDiagram, 1);
                var appendElementsNode = BuildArrayNode.Create(loopDiagram, 2, true);

                BehavioralSimulationUtilities.ConnectTerminals(
                    feedbackTerminalTunnel.GetInnerTerminal(0, 0),
                    appendElementsNode.GetElementInTerminal(0));
                BehavioralSimulationUtilities.ConnectTerminals(
                    sourceTerminalTunnel.GetInnerTerminal(0, 0),
                    loopArraySubset.ArrayInTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(
                    loopArraySubset.ArrayOutTerminal,
                    appendElementsNode.GetElementInTerminal(1));
                BehavioralSimulationUtilities.ConnectTerminals(
                    appendElementsNode.ArrayOutTerminal,
                    feedbackTerminalTunnel.AssociatedRightShiftRegister.GetInnerTerminal(0, 0));

                var maxIterationMultiplier = MultiplyPrimitive.Create(loopDiagram);

                // Set length terminal for the subset node equal to output port size
                BehavioralSimulationUtilities.CreateAndConnectConstant(
                    loopDiagram,
                    outputElementsPerToken,
                    PFTypes.UInt32,
                    loopArraySubset.GetLengthTerminal(0),
                    maxIterationMultiplier.YTerminal);

                // The subset starts at loop index × elementsPerToken and has length
                // elementsPerToken. With 4 elements per token, pass 2 copies elements 8 to 11.
                BehavioralSimulationUtilities.ConnectTerminals(
                    maxIterationMultiplier.XTimesYTerminal,
                    loopArraySubset.GetIndexTerminal(0));
                BehavioralSimulationUtilities.ConnectTerminals(outputLoop.LoopIndex.GetInnerTerminal(0, 0), maxIterationMultiplier.XTerminal);

                // Set loop max for FOR loop to the tokens per firing
                if (dataPortAttributes.SimulationOptimizedTokensPerFiring.IsParameterized)
                {
                    // The loop count is the tokens per firing, taken either from a parameterized
                    // array constant or from a single UInt32 value.
                    BehavioralSimulationUtilities.ConnectTerminals(
                        BehavioralSimulationUtilities.InjectParameterizedArrayConstant(
                            caseStructureInnerDiagram,
                            dataPortAttributes.SimulationOptimizedTokensPerFiring, null, null),
                        outputLoop.LoopMax.GetOuterTerminal(0));
                }
                else
                {
                    BehavioralSimulationUtilities.CreateAndConnectConstant(
                        caseStructureInnerDiagram,
                        dataPortAttributes.SimulationOptimizedTokensPerFiring.SingleValue,
                        PFTypes.UInt32,
                        outputLoop.LoopMax.GetOuterTerminal(0));
                }

                // Create a 2-D array feedback node
                var feedbackNode = BehavioralSimulationUtilities.CreateTwoDimensionalArrayFeedbackNode(
                    caseStructureInnerDiagram,
                    outputPort,
                    1,
                    PFTypes.GetElementTypeIfArrayUsingEphemeral(outputPortDataType),
                    0,
                    0,
                    "2-D Output Port Buffer");

                // if the (implicit) loop ran only once, we need to create an 1-D output array,
                // else we expose the FOR LOOP tunnel
                if (dataPortAttributes.SimulationOptimizedTokensPerFiring.MaximumValue == 1)
                {
                    // With at most one token per firing, the input is first wrapped by a one-input
                    // concatenating build array before it reaches the loop tunnel.
                    var resizeN3 = BuildArrayNode.Create(caseStructureInnerDiagram, 1, true);
                    BehavioralSimulationUtilities.ReplaceInputTerminal(
                        inputTerminal,
                        resizeN3.GetElementInTerminal(0));
                    BehavioralSimulationUtilities.ConnectTerminals(resizeN3.ArrayOutTerminal, sourceTerminalTunnel.GetOuterTerminal(0));
                }
                else
                {
                    BehavioralSimulationUtilities.ReplaceInputTerminal(
                        inputTerminal,
                        sourceTerminalTunnel.GetOuterTerminal(0));
                }

                // The feedback node seeds the shift register and receives its final value, so the
                // buffer carries over between firings.
                BehavioralSimulationUtilities.ConnectTerminals(
                    feedbackNode.OutputNode.OutputTerminal,
                    feedbackTerminalTunnel.GetOuterTerminal(0));
                BehavioralSimulationUtilities.ConnectTerminals(
                    feedbackTerminalTunnel.AssociatedRightShiftRegister.GetOuterTerminal(0),
                    feedbackNode.InputNode.FeedbackTerminal);

                // Type expansion happens before the port is moved and rewired to the buffer.
                outputPort.ExpandPortDataType();

                caseStructureInnerDiagram.DisconnectAndMove(outputPort);
                // The moved port reads the whole accumulated buffer, not the incoming token.
                BehavioralSimulationUtilities.ConnectTerminals(
                    feedbackTerminalTunnel.AssociatedRightShiftRegister.GetOuterTerminal(0),
                    inputTerminal);
            }
            else
            {
                // output port is a scalar
                var resize = BuildArrayNode.Create(caseStructureInnerDiagram, 2, true);
                // Scalar samples are appended to a 1D buffer. The previous buffer goes in first
                // and the new sample second, so [a, b] plus c gives [a, b, c].
                var feedbackNode =
                    BehavioralSimulationUtilities.CreateOneDimensionalArrayFeedbackNode(
                        caseStructureInnerDiagram,
                        outputPort,
                        1,
                        outputPortDataType,
                        0,
                        "1-D Output Port Buffer");
                BehavioralSimulationUtilities.ReplaceInputTerminal(inputTerminal, resize.GetElementInTerminal(1));
                BehavioralSimulationUtilities.ConnectTerminals(
                    feedbackNode.OutputNode.OutputTerminal,
                    resize.GetElementInTerminal(0));
                BehavioralSimulationUtilities.ConnectTerminals(
                    resize.ArrayOutTerminal,
                    feedbackNode.InputNode.FeedbackTerminal);
                // This follows the same order as the array case: expand, move, then connect the
                // port to the grown buffer.
                outputPort.ExpandPortDataType();

                caseStructureInnerDiagram.DisconnectAndMove(outputPort);
                BehavioralSimulationUtilities.ConnectTerminals(resize.ArrayOutTerminal, inputTerminal);
            }
        }
    }
}
