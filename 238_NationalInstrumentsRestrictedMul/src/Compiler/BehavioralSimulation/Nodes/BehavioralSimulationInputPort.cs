using System;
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
    /// Behavioral Simulation input port transforms
    /// </summary>
    public static class BehavioralSimulationInputPort
    {
        /// <summary>
        /// Transform all of the input ports to DFIR nodes that can be compiled for behavioral simulation
        /// </summary>
        /// <param name="dfirRoot">Dfir root</param>
        /// <param name="allNodes">Complete collection of nodes, including nested nodes</param>
        public static void TransformInputPorts(
            this DfirRoot dfirRoot,
            IReadOnlyCollection<Node> allNodes)
        {
            // The matching ports are copied into an array before the first one is rewired, so
            // moving ports between diagrams cannot change which ports this pass visits.
            allNodes.OfType<DataAccessor>()
                .Where(BehavioralSimulationUtilities.IsInputPort)
                .ToArray()
                .SafeForEach(
                    inputPort =>
                    {
                        TransformInputPort(
                            dfirRoot,
                            inputPort);
                    });
        }

        /// <summary>
        /// Transform the input port node to DFIR nodes that can be compiled for behavioral simulation
        /// </summary>
        /// <param name="dfirRoot">DFIR root</param>
        /// <param name="inputPort">Input port node</param>
        private static void TransformInputPort(DfirRoot dfirRoot, DataAccessor inputPort)
        {
            // Parameter ports read the element for the current main-loop iteration, and data ports
            // keep their own wrapping read index. Both leave the port's consumers rewired, so the
            // port terminal is free to be moved below.
            if (BehavioralSimulationUtilities.IsParameterPort(inputPort))
            {
                TransformParameterPort(dfirRoot, inputPort);
            }
            else
            {
                TransformDataPort(dfirRoot, inputPort);
            }

            // move the port next to its simulation input tunnel and connect it
            var simulationInputTunnel = dfirRoot.GetDataAccessorAttributes(inputPort).SimulationInputTunnel;
            inputPort.ExpandPortDataType();
            // Only the bare port moves, out to the diagram that owns the simulation input tunnel,
            // where its terminal drives the tunnel's outer terminal.
            BehavioralSimulationUtilities.DisconnectAndMoveNode(inputPort, simulationInputTunnel.ParentNode.ParentDiagram);
            BehavioralSimulationUtilities.ConnectTerminals(inputPort.Terminal, simulationInputTunnel.GetOuterTerminal());
        }

        /// <summary>
        /// Transform a data port node
        /// </summary>
        /// <param name="dfirRoot">DFIR root</param>
        /// <param name="dataPort">Data port node</param>
        private static void TransformDataPort(DfirRoot dfirRoot, DataAccessor dataPort)
        {
            // Builds a read index held in a feedback node: next = index + 1, and if next is not
            // less than the array size it wraps to 0. With 3 entries, index 2 gives next 3, so the
            // following read is entry 0.
            var dataPortParentDiagram = dataPort.ParentDiagram;
            var dataPortTerminalDataType = dataPort.Terminal.DataType;
            var dataPortTerminalIsArray = dataPort.Terminal.DataType.IsArray();

            var dataPortAttributes = dfirRoot.GetDataAccessorAttributes(dataPort);
            var simulationOutputTunnelOuterTerminal = dataPortAttributes.SimulationOutputTunnel.GetOuterTerminal();

            // Stays null for scalar ports and is only read inside the array branches.
            Tunnel forLoopArrayInTunnel = null;
            // If the port is an array we need to create a for loop to pass each element to the actor
            if (dataPortTerminalIsArray)
            {
                // Array ports get a for loop that runs elementsPerToken times, one pass per
                // element of a token.
                var forLoop = BehavioralSimulationUtilities.CreateNode<ForLoop>(dataPortParentDiagram, dataPort, null, ForLoop.Create);
                var elementsPerToken = BehavioralSimulationUtilities.GetElementsPerToken(dataPort.Terminal);

                BehavioralSimulationUtilities.CreateAndConnectConstant(
                    dataPortParentDiagram,
                    elementsPerToken,
                    PFTypes.UInt32,
                    forLoop.LoopMax.Terminals[0]);

                forLoopArrayInTunnel = forLoop.CreateTunnel(
                    Direction.Output,
                    TunnelMode.AutoIndexing,
                    dataPortTerminalDataType.GetElementType(),
                    dataPortTerminalDataType);

                // For array ports the nodes created below land inside the loop, so the feedback
                // index advances once per loop iteration.
                dataPortParentDiagram = forLoop.Diagram;
            }

            var arrayIndexNode = ArrayIndexNode.Create(dataPortParentDiagram);
            var arraySizePrimitive = ArraySizePrimitive.Create(dataPortParentDiagram);
            var incrementPrimitive = IncrementPrimitive.Create(dataPortParentDiagram);
            var isLessPrimitive = IsLessPrimitive.Create(dataPortParentDiagram);
            var selectPrimitive = SelectPrimitive.Create(dataPortParentDiagram);
            // This Int32 zero is the value the select picks when the next index is out of range,
            // which is what makes the index wrap.
            var falsePrimitive = Constant.Create(dataPortParentDiagram, 0, PFTypes.Int32);
            var inputIndexFeedback = BehavioralSimulationUtilities.CreateScalarFeedbackNode(dataPortParentDiagram, null, 1, PFTypes.Int32);

            // arr[]
            var indexedArraySourceTerminal = arrayIndexNode.GetElementOutTerminal(0);

            // The same simulation array feeds both the index node and the size primitive below, so
            // the wrap point always matches the array being read.
            BehavioralSimulationUtilities.ConnectTerminals(simulationOutputTunnelOuterTerminal, arrayIndexNode.ArrayInTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(falsePrimitive.OutputTerminal, selectPrimitive.FTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(inputIndexFeedback.OutputNode.OutputTerminal, incrementPrimitive.XTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(
                inputIndexFeedback.OutputNode.OutputTerminal,
                arrayIndexNode.GetIndexTerminal(0, 0));
            BehavioralSimulationUtilities.ConnectTerminals(incrementPrimitive.XPlus1Terminal, isLessPrimitive.XTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(incrementPrimitive.XPlus1Terminal, selectPrimitive.TTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(arraySizePrimitive.SizeTerminal, isLessPrimitive.YTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(simulationOutputTunnelOuterTerminal, arraySizePrimitive.ArrayTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(isLessPrimitive.IsXLessThanYTerminal, selectPrimitive.STerminal);
            BehavioralSimulationUtilities.ConnectTerminals(selectPrimitive.SelectTrueOrFalseTerminal, inputIndexFeedback.InputNode.FeedbackTerminal);

            // for arrays, connect the indexed array terminal to the forLoopArrayInTunnel and make it the source of the
            // indexedArraySourceTerminal for the rest of this method
            if (dataPortTerminalIsArray)
            {
                BehavioralSimulationUtilities.ConnectTerminals(indexedArraySourceTerminal, forLoopArrayInTunnel.GetInnerTerminal());
                indexedArraySourceTerminal = forLoopArrayInTunnel.GetOuterTerminal();
            }

            // Consumers now read the indexed element, qualified by the iteration control harness's
            // data-valid output.
            BehavioralSimulationUtilities.ReplaceOutputTerminal(
                dataPort.Terminal,
                indexedArraySourceTerminal,
                BehavioralSimulationUtilities.GetIterationControlHarness(dataPort).DataOutValidTerminal);

            // The probe sits on the terminal that actually feeds the consumers, which for array
            // ports is the loop tunnel's outer terminal.
            BehavioralSimulationDebugging
                .CreateNodeDebugPoint(
                    BehavioralSimulationUtilities.GetParentNode(indexedArraySourceTerminal),
                    DspDiagramDfirUtilities.GetActorAttributes(dataPort).DebugProxyId)
                .AddProbe(indexedArraySourceTerminal);
        }

        /// <summary>
        /// Transform a parameter port node
        /// </summary>
        /// <param name="dfirRoot">DFIR root</param>
        /// <param name="parameterPort">Parameter port node</param>
        private static void TransformParameterPort(DfirRoot dfirRoot, DataAccessor parameterPort)
        {
            // init vars
            var parameterPortParentDiagram = parameterPort.ParentDiagram;
            // Unlike data ports, no counter is built here. The index terminal is driven through
            // the current-iteration mapper below.
            var simulationOutputTunnelOuterTerminal = dfirRoot.GetDataAccessorAttributes(parameterPort).SimulationOutputTunnel.GetOuterTerminal();
            var behavioralSimulationAttributes = DspDiagramDfirUtilities.GetBehavioralSimulationAttributes(parameterPortParentDiagram.DfirRoot);

            // create ArrayIndexNode and connect it to the parameter port
            var arrayIndexNode = ArrayIndexNode.Create(parameterPortParentDiagram);
            var indexedArraySourceTerminal = arrayIndexNode.GetElementOutTerminal(0);

            BehavioralSimulationUtilities.ConnectTerminals(simulationOutputTunnelOuterTerminal, arrayIndexNode.ArrayInTerminal);

            // add index terminal to the CurrentIterationTerminalMapper so that it will be correctly offsetted
            DspDiagramDfirUtilities
                .GetBehavioralSimulationAttributes(parameterPortParentDiagram.DfirRoot)
                .CurrentIterationTerminalMapper
                .AddSinkTerminal(arrayIndexNode.GetIndexTerminal(0, 0));

            // fan-out array terminal to original consumers
            BehavioralSimulationUtilities.ReplaceOutputTerminal(parameterPort.Terminal, indexedArraySourceTerminal);

            // store execute state for 1 iteration (boolean)
            var firstIterationExecutionStateLeftShiftRegister = BehavioralSimulationUtilities.CreateShiftRegister(
                behavioralSimulationAttributes.MainLoop,
                1,
                true,
                PFTypes.Boolean);

            // add iteration reset terminal mapper to reset state when ExecutionContext is multi-fired and while we are
            // on the default clock
            behavioralSimulationAttributes
                .IterationResetTerminalMapper
                .AddSinkTerminal(firstIterationExecutionStateLeftShiftRegister.AssociatedRightShiftRegister.GetInnerTerminal(0, 0));

            // The probe is conditioned on the one-iteration boolean kept in the main loop's shift
            // register, whose right side is driven by the iteration reset mapper.
            BehavioralSimulationDebugging.InjectConditionalDebugProbe(
                indexedArraySourceTerminal,
                parameterPort,
                firstIterationExecutionStateLeftShiftRegister.GetInnerTerminal(0, 0));
        }
    }
}
