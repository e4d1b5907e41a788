using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Simulation;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Simulation;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.SourceModel;
using Diagram = NationalInstruments.Dfir.Diagram;
using Direction = NationalInstruments.Dfir.Direction;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;
using Tunnel = NationalInstruments.Dfir.Tunnel;
using MethodCall = NationalInstruments.Dfir.MethodCall;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
    /// <summary>
    /// This class is intended as an add-on to the behavioral simulation builder utilities to assist with adding control logic which controls
    /// the execution of simulations.  At any level, a state machine in this context can be seen as some structure with:
    ///  - an entry command
    ///  - a main loop
    ///  - an exit command
    /// </summary>
    public static partial class BehavioralSimulationStateMachine
    {
        /// <summary>
        /// This method injects the behavioral simulation logic into a DFIR root.
        /// It also takes care of renaming ports so the generated behavioral simulation VI's ports look like the DiaDem Plug-in ports.
        /// </summary>
        /// <param name="dfirRoot">Specifies the DFIR root to be modified.</param>
        /// <param name="simulationOptions">Specifies the options to use when building the behavioral simulation.</param>
        public static void InjectStateMachine(this DfirRoot dfirRoot, ISimulationOptions simulationOptions)
        {
            var mainDiagram = dfirRoot.BlockDiagram;
            var simulationAttributes = dfirRoot.GetBehavioralSimulationAttributes();

            #region Pre-Main Loop Actions
            // Convert the current block diagram into an array -
            // we cannot target anything on the original diagram now
            var nodesToMove = mainDiagram.Nodes.ToArray();

            // Create an array of all ports on the diagram as they exist pre hierarchy port update
            // Do NOT update the ports before caching off this array because the ports information
            // will be different
            var allPorts = mainDiagram.GetAllNodes().OfType<DataAccessor>().ToArray();

            Terminal errorInSourceTerminal;
            Terminal iterationsToExecuteSourceTerminal;
            Terminal errorOutSinkTerminal;
            // ModifyPorts adds the boilerplate port nodes. nodesToMove and allPorts were captured
            // before this call, so those new nodes are neither moved into the main loop nor
            // treated as input ports.
            ModifyPorts(dfirRoot, mainDiagram, allPorts, simulationOptions.ConnectorPane, out iterationsToExecuteSourceTerminal,
                out errorInSourceTerminal, out errorOutSinkTerminal);

            Diagram errorInDiagram;
            Diagram errorCheckDiagram;
            // This case structure wraps all simulation logic, so an incoming error bypasses it. In
            // the error-in case, Error In is wired straight through to Error Out (see below).
            var errorCheckFrame = mainDiagram.CreateErrorCaseStructure(null, "Error In Check", errorInSourceTerminal,
                out errorInDiagram, out errorCheckDiagram);

            Tunnel errorCheckOutputTunnel = errorCheckFrame.CreateTunnel(Direction.Output, TunnelMode.LastValue,
                PFTypes.Error, PFTypes.Error);

            Diagram errorLoggingDiagram;
            Diagram executionDiagram;
            // Inside the no-error case, a second case structure runs the simulation only when
            // input setup and validation produced no error code.
            CaseStructure executionCheck = errorCheckDiagram.CreateBooleanCaseStructure(null, "Execution Control",
                out errorLoggingDiagram, out executionDiagram);

            Tunnel executionCheckTunnel = executionCheck.CreateTunnel(Direction.Output, TunnelMode.LastValue,
                PFTypes.Error, PFTypes.Error);

            // Order matters here. InjectMainLoopLogic stores MainLoop, PrologDiagram and
            // ExecutionDiagram on the simulation attributes, and the reset and configuration-index
            // steps read those diagrams back.
            InjectMainLoopLogic(dfirRoot, executionDiagram, nodesToMove);
            InjectIterationResetLogic(dfirRoot);
            InjectConfigurationIndexLogic(dfirRoot);
            InjectSimulationOptions(dfirRoot, errorCheckDiagram, simulationOptions);

            #endregion

            #region Main Loop Actions

            // Wire input port nodes and then validate data nodes
            var inputPorts =
                allPorts.Where(BehavioralSimulationUtilities.IsInputPort)
                    .ToArray()
                    .ToReadOnlyCollection();

            Terminal initialErrorsInTunnelTerminal = InjectInputPortLogic(
                dfirRoot,
                errorCheckDiagram,
                iterationsToExecuteSourceTerminal,
                inputPorts);

            // A nonzero error code from input setup selects the logging case; zero selects the
            // execution case.
            Terminal errorCheckingInput = BehavioralSimulationUtilities.GetErrorCode(errorCheckDiagram, initialErrorsInTunnelTerminal);
            var isError = IsNotEqualTo0Primitive.Create(errorCheckDiagram);
            BehavioralSimulationUtilities.ConnectTerminals(errorCheckingInput, isError.XTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(isError.IsXNotEqualTo0Terminal, executionCheck.Selector.GetOuterTerminal(0));
            // The logging case records the input error, and its error terminal is also wired to
            // the output tunnel below so the error reaches Error Out.
            BehavioralSimulationUtilities.LogError(errorLoggingDiagram, null, initialErrorsInTunnelTerminal, true);

            // The execution case's input to the output tunnel stays unwired here. The mapper lets
            // later steps connect the simulation's own error output to it.
            simulationAttributes.ErrorTerminalMapper.AddSinkTerminal(executionCheckTunnel.GetInnerTerminal(executionDiagram.Index));

            BehavioralSimulationUtilities.ConnectTerminals(initialErrorsInTunnelTerminal, executionCheckTunnel.GetInnerTerminal(errorLoggingDiagram.Index));
            BehavioralSimulationUtilities.ConnectTerminals(executionCheckTunnel.GetOuterTerminal(), errorCheckOutputTunnel.GetInnerTerminal(errorCheckDiagram.Index));
            // In the error-in case, the incoming error passes unchanged to Error Out.
            BehavioralSimulationUtilities.ConnectTerminals(errorInSourceTerminal, errorCheckOutputTunnel.GetInnerTerminal(errorInDiagram.Index));
            BehavioralSimulationUtilities.ConnectTerminals(errorCheckOutputTunnel.GetOuterTerminal(), errorOutSinkTerminal);
            #endregion
        }

        /// <summary>
        /// This method transforms an empty diagram that sometimes occurs into a valid diagram.
        /// It also takes care of renaming ports so the generated behavioral simulation VI's ports look like the DiaDem Plug-in ports.
        /// </summary>
        /// <param name="dfirRoot">Specifies the DFIR root to be modified.</param>
        /// <param name="connectorPane">Specifies the connector pane, to use for the new diagram's terminals.</param>
        public static void TransformEmptyDiagram(this DfirRoot dfirRoot, ConnectorPane connectorPane)
        {
            var mainDiagram = dfirRoot.BlockDiagram;
            var simulationAttributes = dfirRoot.GetBehavioralSimulationAttributes();

            // Create an array of all ports on the diagram as they exist pre hierarchy port update
            // Do NOT update the ports before caching off this array because the ports information
            // will be different
            var allPorts = mainDiagram.GetAllNodes().OfType<DataAccessor>().ToArray();

            Terminal errorInSourceTerminal;
            Terminal iterationsToExecuteSourceTerminal;
            Terminal errorOutSinkTerminal;
            ModifyPorts(dfirRoot, mainDiagram, allPorts, connectorPane,
                out iterationsToExecuteSourceTerminal, out errorInSourceTerminal, out errorOutSinkTerminal);

            // With no nodes to simulate, no loop is built. The output combines a fixed
            // EmptyDiagramError with the incoming Error In.
            var mergeErrorsNode = MergeErrorsNode.Create(mainDiagram, 2);
            var emptyDiagramErrorConstant = mainDiagram.CreateErrorConstant(BehavioralSimulationRuntimeError.EmptyDiagramError);
            emptyDiagramErrorConstant.OutputTerminal.ConnectTerminals(mergeErrorsNode.ErrorInTerminals.ElementAt(0));

            errorInSourceTerminal.ConnectTerminals(mergeErrorsNode.ErrorInTerminals.ElementAt(1));
            mergeErrorsNode.ErrorOutTerminal.ConnectTerminals(errorOutSinkTerminal);

            // Set iterations executed terminal when graph transformation modifies the empty diagram
            var zeroConstant = Constant.Create(mainDiagram, 0, PFTypes.Int32);

            // Iterations Executed always reports 0 for an empty diagram.
            simulationAttributes.IterationsExecutedTerminalMapper.AddSourceTerminal(zeroConstant.OutputTerminal);
        }

        /// <summary>
        /// Given the DFIR root and the connector pane, modifies the ports on the diagram to conform to the way DiaDem plug-in expects the ports.
        /// </summary>
        private static void ModifyPorts(DfirRoot dfirRoot, Diagram diagram, IList<DataAccessor> allPorts,
            ConnectorPane connectorPane, out Terminal iterationsToExecuteSourceTerminal,
            out Terminal errorInSourceTerminal, out Terminal errorOutSinkTerminal)
        {
            // numSeen is the connector pane index across all ports, while numLeftSeen and
            // numRightSeen give the position on each side. With two inputs and one output: Error
            // In 0/L0, Iterations to Execute 1/L1, inputs 2/L2 and 3/L3, Error Out 4/R0,
            // Iterations Executed 5/R1, output 6/R2.
            int numSeen = 0;
            int numLeftSeen = 0;
            int numRightSeen = 0;

            // Required that we pre-cache the terminals of the connector pane
            // because we're about to delete any children from the diagram,
            // which deletes the corresponding clipboard elements, which removes
            // the terminals from the connector pane, which invalidates the enumerator
            var previousConnectorPaneTerminals = connectorPane.ConnectedTerminals.ToArray();

            #region Create Boiler Plate Ports
            // Boiler plate error in terminal, index = 0, on left
            var errorIn = CreatePort(diagram, "Error In", PFTypes.Error, Direction.Output, numSeen++, "L" + numLeftSeen++);
            // Ports created with Direction.Output are sources on the diagram, so the two left
            // boilerplate ports feed values in. The right ports, created with Direction.Input, are
            // sinks.
            errorInSourceTerminal = errorIn.Terminal;

            // Boiler plate iterations to execute, index = 1, on left side
            var numIterations = CreatePort(diagram, "Iterations to Execute", PFTypes.Int32, Direction.Output, numSeen++, "L" + numLeftSeen++);
            iterationsToExecuteSourceTerminal = numIterations.Terminal;
            #endregion

            #region Create Left Terminals From Inputs
            // Re-create the input ports in expected order, left to right

            // Create a map that corresponds the name of the input port on the plug-in's c prototype to the actual data accessors
            foreach (var terminal in previousConnectorPaneTerminals.Where(terminal => terminal.Parameter.CallDirection == ParameterCallDirection.Input))
            {
                var terminalName = terminal.Parameter.Name;

                // The corresponding data accessor
                var dataAccessor = allPorts.Find(p => p.DataItem.Name == terminalName);

                // Update the existing port
                if (dataAccessor != null)
                {
                    // Existing ports drop their default value, while ports made by CreatePort get
                    // the default value of their type.
                    dataAccessor.DataItem.DefaultValue = null;
                    dataAccessor.DataItem.SetConnectorPaneDefaultsFromConfiguration(DataItemConnectorPaneConfiguration.LeftJustified);
                    dataAccessor.DataItem.UpdateConnectorPaneInfo(numSeen++, "L" + numLeftSeen++);
                }
            }
            #endregion

            #region Create Boiler Plate Ports

            // Boiler plate error out terminal, right side
            var errorOut = CreatePort(diagram, "Error Out", PFTypes.Error, Direction.Input, numSeen++, "R" + numRightSeen++);
            errorOutSinkTerminal = errorOut.Terminal;

            // Boiler plate iterations executed, right side
            var numIterationsExecuted = CreatePort(diagram, "Iterations Executed", PFTypes.Int32, Direction.Input, numSeen++, "R" + numRightSeen++);

            // Registered as a sink so the iteration count can be connected to the Iterations
            // Executed port later.
            dfirRoot.GetBehavioralSimulationAttributes().IterationsExecutedTerminalMapper.AddSinkTerminal(numIterationsExecuted.Terminal);
            #endregion

            #region Create Right Terminals From Outputs
            // Re-create the output ports in expected order, left to right
            foreach (ConnectorPaneTerminal terminal in previousConnectorPaneTerminals.Where(terminal => terminal.Parameter.CallDirection == ParameterCallDirection.Output))
            {
                var terminalName = terminal.Parameter.Name;

                // The corresponding data accessor
                var dataAccessor = allPorts.Find(p => p.DataItem.Name == terminalName);

                if (dataAccessor != null)
                {
                    dataAccessor.DataItem.DefaultValue = null;
                    dataAccessor.DataItem.SetConnectorPaneDefaultsFromConfiguration(DataItemConnectorPaneConfiguration.RightJustified);
                    dataAccessor.DataItem.UpdateConnectorPaneInfo(numSeen++, "R" + numRightSeen++);
                }

            }
            #endregion
        }

        /// <summary>
        /// This method given a certain name, direction, type, index, and pane name creates a port on the given diagram
        /// </summary>
        private static DataAccessor CreatePort(Diagram diagram, string name, ValriTor type, Direction direction, int connectorPaneIndex, string connectorPaneName)
        {
            var dataItem = diagram.DfirRoot.CreateDataItem(name, type);
            var accessor = DataAccessor.Create(diagram, dataItem, direction);

            // Sinks (Direction.Input) go on the right and sources on the left, matching the L and
            // R names chosen by ModifyPorts.
            accessor.DataItem.SetConnectorPaneDefaultsFromConfiguration(direction == Direction.Input ?
                DataItemConnectorPaneConfiguration.RightJustified : DataItemConnectorPaneConfiguration.LeftJustified);
            accessor.DataItem.UpdateConnectorPaneInfo(connectorPaneIndex, connectorPaneName);
            accessor.DataItem.DefaultValue = type.CreateDefaultValue();

            return accessor;
        }

        /// <summary>
        /// This method injects a while loop on the passed in diagram and moves the nodes to the WL's execution diagram
        /// It also sets the references from the attributes to the nodes the utilities need to read from later
        /// </summary>
        private static void InjectMainLoopLogic(DfirRoot dfirRoot, Diagram diagram, IEnumerable<Node> nodesToMove)
        {
            #region Overall Loop Injection
            // Put a while loop on the diagram
            var mainLoop = WhileLoop.Create(diagram);
            BehavioralSimulationUtilities.SetSourceModelId(mainLoop, diagram);
            BehavioralSimulationUtilities.Annotate(mainLoop, "Main Loop");

            // Create frames in while loop
            var loopDiagram = mainLoop.Diagram;
            // The frames are chained, so within one pass the prolog completes before execution,
            // and execution completes before the epilog.
            var prologFrame = BehavioralSimulationUtilities.CreateFlatSequenceFrame(loopDiagram, "Prolog");
            var executionFrame = BehavioralSimulationUtilities.CreateFlatSequenceFrame(loopDiagram, "Execution", prologFrame);
            var epilogFrame = BehavioralSimulationUtilities.CreateFlatSequenceFrame(loopDiagram, "Epilog", executionFrame);

            // Move nodes into inner frame
            var movingNodeGroup = new NodeGroup();
            movingNodeGroup.AddNodeList(nodesToMove);
            // Only nodes captured before the ports and case structures were added are moved.
            BehavioralSimulationUtilities.DisconnectAndMoveNodes(movingNodeGroup, executionFrame.Diagram);
            #endregion

            #region Attribute Setting of Diagram References & Potentially Reference Nodes

            var simulationAttributes = dfirRoot.GetBehavioralSimulationAttributes();
            simulationAttributes.MainLoop = mainLoop;
            simulationAttributes.PrologDiagram = prologFrame.Diagram;
            simulationAttributes.ExecutionDiagram = executionFrame.Diagram;
            simulationAttributes.EpilogDiagram = epilogFrame.Diagram;

            // Wire loop termination (note the loop termination is a 2DArray of Booleans so use Index 0 for both indices to specify that the first value is the loop termination value)
            simulationAttributes.LoopTerminationTerminalMapper.AddSinkTerminal(mainLoop.LoopCondition.GetInnerTerminal(0, 0));

            // Create shift registers
            var IterationCountShiftRegister = BehavioralSimulationUtilities.CreateShiftRegister(mainLoop, 1, 0, PFTypes.Int32);

            simulationAttributes.IterationsExecutedTerminalMapper.AddSinkTerminal(IterationCountShiftRegister.AssociatedRightShiftRegister.GetInnerTerminal(0, 0));
            simulationAttributes.CurrentIterationTerminalMapper.AddSourceTerminal(IterationCountShiftRegister.GetInnerTerminal(0, 0));
            #endregion
        }

        /// <summary>
        /// This method injects logic to reset iteration sensitive nodes after all iterations of the main loop have finished
        /// </summary>
        private static void InjectIterationResetLogic(DfirRoot dfirRoot)
        {
            var simulationAttributes = dfirRoot.GetBehavioralSimulationAttributes();

            // Create feedback node pair
            var executionDiagram = simulationAttributes.ExecutionDiagram;
            // The feedback node delays the reset signal by one pass, so
            // MasterIterationResetSourceTerminal gives consumers the reset value from the previous
            // pass.
            var resetSignalFeedbackNode = executionDiagram.CreateScalarFeedbackNode(null, 1, PFTypes.Boolean, "Master Iteration Reset Signal");

            // Create a sandbox for update
            var updateSandbox = executionDiagram.CreateSandbox(null, "Master Iteration Counter Update");

            // Put this logic into the sandbox
            var updateDiagram = updateSandbox.Diagram;

            // The counter computes previous count + 1 when the reset signal is true and + 0
            // otherwise. The sum is stored back and also published as the iterations executed.
            var iterationCounterFeedbackNode = updateDiagram.CreateScalarFeedbackNode(null, 1, PFTypes.Int32, "Iteration Counter");
            var booleanToIntPrimitive = updateDiagram.CreateNode<BooleanTo0Or1Primitive>(null, null, BooleanTo0Or1Primitive.Create);
            var addPrimitive = updateDiagram.CreateNode<AddPrimitive>(null, null, AddPrimitive.Create);
            var updateSandboxOutputTerminal = addPrimitive.XPlusYTerminal;

            // Update loop 
            BehavioralSimulationUtilities.ConnectTerminals(iterationCounterFeedbackNode.OutputNode.OutputTerminal, addPrimitive.XTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(booleanToIntPrimitive.ZeroOrOneTerminal, addPrimitive.YTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(updateSandboxOutputTerminal, iterationCounterFeedbackNode.InputNode.FeedbackTerminal);

            // Setup the BehavioralSimulationAttributes
            simulationAttributes.MasterIterationResetSourceTerminal = resetSignalFeedbackNode.OutputNode.OutputTerminal;

            simulationAttributes.IterationResetTerminalMapper.AddSinkTerminal(booleanToIntPrimitive.BooleanTerminal);
            simulationAttributes.IterationResetTerminalMapper.AddSinkTerminal(resetSignalFeedbackNode.InputNode.FeedbackTerminal);
            simulationAttributes.IterationsExecutedTerminalMapper.AddSourceTerminal(updateSandboxOutputTerminal);

            // The iteration-complete callback receives the updated count from this same sum.
            BehavioralSimulationUtilities.CreateIterationCompleteCallback(updateDiagram, simulationAttributes, updateSandboxOutputTerminal);

            // The main loop stops once the count reaches the requested iterations. With 3
            // requested, the pass that brings the count to 3 ends the loop.
            var isIterationCountGreaterThanNumIterations = IsGreaterOrEqualPrimitive.Create(updateDiagram);
            BehavioralSimulationUtilities.ConnectTerminals(updateSandboxOutputTerminal, isIterationCountGreaterThanNumIterations.XTerminal);
            simulationAttributes.IterationsToExecuteTerminalMapper.AddSinkTerminal(isIterationCountGreaterThanNumIterations.YTerminal);
            simulationAttributes.LoopTerminationTerminalMapper.AddSourceTerminal(isIterationCountGreaterThanNumIterations.IsXGreaterThanEqualToYTerminal);
        }

        /// <summary>
        /// This method injects a call to get the simulation options. It also wires the simulation options to the right terminals.
        /// </summary>
        private static void InjectSimulationOptions(DfirRoot dfirRoot, Diagram diagram, ISimulationOptions simulationOptions)
        {
            var simulationAttributes = dfirRoot.GetBehavioralSimulationAttributes();

            // From here on, diagram refers to the sandbox, so all options logic stays grouped
            // inside it.
            diagram = diagram.CreateSandbox(null, "Simulation Options").Diagram;

            // Create Call Chain
            var sourceCallChain = new CallChain(diagram);
            var qualifiedNameTerminal = sourceCallChain.OutputTerminal;

            // The call chain yields one qualified name per caller level, so its length is the call
            // depth: 1 when this code runs at the top level, more when it is called from other
            // code.
            qualifiedNameTerminal.DataType = PFTypes.StringArray1D;

            // Connect call chain to the array size primitive to find the depth of the call chain
            var arraySize = ArraySizePrimitive.Create(diagram);
            var arraySizeTerminal = arraySize.SizeTerminal;
            qualifiedNameTerminal.ConnectTerminals(arraySize.ArrayTerminal);

            // If the qualifier size() = 1, call root simulation options
            // If the qualifier size() > 1, use fixed simulation options for a nested call
            var isArraySizeEqualTo1 = IsEqualPrimitive.Create(diagram);
            var isArraySizeEqualTo1XTerminal = isArraySizeEqualTo1.XTerminal;
            var isArraySizeEqualTo1YTerminal = isArraySizeEqualTo1.YTerminal;
            var isArraySizeEqualTo1Terminal = isArraySizeEqualTo1.IsXEqualToYTerminal;
            arraySizeTerminal.ConnectTerminals(isArraySizeEqualTo1XTerminal);
            // The depth is compared with an unsigned constant 1.
            diagram.CreateAndConnectConstant(1u, PFTypes.UInt32, isArraySizeEqualTo1YTerminal);
            var qualifierConditionTerminal = isArraySizeEqualTo1Terminal;

            // The depth itself is also exported for later steps.
            simulationAttributes.CallChainDepthTerminalMapper.AddSourceTerminal(arraySize.SizeTerminal);

            // Create case structure to decide which simulation options to use
            Diagram rootCaseDiagram;
            Diagram nestedCaseDiagram;
            CaseStructure mainCaseStructure =
                diagram.CreateBooleanCaseStructure(null, "Simulation Mode", out rootCaseDiagram, out nestedCaseDiagram);
            qualifierConditionTerminal.ConnectTerminals(mainCaseStructure.Selector.GetOuterTerminal(0));

            // Create tunnel outputs for the method call results to be passed out of the simulation options case structure
            Tunnel sessionIdOutputTunnel = mainCaseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.UInt32, PFTypes.UInt32);
            Tunnel contextOutputTunnel = mainCaseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            Tunnel modeOutputTunnel = mainCaseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);

            // Create GetSimulationOptions method call type
            var getSimulationOptionsMethodCallBuilder =
                new NativeMethodTypeBuilder(
                    SimulationOperations.NativeMethods.SimulationSupportDllPathForScriptedMethodCalls,
                    "GetSimulationOptions",
                    System.Runtime.InteropServices.CallingConvention.Cdecl)
                {
                    ReturnType = PFTypes.Void
                };
            // Parameter order matters. GetTerminals returns terminals in this order, and indices 0
            // to 4 below rely on it.
            getSimulationOptionsMethodCallBuilder.AddParameter(NativeMethodParameterType.CString, "Qualified Name");
            getSimulationOptionsMethodCallBuilder.AddParameter(PFTypes.UInt32.MakePointer(), "Session ID");
            getSimulationOptionsMethodCallBuilder.AddParameter(PFTypes.Int32.MakePointer(), "Context");
            getSimulationOptionsMethodCallBuilder.AddParameter(PFTypes.Int32.MakePointer(), "Mode");
            getSimulationOptionsMethodCallBuilder.AddParameter(PFTypes.Int32.MakePointer(), "Iterations to Execute");
            var getSimulationOptionsMethodCallType = getSimulationOptionsMethodCallBuilder.CreateNativeMethodType();

            // Create the call node
            var getSimulationOptionsMethodCallExtendedQualifiedName = NativeMethodType.GetExtendedQualifiedName(getSimulationOptionsMethodCallType);
            var getSimulationOptionsMethodCallNode =
                MethodCall.CreateWithErrorTerminals(rootCaseDiagram,
                    getSimulationOptionsMethodCallType,
                    getSimulationOptionsMethodCallExtendedQualifiedName.CreateCompilableDefinitionName());
            BehavioralSimulationUtilities.SetSourceModelId(getSimulationOptionsMethodCallNode, rootCaseDiagram);

            // Wire the simulation options string into the call node and the outputs in the tunnels 
            var terminalInfoList = BehavioralSimulationUtilities.GetTerminals(getSimulationOptionsMethodCallNode);
            var simulationOptionsStringTerminals = terminalInfoList[0];
            var sessionIdTerminals = terminalInfoList[1];
            var contextTerminals = terminalInfoList[2];
            var modeTerminals = terminalInfoList[3];
            var iterationsToExecuteTerminals = terminalInfoList[4];

            // Create a constant for the name of the simulation options and wire it to the call node
            var qualifiedNameConstant = rootCaseDiagram.CreateAndConnectConstant(
               simulationOptions.QualifiedName,
               PFTypes.String,
               simulationOptionsStringTerminals.Input);

            // The pointer parameters take these zeros as inputs. The values written by the native
            // call come out of the Output terminals.
            var sessionIdConstant = rootCaseDiagram.CreateAndConnectConstant(
                (UInt32)0,
                PFTypes.UInt32,
                sessionIdTerminals.Input);

            var contextConstant = rootCaseDiagram.CreateAndConnectConstant(
                0,
                PFTypes.Int32,
                contextTerminals.Input);

            var modeConstant = rootCaseDiagram.CreateAndConnectConstant(
                0,
                PFTypes.Int32,
                modeTerminals.Input);

            var iterationsToExecuteConstant = rootCaseDiagram.CreateAndConnectConstant(
                0,
                PFTypes.Int32,
                iterationsToExecuteTerminals.Input);

            var getSimulationOptionsMethodCallIndex = rootCaseDiagram.Index;

            sessionIdTerminals.Output.ConnectTerminals(sessionIdOutputTunnel.GetInnerTerminal(getSimulationOptionsMethodCallIndex));
            contextTerminals.Output.ConnectTerminals(contextOutputTunnel.GetInnerTerminal(getSimulationOptionsMethodCallIndex));
            modeTerminals.Output.ConnectTerminals(modeOutputTunnel.GetInnerTerminal(getSimulationOptionsMethodCallIndex));

            // For a nested call chain, the outputs of the case structure get fixed values,
            // since every tunnel must be wired in all cases
            var nestedSimulationOptionsIndex = nestedCaseDiagram.Index;
            // Nested calls get fixed options without calling native code: session ID
            // uint.MaxValue, context 1, mode 0.
            var nestedSimulationOptionsSessionIdConstant = nestedCaseDiagram.CreateAndConnectConstant(
                uint.MaxValue,
                PFTypes.UInt32,
                sessionIdOutputTunnel.GetInnerTerminal(nestedSimulationOptionsIndex));
            var nestedSimulationOptionsContextConstant = nestedCaseDiagram.CreateAndConnectConstant(
                1,
                PFTypes.Int32,
                contextOutputTunnel.GetInnerTerminal(nestedSimulationOptionsIndex));
            var nestedSimulationOptionsModeConstant = nestedCaseDiagram.CreateAndConnectConstant(
                0,
                PFTypes.Int32,
                modeOutputTunnel.GetInnerTerminal(nestedSimulationOptionsIndex));

            simulationAttributes.SessionIdTerminalMapper.AddSourceTerminal(sessionIdOutputTunnel.GetOuterTerminal());
            simulationAttributes.SimulationContextTerminalMapper.AddSourceTerminal(contextOutputTunnel.GetOuterTerminal());
            simulationAttributes.SimulationModeTerminalMapper.AddSourceTerminal(modeOutputTunnel.GetOuterTerminal());
            // The interactive iteration count is taken directly from the native call's output in
            // the root case.
            simulationAttributes.InteractiveIterationsToExecuteTerminalMapper.AddSourceTerminal(iterationsToExecuteTerminals.Output);
        }

        /// <summary>
        /// This method injects input port logic.
        /// For each input port it sets it's default.
        /// For the interactive runs it adds ports on the main loop to perform data sourcing.
        /// For the programmatic runs it adds tunnels on a casing structure to input the data set by a compatible client.
        /// </summary>
        private static Terminal InjectInputPortLogic(DfirRoot dfirRoot, Diagram diagram, Terminal iterationsToExecuteSourceTerminal, IReadOnlyCollection<DataAccessor> inputPorts)
        {
            var simulationAttributes = dfirRoot.GetBehavioralSimulationAttributes();

            Diagram interactiveCaseDiagram;
            Diagram programmaticCaseDiagram;
            CaseStructure executionContextCaseStructure = diagram.CreateExecutionContextCaseStructure("Input Port Execution Context",
                out interactiveCaseDiagram, out programmaticCaseDiagram);

            // Create iterations to execute tunnel
            var interactiveIterationsToExecuteTunnel = executionContextCaseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);

            // Programmatic case
            var programmaticIndex = programmaticCaseDiagram.Index;
            var programmaticIterationsToExecuteInputTerminal = interactiveIterationsToExecuteTunnel.GetInnerTerminal(programmaticIndex);

            // Interactive case
            var interactiveIndex = interactiveCaseDiagram.Index;
            var interactiveIterationsToExecuteInputTerminal = interactiveIterationsToExecuteTunnel.GetInnerTerminal(interactiveIndex);

            Tunnel errorTunnel;
            Terminal errorCodeInputTerminal;
            Terminal interactiveTerminalForMerge;

            // With no input ports there is nothing to validate. The count is max(requested, 1), so
            // a request of 0 or less runs once and a request of 5 runs 5, and a no-error constant
            // is returned.
            if (inputPorts.IsEmpty())
            {
                // Pass the iterations to execute to the interactive terminals
                iterationsToExecuteSourceTerminal.ConnectTerminals(programmaticIterationsToExecuteInputTerminal);
                simulationAttributes.InteractiveIterationsToExecuteTerminalMapper.AddSinkTerminal(interactiveIterationsToExecuteInputTerminal);

                // Determine the max between the iterations to execute control and 1
                var maxPrimitive = MaxAndMinPrimitive.Create(diagram);
                var maxPrimitiveXTerminal = maxPrimitive.XTerminal;
                var maxPrimitiveYTerminal = maxPrimitive.YTerminal;
                interactiveIterationsToExecuteTunnel.GetOuterTerminal().ConnectTerminals(maxPrimitiveXTerminal);
                var oneConstantOnDiagram = diagram.CreateAndConnectConstant(1, PFTypes.Int32, maxPrimitiveYTerminal);

                simulationAttributes.IterationsToExecuteTerminalMapper.AddSourceTerminal(maxPrimitive.MaxTerminal);

                return BehavioralSimulationUtilities.CreateNoErrorConstant(diagram).OutputTerminal;
            }
            else
            {
                // Create error tunnel
                errorTunnel = executionContextCaseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);

                // Get the error inputs for inputting them into the error merge node in the future
                errorCodeInputTerminal = errorTunnel.GetInnerTerminal(programmaticIndex);
                interactiveTerminalForMerge = errorTunnel.GetInnerTerminal(interactiveIndex);
            }

            // For each input port, wire the corresponding sourcing primitive to each case if it exists
            foreach (var inputPort in inputPorts)
            {

                var inputPortDataType = inputPort.Terminal.DataType;
                var inputPortAttributes = dfirRoot.GetDataAccessorAttributes(inputPort);

                // Set tunnel for incoming single element simulation data and nil or outgoing simulation data
                var nt = BehavioralSimulationUtilities.ExpandTypeToOneHigherDimension(inputPortDataType);
                inputPortAttributes.SimulationInputTunnel = executionContextCaseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, nt, nt);

                var expandedInputPortDataType = BehavioralSimulationUtilities.GetElementDataType(inputPortDataType).MakeArray();
                inputPortAttributes.SimulationOutputTunnel = executionContextCaseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, expandedInputPortDataType, expandedInputPortDataType);

                // Do not create parameter value mappers for plug-ins which do not have hardware linked parameters
                if (BehavioralSimulationUtilities.IsParameterPort(inputPort))
                {
                    simulationAttributes.ParameterValueTerminalMapper.AddSourceTerminal(inputPortAttributes.ParameterIdentifier,
                        inputPortAttributes.SimulationOutputTunnel.GetOuterTerminal());
                }
            }

            // Inject the programmatic port logic and remember the error terminal
            InjectInputPortProgrammaticLogic(dfirRoot, programmaticCaseDiagram, inputPorts, iterationsToExecuteSourceTerminal,
                programmaticIterationsToExecuteInputTerminal, errorCodeInputTerminal);

            // Hook up the teminals used to assert that this is the interactive use-case
            InjectInputPortInteractiveLogic(dfirRoot, interactiveCaseDiagram, inputPorts, interactiveIterationsToExecuteInputTerminal, interactiveTerminalForMerge);

            // The iteration count comes from the context structure's tunnel, whichever case
            // supplied it.
            simulationAttributes.IterationsToExecuteTerminalMapper.AddSourceTerminal(interactiveIterationsToExecuteTunnel.GetOuterTerminal());

            // Once ports exist, the combined validation error from both cases is returned.
            return errorTunnel.GetOuterTerminal();
        }

        /// <summary>
        /// This method injects the programmatic input port logic onto the diagram specified: the caller's data for each
        /// input port (one row per token when the port carries arrays) is validated against the requested iterations and
        /// handed on, as one array of elements, to the port's simulation output tunnel.
        /// </summary>
        private static void InjectInputPortProgrammaticLogic(DfirRoot dfirRoot, Diagram diagram, IReadOnlyCollection<DataAccessor> inputPorts,
            Terminal iterationsToExecuteSourceTerminal, Terminal iterationsToExecuteSinkTerminal, Terminal errorSinkTerminal)
        {
            foreach (var inputPort in inputPorts)
            {
                var inputPortAttributes = dfirRoot.GetDataAccessorAttributes(inputPort);
                var programmaticDataTerminal = inputPortAttributes.SimulationInputTunnel.GetInnerTerminal(diagram.Index);
                var outputTerminal = inputPortAttributes.SimulationOutputTunnel.GetInnerTerminal(diagram.Index);
                inputPortAttributes.SimulationValidationSourceTerminal = programmaticDataTerminal;

                if (programmaticDataTerminal.DataType.Equals(outputTerminal.DataType))
                {
                    programmaticDataTerminal.ConnectTerminals(outputTerminal);
                    continue;
                }

                // Rows of array tokens become one array of elements: reshaped to the product of the dimension sizes.
                var arraySize = ArraySizePrimitive.Create(diagram);
                var elementCount = MultiplyArrayElementsPrimitive.Create(diagram);
                var reshape = ReshapeArrayNode.Create(diagram, 1);
                programmaticDataTerminal.ConnectTerminals(arraySize.ArrayTerminal, reshape.ArrayInTerminal);
                arraySize.SizeTerminal.ConnectTerminals(elementCount.NumericArrayTerminal);
                elementCount.ProductTerminal.ConnectTerminals(reshape.GetDimensionSizeTerminal(0));
                reshape.ArrayOutTerminal.ConnectTerminals(outputTerminal);
            }

            // The requested iteration count feeds the validation, which writes the count to execute to the sink.
            var inputValidationTerminalsList = InjectInputPortValidationLogic(dfirRoot, diagram, inputPorts, iterationsToExecuteSinkTerminal, errorSinkTerminal, SimulationContext.Programmatic);
            iterationsToExecuteSourceTerminal.ConnectTerminals(inputValidationTerminalsList);
        }

        /// <summary>
        /// This method injects the interactive input port logic onto the diagram specified
        /// </summary>
        private static void InjectInputPortInteractiveLogic(DfirRoot dfirRoot, Diagram diagram, IReadOnlyCollection<DataAccessor> inputPorts, Terminal iterationsToExecuteSinkTerminal, Terminal errorSinkTerminal)
        {
            var simulationAttributes = dfirRoot.GetBehavioralSimulationAttributes();

            // Generate data for each input port based on its data initialization
            foreach (var inputPort in inputPorts)
            {
                var inputPortTerminal = inputPort.Terminal;

                // Get the non-expanded base type
                var inputPortAttributes = dfirRoot.GetDataAccessorAttributes(inputPort);
                var parameterInitialization = dfirRoot.GetActorAttributes(inputPort).DataInitialization;
                var elementInputPortDataType = BehavioralSimulationUtilities.GetElementDataType(inputPortTerminal.DataType);

                // Expanded data type
                var expandedElementInputPortDataType = elementInputPortDataType.MakeArray();

                Terminal interactiveSimulationInputTerminal;
                // Default and Explicit both become a constant parsed from the initialization data;
                // Random builds a generator loop.
                switch (parameterInitialization.DataSource)
                {
                    case DataSourceType.Default:
                    case DataSourceType.Explicit:
                        var parsedDataValues = new ParsedDataValues(parameterInitialization);
                        interactiveSimulationInputTerminal = Constant.Create(diagram, parsedDataValues.GetFlattenedCompatibleData(),
                            expandedElementInputPortDataType).OutputTerminal;
                        break;

                    case DataSourceType.Random:

                        // Create a for loop to generate an array of random values.
                        // The actor attribute FiringsPerIteration is used for finding the size of the array.
                        var randomArrayForLoop = diagram.CreateNode<ForLoop>(null, "Generate Random Data", ForLoop.Create);
                        var randomArrayForLoopTunnel = randomArrayForLoop.CreateTunnel(Direction.Output, TunnelMode.Auto, elementInputPortDataType, expandedElementInputPortDataType);
                        interactiveSimulationInputTerminal = randomArrayForLoopTunnel.GetOuterTerminal();

                        // Find the maximum firings
                        // Max to make sure at least one firing, even for the case when there are no input ports
                        var maxFirings = MaxAndMinPrimitive.Create(diagram);
                        var numberOfIterationsMultP = MultiplyPrimitive.Create(diagram);

                        // ElementsPerFiring can be used since input ports are 1-D
                        var firingsPerTransactionInt = (int)(inputPortTerminal.GetElementsPerFiring() * DspDiagramDfirUtilities.GetActorAttributes(inputPortTerminal.ParentNode).FiringsPerIteration.MaximumValue);
                        simulationAttributes.InteractiveIterationsToExecuteTerminalMapper.AddSinkTerminal(maxFirings.XTerminal);
                        diagram.CreateAndConnectConstant(1, PFTypes.Int32, maxFirings.YTerminal);
                        maxFirings.MaxTerminal.ConnectTerminals(numberOfIterationsMultP.YTerminal);
                        diagram.CreateAndConnectConstant(firingsPerTransactionInt, PFTypes.Int32, numberOfIterationsMultP.XTerminal);
                        numberOfIterationsMultP.XTimesYTerminal.ConnectTerminals(randomArrayForLoop.LoopMax.Terminals[0]);

                        // Generate random noise
                        Terminal randomSourceTerminal = BehavioralSimulationUtilities.IsParameterPort(inputPort)
                            ? InjectParameterPortRandomNumberGeneratorLogic(randomArrayForLoop.Diagram, inputPort)
                            : InjectRandomNumberGeneratorLogic(randomArrayForLoop.Diagram, elementInputPortDataType);
                        randomSourceTerminal.ConnectTerminals(randomArrayForLoopTunnel.GetInnerTerminal());
                        break;

                    default:
                        // Any other DataSource value aborts the build.
                        throw new SimulationException("Undefined DataSource enumeration value");
                }

                // Both branches end with the same 1-D element type that the output tunnel carries.
                interactiveSimulationInputTerminal.DataType = expandedElementInputPortDataType;


                // Modify the data type of the validation source based on the interactive type

                // Used by the default interactive and simulation modes
                inputPortAttributes.SimulationValidationSourceTerminal = interactiveSimulationInputTerminal;

                // Wire the interactive validation source to the interactive input port, the interactive input ports MUST have an interactive validation source
                interactiveSimulationInputTerminal.ConnectTerminals(inputPortAttributes.SimulationOutputTunnel.GetInnerTerminal(diagram.Index));
            }

            // Inject input port validation processing to the diagram
            // Return a list of terminals that should be ANDed together to validate the input
            var inputValidationTerminalsList = InjectInputPortValidationLogic(dfirRoot, diagram, inputPorts, iterationsToExecuteSinkTerminal, errorSinkTerminal, SimulationContext.Interactive);

            # region Phase II.a

            // Both returned terminals take the interactive requested iteration count.
            inputValidationTerminalsList.ForEach(sinkTerminal => simulationAttributes.InteractiveIterationsToExecuteTerminalMapper.AddSinkTerminal(sinkTerminal));

            #endregion
        }

        /// <summary>
        /// This method injects the input validation logic into a diagram for an input port.
        /// </summary>
        /// <param name="dfirRoot">Specifies the DFIR root to be modified.</param>
        /// <param name="diagram">Specifies the diagram into which to inject the input validation logic.</param>
        /// <param name="inputPorts">Specifies an enumeration of data accessors for the input ports of the plug-in.</param>
        /// <param name="iterationsToExecuteSinkTerminal">Specifies the iterations to execute as requested by the client.</param>
        /// <param name="errorSinkTerminal">Specifies a place to which to write an error if something is wrong.</param>
        /// <param name="context">Specifies the simulation mode for which this method is generating logic.</param>
        /// <returns>A list of terminals to be ANDed together as proof that the input validation logic on this diagram worked.</returns>
        private static List<Terminal> InjectInputPortValidationLogic(DfirRoot dfirRoot, Diagram diagram,
            IReadOnlyCollection<DataAccessor> inputPorts, Terminal iterationsToExecuteSinkTerminal,
            Terminal errorSinkTerminal, SimulationContext context)
        {
            // Create sandbox
            diagram = diagram.CreateSandbox(null, "Input Validation Logic").Diagram;

            // The parameterized path is chosen whenever the root has any parameter ports, whether
            // or not they also appear in inputPorts.
            if (dfirRoot.GetParameterPortsInCanonicalOrder().Any())
            {
                return InjectParameterizedInputPortValidationLogic(dfirRoot, diagram, inputPorts, iterationsToExecuteSinkTerminal, errorSinkTerminal, context);
            }
            else
            {
                return InjectNonParameterizedInputPortValidationLogic(dfirRoot, diagram, inputPorts, iterationsToExecuteSinkTerminal, errorSinkTerminal, context);
            }
        }

        /// <summary>
        /// This method injects the input validation logic into a diagram for an input port.
        /// </summary>
        /// <param name="dfirRoot">Specifies the DFIR root to be modified.</param>
        /// <param name="diagram">Specifies the diagram into which to inject the input validation logic.</param>
        /// <param name="inputPorts">Specifies an enumeration of data accessors for the input ports of the plug-in.</param>
        /// <param name="iterationsToExecuteSinkTerminal">Specifies the iterations to execute as requested by the client.</param>
        /// <param name="errorSinkTerminal">Specifies a place to which to write an error if something is wrong.</param>
        /// <param name="context">Specifies the simulation mode for which this method is generating logic.</param>
        /// <returns>A list of terminals to be ANDed together as proof that the input validation logic on this diagram worked.</returns>
        private static List<Terminal> InjectNonParameterizedInputPortValidationLogic(DfirRoot dfirRoot, Diagram diagram,
            IReadOnlyCollection<DataAccessor> inputPorts, Terminal iterationsToExecuteSinkTerminal,
            Terminal errorSinkTerminal, SimulationContext context)
        {
            // A list of terminals to be ANDed together as proof that the input validation logic on this diagram worked
            var inputValidationTerminalsList = new List<Terminal>();

            #region Phase I
            // Same request rule as in the parameterized path. The X input of this test and the F
            // input of the select below are returned to the caller, which feeds both with the
            // requested iteration count.
            var isLessThanOrEqualTo0 = IsLessOrEqualTo0Primitive.Create(diagram);
            var isLessThanOrEqualTo0XTerminal = isLessThanOrEqualTo0.XTerminal;
            inputValidationTerminalsList.Add(isLessThanOrEqualTo0XTerminal);

            // For each input port, determine if it has enough data based on the iterations to execute
            // Set this value to the default value if the user passes in a value less than or equal to zero for actual number of iterations
            var selectPrimitive = SelectPrimitive.Create(diagram);
            isLessThanOrEqualTo0.IsXLessThanEqualTo0Terminal.ConnectTerminals(selectPrimitive.STerminal);
            inputValidationTerminalsList.Add(selectPrimitive.FTerminal);

            // Build array to store # of elements per iteration for each port
            var numNeededPerInputPort = new int[inputPorts.Count];
            // numNeededPerInputPort[i] and build-array input i come from the same port, because
            // both loops walk inputPorts with the same index. The element-wise divide below
            // depends on that pairing.
            inputPorts.ForEach((inputPort, i) =>
                {
                    numNeededPerInputPort[i] = GetTokensPerIteration(context, inputPort);
                });

            var numNeededPerInputPortConst = Constant.Create(diagram, numNeededPerInputPort);

            var inputValidTerminals = new List<Terminal>();
            BuildArrayNode buildArray = BuildArrayNode.Create(diagram, inputPorts.Count, false);
            inputPorts.ForEach((inputPort, i) =>
                {
                    // Get the terminal that was just built with the simulation inputs from above
                    var inputPortTerminal = inputPort.Terminal;
                    var simulationInputTerminal =
                        dfirRoot.GetDataAccessorAttributes(inputPort).SimulationValidationSourceTerminal;

                    // Find the size of the simulation input terminal, which the user should always pass in as a 1-D array
                    var unDimTerminalArraySize = ArraySizePrimitive.Create(diagram);
                    simulationInputTerminal.ConnectTerminals(unDimTerminalArraySize.ArrayTerminal);
                    var arraySizeTerminal = unDimTerminalArraySize.SizeTerminal;

                    // 2-D array handling
                    if ((context == SimulationContext.Programmatic) &&
                        inputPortTerminal.DataType.IsArray())
                    {
                        // For multidimensional arrays, get the secondDimArraySize, which should be the first <element count>
                        var twoDimTerminalArraySize = ArrayIndexNode.Create(
                            diagram,
                            numberOfDimensions: 1,
                            numberOfChunks: 2);
                        arraySizeTerminal.ConnectTerminals(twoDimTerminalArraySize.ArrayInTerminal);

                        // Connect the actual element count
                        arraySizeTerminal = twoDimTerminalArraySize.GetElementOutTerminal(0);
                        var actualElementCountTerminal = twoDimTerminalArraySize.GetElementOutTerminal(1);

                        // Compare the actual element count to the expected elements per token
                        var expectedElementsPerToken = (int)inputPortTerminal.GetElementsPerToken();

                        var isExpectedElementCount = IsEqualPrimitive.Create(diagram);
                        actualElementCountTerminal.ConnectTerminals(isExpectedElementCount.XTerminal);
                        diagram.CreateAndConnectConstant(expectedElementsPerToken,
                            PFTypes.Int32,
                            isExpectedElementCount.YTerminal);

                        inputValidTerminals.Add(isExpectedElementCount.IsXEqualToYTerminal);
                    }

                    // Wire element count out to the build array prim
                    arraySizeTerminal.ConnectTerminals(buildArray.GetElementInTerminal(i));
                });

            // The element-wise quotient followed by the minimum gives the number of iterations the
            // scarcest port supports. Example: sizes [100, 30] with needs [10, 5] give quotients
            // [10, 6], so 6 iterations are available. Remainders are dropped.
            var quotientAndRemainderPrimitive = QuotientAndRemainderPrimitive.Create(diagram);
            var maxAndMinPrimitive = ArrayMaxAndMinPrimitive.Create(diagram);

            // Divide the number of elements each input had by the number needed per iteration.
            // The tokens per iteration is a constant array with the same size as the number of input ports.
            buildArray.ArrayOutTerminal.ConnectTerminals(quotientAndRemainderPrimitive.XTerminal);
            numNeededPerInputPortConst.OutputTerminal.ConnectTerminals(quotientAndRemainderPrimitive.YTerminal);

            // The port with the least amount of available iterations will determine the number we use
            quotientAndRemainderPrimitive.QuotientTerminal.ConnectTerminals(maxAndMinPrimitive.ArrayTerminal);

            // Wire the minimum iterations available to the select primitive to determine if actualIterations > 0
            var actualIterationsTerminal = maxAndMinPrimitive.MinValueTerminal;
            actualIterationsTerminal.ConnectTerminals(selectPrimitive.TTerminal);

            // Wire either the actual terminals or the default number of iterations to the transaction execute return value
            var isActualIterationsLessThanOrEqualToNumIterations = IsLessOrEqualPrimitive.Create(diagram);
            // The selected count feeds both the comparison and the iterations-to-execute sink.
            selectPrimitive.SelectTrueOrFalseTerminal.ConnectTerminals(isActualIterationsLessThanOrEqualToNumIterations.XTerminal, iterationsToExecuteSinkTerminal);
            actualIterationsTerminal.ConnectTerminals(isActualIterationsLessThanOrEqualToNumIterations.YTerminal);

            Terminal hasSufficientInputDataTerminal = isActualIterationsLessThanOrEqualToNumIterations.IsXLessThanEqualToYTerminal;

            // If doing programmatic runs, there will be more validation:
            // Do NOT insert boolean ANDs unless input validation is relevent
            if (!inputValidTerminals.IsEmpty())
            {
                inputValidTerminals.Add(isActualIterationsLessThanOrEqualToNumIterations.IsXLessThanEqualToYTerminal);

                var inputValidAndIndex = CompoundArithmeticNode.Create(diagram, inputValidTerminals.Count,
                        CompoundArithmeticNodeMode.And);

                // Wire the and node
                inputValidTerminals.ForEach(
                    (terminal, i) => BehavioralSimulationUtilities.ConnectTerminals(
                        inputValidTerminals[i],
                        inputValidAndIndex.InputTerminals[i]));

                hasSufficientInputDataTerminal = inputValidAndIndex.OutputTerminal;
            }

            // The selected count is what the zero check tests. A run with no input data and a
            // request of 0 or less therefore ends in the insufficient-data error, even though the
            // ≤ comparison passes (0 ≤ 0).
            diagram.InjectEnoughIterationsBooleanCaseStructure(selectPrimitive.SelectTrueOrFalseTerminal,
                hasSufficientInputDataTerminal, errorSinkTerminal);

            #endregion

            return inputValidationTerminalsList;
        }

        /// <summary>
        /// This method injects the input validation logic into a diagram when the plug-in has parameter ports.
        /// A while loop steps through the input data until a port runs out of tokens or a parameter value is not in its domain.
        /// </summary>
        /// <param name="dfirRoot">Specifies the DFIR root to be modified.</param>
        /// <param name="diagram">Specifies the diagram into which to inject the input validation logic.</param>
        /// <param name="inputPorts">Specifies an enumeration of data accessors for the input ports of the plug-in.</param>
        /// <param name="actualIterationsSinkTerminal">Specifies where to write the number of iterations to execute.</param>
        /// <param name="errorSinkTerminal">Specifies a place to which to write an error if something is wrong.</param>
        /// <param name="context">Specifies the simulation mode for which this method is generating logic.</param>
        /// <returns>A list of terminals to be ANDed together as proof that the input validation logic on this diagram worked.</returns>
        private static List<Terminal> InjectParameterizedInputPortValidationLogic(DfirRoot dfirRoot, Diagram diagram,
            IReadOnlyCollection<DataAccessor> inputPorts, Terminal actualIterationsSinkTerminal,
            Terminal errorSinkTerminal, SimulationContext context)
        {
            // A list of terminals to be ANDed together as proof that the input validation logic on this diagram worked
            var inputValidationTerminalsList = new List<Terminal>();

            var parameterPorts = dfirRoot.GetParameterPortsInCanonicalOrder().ToList();
            var nonParameterPorts = inputPorts.Where(accessor => !BehavioralSimulationUtilities.IsParameterPort(accessor)).ToList();

            // The loop runs until any of the stop conditions is true
            var iterativeWhileLoop = WhileLoop.Create(diagram);
            var loopDiagram = iterativeWhileLoop.Diagram;
            // Sized for every stop condition. Each port adds one condition for running out of
            // data, and invalid parameter values add one more. With several parameter ports, their
            // invalid flags share that extra input through an OR node; with a single parameter
            // port, its flag takes the input directly. Either way, P parameter ports plus N other
            // ports use P + N + 1 = inputPorts.Count + 1 inputs, provided the parameter ports are
            // among inputPorts.
            var stopConditionOrNode = CompoundArithmeticNode.Create(loopDiagram, inputPorts.Count + 1, CompoundArithmeticNodeMode.Or);
            var stopConditionIndex = 0;

            // The configuration-index logic is built only when some non-parameter port has firings
            // per iteration that depend on the parameters. Otherwise
            // configurationIndexSourceTerminal stays null and is never used.
            bool hasParameterizedFirings = nonParameterPorts.Any(port => BehavioralSimulationUtilities.IsFiringsPerIterationParameterized(port));

            BuildArrayNode configurationIndexBuildArray = null;
            Terminal configurationIndexSourceTerminal = null;
            if (hasParameterizedFirings)
            {
                configurationIndexBuildArray = loopDiagram.InjectConfigurationIndexGeneralLogic(parameterPorts, out configurationIndexSourceTerminal);
            }

            // LastValue keeps the flag from the final pass. An invalid value also feeds the stop
            // condition, so the pass that finds it is the final pass and its flag is the one
            // passed out.
            var invalidParameterValueTunnel = iterativeWhileLoop.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Boolean, PFTypes.Boolean);

            // With more than one parameter port, the invalid parameter values are ORed together first
            CompoundArithmeticNode invalidParameterValueOrNode = null;
            if (parameterPorts.Count > 1)
            {
                invalidParameterValueOrNode = CompoundArithmeticNode.Create(loopDiagram, parameterPorts.Count, CompoundArithmeticNodeMode.Or);
                BehavioralSimulationUtilities.ConnectTerminals(
                    invalidParameterValueOrNode.OutputTerminal,
                    stopConditionOrNode.InputTerminals[stopConditionIndex],
                    invalidParameterValueTunnel.GetInnerTerminal());
                stopConditionIndex++;
            }

            var notFoundConstant = Constant.Create(loopDiagram, -1, PFTypes.Int32);
            var parameterIndex = 0;
            foreach (var parameterPort in parameterPorts)
            {
                var parameterPortAttributes = dfirRoot.GetDataAccessorAttributes(parameterPort);
                Terminal arrayWidthTerminal;
                Terminal tokenCountTerminal;
                var tokenCountShiftRegister = diagram.WirePortSizeToWhileLoopShiftRegister(parameterPortAttributes, parameterPort,
                    iterativeWhileLoop, context, out arrayWidthTerminal, out tokenCountTerminal);

                // Count down the remaining tokens, stop when there are none left
                var decrementPrimitive = DecrementPrimitive.Create(loopDiagram);
                BehavioralSimulationUtilities.ConnectTerminals(tokenCountShiftRegister.GetInnerTerminal(0, 0), decrementPrimitive.XTerminal);
                var isOutOfTokens = IsLessThan0Primitive.Create(loopDiagram);
                BehavioralSimulationUtilities.ConnectTerminals(
                    decrementPrimitive.XMinus1Terminal,
                    isOutOfTokens.XTerminal,
                    tokenCountShiftRegister.AssociatedRightShiftRegister.GetInnerTerminal(0, 0));
                BehavioralSimulationUtilities.ConnectTerminals(isOutOfTokens.IsXLessThan0Terminal, stopConditionOrNode.InputTerminals[stopConditionIndex]);
                stopConditionIndex++;

                // Look up the current parameter value in the domain of the parameter port
                var domainConstant = loopDiagram.InjectDomainDataConstantOnDiagram(parameterPort);
                var arrSearchPrimitive = Search1DArrayPrimitive.Create(loopDiagram);
                BehavioralSimulationUtilities.ConnectTerminals(domainConstant.OutputTerminal, arrSearchPrimitive.OneDArrayTerminal);
                var parameterValueTunnel = iterativeWhileLoop.CreateTunnel(Direction.Input, TunnelMode.Auto, PFTypes.Int32, PFTypes.Int32);
                BehavioralSimulationUtilities.ConnectTerminals(parameterValueTunnel.GetInnerTerminal(), arrSearchPrimitive.ElementTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(parameterPortAttributes.SimulationValidationSourceTerminal, parameterValueTunnel.GetOuterTerminal());

                // The domain position of this port goes into slot parameterIndex of the
                // configuration index. This is the same canonical order used for the weights, so
                // parameterized firings can be looked up correctly on each pass.
                if (hasParameterizedFirings)
                {
                    BehavioralSimulationUtilities.ConnectTerminals(arrSearchPrimitive.IndexOfElementTerminal, configurationIndexBuildArray.GetElementInTerminal(parameterIndex));
                }

                // A value is invalid if it is not in the domain while there are still tokens left
                var isNotInDomain = IsEqualPrimitive.Create(loopDiagram);
                BehavioralSimulationUtilities.ConnectTerminals(notFoundConstant.OutputTerminal, isNotInDomain.XTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(arrSearchPrimitive.IndexOfElementTerminal, isNotInDomain.YTerminal);
                var isInvalidValue = AndPrimitive.Create(loopDiagram);
                var hasTokens = NotPrimitive.Create(loopDiagram);
                BehavioralSimulationUtilities.ConnectTerminals(hasTokens.IsNotXTerminal, isInvalidValue.YTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(isOutOfTokens.IsXLessThan0Terminal, hasTokens.XTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(isNotInDomain.IsXEqualToYTerminal, isInvalidValue.XTerminal);

                if (invalidParameterValueOrNode != null)
                {
                    BehavioralSimulationUtilities.ConnectTerminals(isInvalidValue.IsXAndYTerminal, invalidParameterValueOrNode.InputTerminals[parameterIndex]);
                }
                else
                {
                    BehavioralSimulationUtilities.ConnectTerminals(
                        isInvalidValue.IsXAndYTerminal,
                        stopConditionOrNode.InputTerminals[stopConditionIndex],
                        invalidParameterValueTunnel.GetInnerTerminal());
                    stopConditionIndex++;
                }

                parameterIndex++;
            }

            var inputValidTerminals = new List<Terminal>();
            foreach (var inputPort in nonParameterPorts)
            {
                var inputPortAttributes = dfirRoot.GetDataAccessorAttributes(inputPort);
                var inputPortTerminal = inputPort.Terminal;
                Terminal arrayWidthTerminal;
                Terminal tokenCountTerminal;
                var remainingTokensShiftRegister = diagram.WirePortSizeToWhileLoopShiftRegister(inputPortAttributes, inputPort,
                    iterativeWhileLoop, context, out arrayWidthTerminal, out tokenCountTerminal);

                // 2-D array handling: the width must match the elements per token unless there is no data
                if (arrayWidthTerminal != null)
                {
                    var isExpectedWidth = IsEqualPrimitive.Create(diagram);
                    BehavioralSimulationUtilities.ConnectTerminals(arrayWidthTerminal, isExpectedWidth.XTerminal);
                    diagram.CreateAndConnectConstant((int)inputPortTerminal.GetElementsPerToken(), PFTypes.Int32, isExpectedWidth.YTerminal);
                    var isEmpty = IsEqualTo0Primitive.Create(diagram);
                    BehavioralSimulationUtilities.ConnectTerminals(tokenCountTerminal, isEmpty.XTerminal);
                    var isWidthValid = OrPrimitive.Create(diagram);
                    BehavioralSimulationUtilities.ConnectTerminals(isExpectedWidth.IsXEqualToYTerminal, isWidthValid.XTerminal);
                    BehavioralSimulationUtilities.ConnectTerminals(isEmpty.IsXEqualTo0Terminal, isWidthValid.YTerminal);
                    inputValidTerminals.Add(isWidthValid.IsXOrYTerminal);
                }

                // The number of tokens consumed per iteration, which may depend on the configuration index
                Terminal tokensPerIterationTerminal = BehavioralSimulationUtilities.IsFiringsPerIterationParameterized(inputPort)
                    ? BehavioralSimulationUtilities.InjectParameterizedArrayConstant(
                        loopDiagram,
                        DspDiagramDfirUtilities.GetActorAttributes(inputPort).FiringsPerIteration,
                        configurationIndexSourceTerminal,
                        null)
                    : Constant.Create(loopDiagram, BehavioralSimulationUtilities.GetFiringsPerIteration(inputPort), PFTypes.UInt32).OutputTerminal;

                // The consumption is scaled from tokens to elements only for the context equal to
                // default(SimulationContext), and only when a token holds more than one element.
                // For example, 2 firings of 3-element tokens consume 6 per pass.
                if (context == default(SimulationContext) && inputPortTerminal.GetElementsPerToken() > 1u)
                {
                    var elementsPerTokenMultiply = MultiplyPrimitive.Create(loopDiagram);
                    loopDiagram.CreateAndConnectConstant(inputPortTerminal.GetElementsPerToken(), PFTypes.UInt32, elementsPerTokenMultiply.XTerminal);
                    BehavioralSimulationUtilities.ConnectTerminals(tokensPerIterationTerminal, elementsPerTokenMultiply.YTerminal);
                    tokensPerIterationTerminal = elementsPerTokenMultiply.XTimesYTerminal;
                }

                // Subtract the consumed tokens, stop when there are not enough left
                var remainingTokensSubtract = SubtractPrimitive.Create(loopDiagram);
                var isOutOfTokens = IsLessPrimitive.Create(loopDiagram);
                BehavioralSimulationUtilities.ConnectTerminals(
                    remainingTokensShiftRegister.GetInnerTerminal(0, 0),
                    remainingTokensSubtract.XTerminal,
                    isOutOfTokens.XTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(
                    tokensPerIterationTerminal,
                    remainingTokensSubtract.YTerminal,
                    isOutOfTokens.YTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(remainingTokensSubtract.XMinusYTerminal, remainingTokensShiftRegister.AssociatedRightShiftRegister.GetInnerTerminal(0, 0));
                BehavioralSimulationUtilities.ConnectTerminals(isOutOfTokens.IsXLessThanYTerminal, stopConditionOrNode.InputTerminals[stopConditionIndex]);
                stopConditionIndex++;
            }

            BehavioralSimulationUtilities.ConnectTerminals(stopConditionOrNode.OutputTerminal, iterativeWhileLoop.LoopCondition.GetInnerTerminal(0, 0));

            // The loop index is the number of iterations the input data supports
            var availableIterationsTerminal = iterativeWhileLoop.LoopIndex.IndexTerminal;

            // Use the available iterations if the user passes in a value less than or equal to zero
            var isLessThanOrEqualTo0 = IsLessOrEqualTo0Primitive.Create(diagram);
            // The X input of the ≤0 test and the F input of the select are handed back to the
            // caller, which feeds both with the requested iteration count. A request of 0 or less
            // selects the available count; a positive request is used as given.
            inputValidationTerminalsList.Add(isLessThanOrEqualTo0.XTerminal);
            var selectPrimitive = SelectPrimitive.Create(diagram);
            inputValidationTerminalsList.Add(selectPrimitive.FTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(isLessThanOrEqualTo0.IsXLessThanEqualTo0Terminal, selectPrimitive.STerminal);
            BehavioralSimulationUtilities.ConnectTerminals(availableIterationsTerminal, selectPrimitive.TTerminal);

            // The request is accepted only if it does not exceed what the data supports. Example
            // with 6 available iterations: a request of 8 fails, a request of 4 passes, and a
            // request of 0 passes and runs 6.
            var isEnoughIterations = IsGreaterOrEqualPrimitive.Create(diagram);
            BehavioralSimulationUtilities.ConnectTerminals(selectPrimitive.SelectTrueOrFalseTerminal, isEnoughIterations.YTerminal);
            // The selected count, not the available count, becomes the number of iterations to
            // execute.
            BehavioralSimulationUtilities.ConnectTerminals(selectPrimitive.SelectTrueOrFalseTerminal, actualIterationsSinkTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(availableIterationsTerminal, isEnoughIterations.XTerminal);

            Terminal iterationsAreValidTerminal = isEnoughIterations.IsXGreaterThanEqualToYTerminal;

            // Do NOT insert boolean ANDs unless input validation is relevent
            if (inputValidTerminals.Any())
            {
                inputValidTerminals.Add(iterationsAreValidTerminal);

                var inputValidAndNode = CompoundArithmeticNode.Create(diagram, inputValidTerminals.Count, CompoundArithmeticNodeMode.And);
                inputValidAndNode.InputTerminals.ForEach(
                    (terminal, i) => BehavioralSimulationUtilities.ConnectTerminals(inputValidTerminals[i], terminal));

                iterationsAreValidTerminal = inputValidAndNode.OutputTerminal;
            }

            // The invalid-value check wraps the iteration check, so an invalid parameter value is
            // reported in place of any shortage of data. The zero check inside receives the
            // available count from the loop, not the selected count.
            diagram.InjectInvalidParameterValuesBooleanCaseStructure(invalidParameterValueTunnel.GetOuterTerminal(),
                availableIterationsTerminal, iterationsAreValidTerminal, errorSinkTerminal);

            return inputValidationTerminalsList;
        }

        /// <summary>
        /// This method injects a case structure that reports an error when a parameter value is invalid
        /// and otherwise verifies the iteration count.
        /// </summary>
        private static void InjectInvalidParameterValuesBooleanCaseStructure(this Diagram diagram, Terminal invalidParameterValueTerminal,
            Terminal actualIterationsTerminal, Terminal iterationsAreValidTerminal, Terminal errorSinkTerminal)
        {
            Diagram invalidValueDiagram;
            Diagram validValueDiagram;
            CaseStructure invalidParameterValueCaseStructure = diagram.CreateBooleanCaseStructure(null, "Invalid Parameter Value",
                out invalidValueDiagram, out validValueDiagram);
            BehavioralSimulationUtilities.ConnectTerminals(invalidParameterValueTerminal, invalidParameterValueCaseStructure.Selector.GetOuterTerminal(0));

            // Report the error when a parameter value is invalid
            var errorTunnel = invalidParameterValueCaseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);
            BehavioralSimulationUtilities.ConnectTerminals(
                invalidValueDiagram.CreateErrorConstant(BehavioralSimulationRuntimeError.InvalidParameterValueError).OutputTerminal,
                errorTunnel.GetInnerTerminal(invalidValueDiagram.Index));
            BehavioralSimulationUtilities.ConnectTerminals(errorTunnel.GetOuterTerminal(), errorSinkTerminal);

            // Pass the iteration information into the structure
            var actualIterationsTunnel = invalidParameterValueCaseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            BehavioralSimulationUtilities.ConnectTerminals(actualIterationsTerminal, actualIterationsTunnel.GetOuterTerminal());
            var iterationsAreValidTunnel = invalidParameterValueCaseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Boolean, PFTypes.Boolean);
            BehavioralSimulationUtilities.ConnectTerminals(iterationsAreValidTerminal, iterationsAreValidTunnel.GetOuterTerminal());

            // Verify the iteration count when all parameter values are valid
            var innerActualIterationsTerminal = actualIterationsTunnel.GetInnerTerminal(validValueDiagram.Index);
            var innerIterationsAreValidTerminal = iterationsAreValidTunnel.GetInnerTerminal(validValueDiagram.Index);
            var innerErrorSinkTerminal = errorTunnel.GetInnerTerminal(validValueDiagram.Index);
            // The valid-value case writes into the same error tunnel as the invalid-value case, so
            // only one of the two error paths reaches errorSinkTerminal on a given run.
            validValueDiagram.InjectEnoughIterationsBooleanCaseStructure(innerActualIterationsTerminal, innerIterationsAreValidTerminal, innerErrorSinkTerminal);
        }

        /// <summary>
        /// This method injects a case structure that reports an error when there is not enough input data
        /// for the requested iterations or when no iteration can be executed.
        /// </summary>
        private static void InjectEnoughIterationsBooleanCaseStructure(this Diagram diagram, Terminal actualIterationsTerminal,
            Terminal selectorSourceTerminal, Terminal errorSinkTerminal)
        {
            // Two nested checks share one error output. When the selector is false, the outer case
            // emits InsufficientInputDataError. When it is true, the inner case emits the same
            // error code if the iteration count is 0, and wires no error when the count is
            // nonzero.
            Diagram enoughIterationsDiagram;
            Diagram notEnoughIterationsDiagram;
            CaseStructure verifyCaseStructure = diagram.CreateBooleanCaseStructure(null, "Verify Total Iteration Count",
                out enoughIterationsDiagram, out notEnoughIterationsDiagram);
            BehavioralSimulationUtilities.ConnectTerminals(selectorSourceTerminal, verifyCaseStructure.Selector.GetOuterTerminal(0));

            // Report the error when there is not enough input data
            var errorTunnel = verifyCaseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);
            BehavioralSimulationUtilities.ConnectTerminals(
                notEnoughIterationsDiagram.CreateErrorConstant(BehavioralSimulationRuntimeError.InsufficientInputDataError).OutputTerminal,
                errorTunnel.GetInnerTerminal(notEnoughIterationsDiagram.Index));
            BehavioralSimulationUtilities.ConnectTerminals(errorTunnel.GetOuterTerminal(), errorSinkTerminal);
            var enoughIterationsErrorTerminal = errorTunnel.GetInnerTerminal(enoughIterationsDiagram.Index);

            // Check that the calculated iteration count is not zero
            var actualIterationsTunnel = verifyCaseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            var isNotEqualTo0 = IsNotEqualTo0Primitive.Create(enoughIterationsDiagram);

            Diagram nonZeroIterationsDiagram;
            Diagram zeroIterationsDiagram;
            CaseStructure checkCaseStructure = enoughIterationsDiagram.CreateBooleanCaseStructure(null, "Check Calculated Iteration Count",
                out nonZeroIterationsDiagram, out zeroIterationsDiagram);
            var checkErrorTunnel = checkCaseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);
            var zeroIterationsErrorConstant = zeroIterationsDiagram.CreateErrorConstant(BehavioralSimulationRuntimeError.InsufficientInputDataError, false);

            BehavioralSimulationUtilities.ConnectTerminals(actualIterationsTerminal, actualIterationsTunnel.GetOuterTerminal());
            BehavioralSimulationUtilities.ConnectTerminals(checkErrorTunnel.GetOuterTerminal(), enoughIterationsErrorTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(zeroIterationsErrorConstant.OutputTerminal, checkErrorTunnel.GetInnerTerminal(zeroIterationsDiagram.Index));
            BehavioralSimulationUtilities.ConnectTerminals(actualIterationsTunnel.GetInnerTerminal(enoughIterationsDiagram.Index), isNotEqualTo0.XTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(isNotEqualTo0.IsXNotEqualTo0Terminal, checkCaseStructure.Selector.GetOuterTerminal(0));
        }

        /// <summary>
        /// This method injects logic that combines the domain indices of the parameter ports into a single configuration index
        /// </summary>
        private static BuildArrayNode InjectConfigurationIndexGeneralLogic(this Diagram diagram, List<DataAccessor> parameterPorts, out Terminal configurationIndexSourceTerminal)
        {
            var parameterSizes = parameterPorts.Select(port => port.GetDomainSize()).ToList();

            // Mixed-radix weights: each weight is the product of the domain sizes of all earlier
            // parameter ports, so the first port always has weight 1. For domain sizes [3, 4, 2]
            // the weights are [1, 3, 12], and domain positions [2, 1, 1] combine to 2*1 + 1*3 +
            // 1*12 = 17. Every combination of positions maps to a distinct index in 0..23. The
            // order of parameterPorts fixes the weights, so callers must feed positions into the
            // returned build array in that same order.
            var integerIndexer =
                parameterSizes
                    .Select((size, i) =>
                        parameterSizes.GetRange(0, i).Aggregate(1, (acc, val) => acc * val)).Cast<object>()
                    .ToArray();

            // Needed for both programmatic and interactive runs, so inject it here
            var integerIndexerConstant = diagram.CreateArrayConstant(null, PFTypes.Int32Array1D, (uint)parameterSizes.Count, integerIndexer);

            // The loop runs once per parameter port. Both input tunnels auto-index: one carries
            // the weight array, the other the array of domain positions. The shift register starts
            // at 0 and adds position times weight on each pass.
            var uniformRandomPickIndexForLoop = diagram.CreateNode<ForLoop>(null, "Compute Configuration Index", ForLoop.Create);
            var uniformRandomPickIndexForLoopDiagram = uniformRandomPickIndexForLoop.Diagram;
            var indexLeftShiftRegister = uniformRandomPickIndexForLoop.CreateShiftRegister(1, 0, PFTypes.Int32);

            // To be used to insert the configuration index into the data structure
            configurationIndexSourceTerminal = indexLeftShiftRegister.AssociatedRightShiftRegister.GetOuterTerminal(0);

            // Create an add prim index + valueIndex * weight
            var addPrim = AddPrimitive.Create(uniformRandomPickIndexForLoopDiagram);
            var addPrimOutputTerminal = addPrim.XPlusYTerminal;
            var indexLeftShiftRegisterInnerTerminal = indexLeftShiftRegister.GetInnerTerminal(0, 0);
            addPrimOutputTerminal.ConnectTerminals(indexLeftShiftRegister.AssociatedRightShiftRegister.GetInnerTerminal(0, 0));

            // Wire the current index value into to x terminal
            indexLeftShiftRegisterInnerTerminal.ConnectTerminals(addPrim.XTerminal);

            // Create the index multiplication
            var indexMultPrim = MultiplyPrimitive.Create(uniformRandomPickIndexForLoopDiagram);
            var indexMultPrimOutputTerminal = indexMultPrim.XTimesYTerminal;
            indexMultPrimOutputTerminal.ConnectTerminals(addPrim.YTerminal);

            // Integer index count array constant into a tunnel
            var integerIndexerTunnel =
                uniformRandomPickIndexForLoop.CreateTunnel(Direction.Input, TunnelMode.Auto, PFTypes.Int32, PFTypes.Int32);

            // Wire tunnel to multiplication
            var integerIndexerConstantOutputTerminal = integerIndexerConstant.OutputTerminal;
            var intergerIndexerTunnelInnerTerminal = integerIndexerTunnel.GetInnerTerminal();
            integerIndexerConstantOutputTerminal.ConnectTerminals(integerIndexerTunnel.GetOuterTerminal());
            var multiplicationXInputTerminal = indexMultPrim.XTerminal;
            intergerIndexerTunnelInnerTerminal.ConnectTerminals(multiplicationXInputTerminal);

            // Create a build array primitize with n elements, where n is the number of parameter ports
            var buildArrayNode = BuildArrayNode.Create(diagram, parameterPorts.Count, false);

            // Create tunnel to bring the build array into the for loop
            var outputArrayTunnel =
                uniformRandomPickIndexForLoop.CreateTunnel(Direction.Input, TunnelMode.Auto, PFTypes.Int32, PFTypes.Int32);
            var buildArrayNodeOutputTerminal = buildArrayNode.ArrayOutTerminal;
            var outputTunnelInnerTerminal = outputArrayTunnel.GetInnerTerminal();
            buildArrayNodeOutputTerminal.ConnectTerminals(outputArrayTunnel.GetOuterTerminal());

            // Wire the tunnel to the multiplication
            var multiplicationYTerminal = indexMultPrim.YTerminal;
            outputTunnelInnerTerminal.ConnectTerminals(multiplicationYTerminal);

            return buildArrayNode;
        }

        /// <summary>
        /// Sets up the remaining-data count for one port in a validation loop. The shift register
        /// starts at the port's element count, or its row count for programmatic array ports.
        /// arrayWidthTerminal returns the width in that case and is null otherwise;
        /// tokenCountTerminal is the initial count.
        /// </summary>
        private static LeftShiftRegister WirePortSizeToWhileLoopShiftRegister(this Diagram diagram,
            DataPortAttributes portAttributes, DataAccessor dataPort, WhileLoop iterativeWhileLoop,
            SimulationContext context, out Terminal arrayWidthTerminal, out Terminal tokenCountTerminal)
        {
            // Get the token size and width (if it's an array)
            var unDimTerminalArraySize = ArraySizePrimitive.Create(diagram);

            var dataPortTerminal = dataPort.Terminal;
            var elementCountTerminal = unDimTerminalArraySize.SizeTerminal;
            arrayWidthTerminal = null;

            portAttributes.SimulationValidationSourceTerminal.ConnectTerminals(unDimTerminalArraySize.ArrayTerminal);

            // 2-D array handling
            if ((context == SimulationContext.Programmatic) &&
                dataPortTerminal.DataType.IsArray())
            {
                // If it's 2-D, get the inner array size (width) then size of the inner array (tokens per iteration)
                var twoDimTerminalArraySize = ArrayIndexNode.Create(
                    diagram,
                    numberOfDimensions: 1,
                    numberOfChunks: 2);
                elementCountTerminal.ConnectTerminals(twoDimTerminalArraySize.ArrayInTerminal);

                // Connect the actual element count
                elementCountTerminal = twoDimTerminalArraySize.GetElementOutTerminal(0);
                arrayWidthTerminal = twoDimTerminalArraySize.GetElementOutTerminal(1);
            }

            // Make a shift register for the tokens consumed per iteration
            tokenCountTerminal = elementCountTerminal;

            return iterativeWhileLoop.CreateShiftRegister(1, elementCountTerminal, PFTypes.Int32);
        }

        /// <summary>
        /// Programmatic counts are in tokens because programmatic array data is sized by rows;
        /// other contexts count elements.
        /// </summary>
        private static int GetTokensPerIteration(SimulationContext context, DataAccessor inputPort)
        {
            return context != SimulationContext.Programmatic
                ? (int)inputPort.Terminal.GetElementsPerIteration()
                : (int)inputPort.Terminal.GetTokensPerIteration();
        }

        /// <summary>
        /// This method injects logic to generate a value on a diagram by picking from the tokenized domain for the paramater port
        /// </summary>
        private static Terminal InjectParameterPortRandomNumberGeneratorLogic(Diagram diagram, DataAccessor parameterPort)
        {
            // Pick a random index into the domain
            var sizeOfDomain = parameterPort.GetDomainSize();
            // Flooring random times size gives an index into the domain. With 5 entries, 0.73*5 =
            // 3.65 becomes index 3.
            var randomIndex = ScaleRandomDouble(diagram, sizeOfDomain, 0, RoundTowardNegativeInfinityPrimitive.Create(diagram));
            var arrayIndex = ArrayIndexNode.Create(diagram, 1, 1);

            // Convert the domain into a Constant with numeric discrete data values
            diagram.InjectDomainDataConstantOnDiagram(parameterPort)
                .OutputTerminal.ConnectTerminals(arrayIndex.ArrayInTerminal);
            randomIndex.ConnectTerminals(arrayIndex.GetIndexTerminal(0, 0));
            return arrayIndex.GetElementOutTerminal(0);
        }

        /// <summary>
        /// This method injects logic to generate a value on a diagram by picking a random number and scaling it judiciously
        /// </summary>
        private static Terminal InjectRandomNumberGeneratorLogic(Diagram diagram, ValriTor dataType)
        {
            double upperBound;
            double lowerBound;
            Node typeConversionNode;

            // Pass the element data type to the lower bounds creation
            var elementDataType = BehavioralSimulationUtilities.GetElementDataType(dataType);
            var dataTypeKind = elementDataType.GetKind();
            switch (dataTypeKind)
            {
                case ValriTorKind.Boolean:
                    // True when the random value is below 0.5.
                    var isRandomGreaterThanHalf = IsLessPrimitive.Create(diagram);

                    var booleanRandomNumber = GenerateRandomDouble(diagram);
                    booleanRandomNumber.ConnectTerminals(isRandomGreaterThanHalf.XTerminal);

                    var half = BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, .5, PFTypes.Double, isRandomGreaterThanHalf.YTerminal);

                    return isRandomGreaterThanHalf.IsXLessThanYTerminal;

                case ValriTorKind.Int8:
                    upperBound = 255;
                    lowerBound = -128;

                    typeConversionNode = ToSigned8BitIntegerPrimitive.Create(diagram);
                    break;

                case ValriTorKind.UInt8:
                    upperBound = 255;
                    lowerBound = 0;
                    typeConversionNode = ToUnsigned8BitIntegerPrimitive.Create(diagram);
                    break;

                case ValriTorKind.Int16:
                    upperBound = 65535;
                    lowerBound = -32768;

                    typeConversionNode = ToSigned16BitIntegerPrimitive.Create(diagram);
                    break;

                case ValriTorKind.UInt16:
                    upperBound = 65535;
                    lowerBound = 0;

                    typeConversionNode = ToUnsigned16BitIntegerPrimitive.Create(diagram);
                    break;

                case ValriTorKind.Int32:
                    upperBound = (double)UInt32.MaxValue;
                    lowerBound = (double)Int32.MinValue;
                    typeConversionNode = ToSigned32BitIntegerPrimitive.Create(diagram);
                    break;

                case ValriTorKind.UInt32:
                    upperBound = (double)UInt32.MaxValue;
                    lowerBound = 0;

                    typeConversionNode = ToUnsigned32BitIntegerPrimitive.Create(diagram);
                    break;

                case ValriTorKind.Int64:
                    upperBound = (double)UInt64.MaxValue;
                    lowerBound = (double)Int64.MinValue;

                    typeConversionNode = ToSigned64BitIntegerPrimitive.Create(diagram);
                    break;

                case ValriTorKind.UInt64:
                    upperBound = (double)UInt64.MaxValue;
                    lowerBound = 0;

                    typeConversionNode = ToUnsigned64BitIntegerPrimitive.Create(diagram);
                    break;

                case ValriTorKind.Single:
                    // The result lies in -1..1: for example, 0.25*2 - 1 = -0.5.
                    return ScaleRandomDouble(diagram, 2, -1, ToSinglePrecisionFloatPrimitive.Create(diagram));

                case ValriTorKind.Double:
                    return ScaleRandomDouble(diagram, 2, -1, ToDoublePrecisionFloatPrimitive.Create(diagram));

                case ValriTorKind.FixedPoint:
                case ValriTorKind.UnsignedFixedPoint:
                    return ScaleRandomFxp(diagram, elementDataType);

                // Real and imaginary parts are drawn independently from the real fixed-point type
                // with the same range.
                case ValriTorKind.SignedComplexFixedPoint:
                case ValriTorKind.UnsignedComplexFixedPoint:
                    var demotedFxPDataType = elementDataType.DemoteComplexToReal();
                    var realFxPRandomValue = ScaleRandomFxp(diagram, demotedFxPDataType);
                    var imgFxPRandomValue = ScaleRandomFxp(diagram, demotedFxPDataType);

                    return GenerateComplex(diagram, realFxPRandomValue, imgFxPRandomValue);

                case ValriTorKind.ComplexSingle:
                    var spRealRandomValue = ScaleRandomDouble(diagram, 2, -1, ToSinglePrecisionFloatPrimitive.Create(diagram));
                    var spImgRandomValue = ScaleRandomDouble(diagram, 2, -1, ToSinglePrecisionFloatPrimitive.Create(diagram));

                    return GenerateComplex(diagram, spRealRandomValue, spImgRandomValue);

                case ValriTorKind.ComplexDouble:
                    // A null conversion leaves both parts as double.
                    var realRandomValue = ScaleRandomDouble(diagram, 2, -1, null);
                    var imgRandomValue = ScaleRandomDouble(diagram, 2, -1, null);

                    // Return the xPlusIY terminal
                    return GenerateComplex(diagram, realRandomValue, imgRandomValue);

                default:
                    throw new SimulationException("Unsupported Data Type");
            }

            // upperBound is passed as the multiplier, so it is the span of the range and
            // lowerBound is its start. For Int8, 0.6*255 - 128 = 25.
            return ScaleRandomDouble(diagram, upperBound, lowerBound, typeConversionNode);
        }

        /// <summary>
        /// This method injects a double random number generator on a diagram
        /// </summary>
        private static Terminal GenerateRandomDouble(Diagram diagram)
        {
            var randomPrim = RandomNumber0To1Primitive.Create(diagram);

            return randomPrim.Number0To1Terminal;
        }

        /// <summary>
        /// This method injects logic to generate a complex value on the specified diagram
        /// </summary>
        private static Terminal GenerateComplex(Diagram diagram, Terminal realValue, Terminal imagValue)
        {
            var createComplexPrim = ReOrImToComplexPrimitive.Create(diagram);

            realValue.ConnectTerminals(createComplexPrim.XTerminal);
            imagValue.ConnectTerminals(createComplexPrim.YTerminal);

            return createComplexPrim.XPlusIyTerminal;
        }

        /// <summary>
        /// This method creates  random number between 0 and 1, multiples it by the multiplier, and then adds then offset
        /// If typeConversionNode is not null, it is wired.
        /// The terminal of the last wired node is returned.
        /// </summary>
        private static Terminal ScaleRandomDouble(Diagram diagram, double multiplier, double offset, Node typeConversionNode)
        {
            // Multiply by the difference
            var multiplicationPrim = MultiplyPrimitive.Create(diagram);
            var createRandomPrim = GenerateRandomDouble(diagram);
            createRandomPrim.ConnectTerminals(multiplicationPrim.XTerminal);
            diagram.CreateAndConnectConstant(multiplier, PFTypes.Double, multiplicationPrim.YTerminal);

            // Add by the lower bounds
            var additionPrim = AddPrimitive.Create(diagram);
            multiplicationPrim.XTimesYTerminal.ConnectTerminals(additionPrim.XTerminal);
            diagram.CreateAndConnectConstant(offset, PFTypes.Double, additionPrim.YTerminal);

            // Connect to the convert primitive
            var lastNodeTerminal = additionPrim.XPlusYTerminal;
            // Only the first input and first output of the conversion node are used; the node must
            // be on this same diagram.
            if (typeConversionNode != null)
            {
                lastNodeTerminal.ConnectTerminals(typeConversionNode.InputTerminals.First());
                lastNodeTerminal = typeConversionNode.OutputTerminals.First();
            }

            return lastNodeTerminal;
        }

        /// <summary>
        /// This method injects for each simulation setting node logic to either assign a random value or pick one.
        /// It also inserts logic to populate each input port tunnel to be used by the input port logic.
        /// </summary>
        /// <param name="dfirRoot">Specifies the DFIR root to be modified.</param>
        private static void InjectConfigurationIndexLogic(DfirRoot dfirRoot)
        {
            var parameterPorts = dfirRoot.GetParameterPortsInCanonicalOrder().ToList();

            // Only set the index if we have hardware linked params
            if (parameterPorts.Any())
            {
                var simulationAttributes = dfirRoot.GetBehavioralSimulationAttributes();
                var prologFrame = simulationAttributes.PrologDiagram;
                // Built in the prolog frame, so the configuration index for a pass is ready before
                // the execution frame runs.
                var indexGenerationFrame = prologFrame.CreateFrame(null, "Configuration Index Generation");
                var indexGenerationDiagram = indexGenerationFrame.Diagram;

                var indexGenerationOutputTunnel = indexGenerationFrame.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
                simulationAttributes.ConfigurationIndexTerminalMapper.AddSourceTerminal(indexGenerationOutputTunnel.GetOuterTerminal());

                Terminal indexGenerationInputTerminal;
                var buildArray = indexGenerationDiagram.InjectConfigurationIndexGeneralLogic(parameterPorts, out indexGenerationInputTerminal);

                // Wire configuration index phase to the outside prolog diagram
                indexGenerationInputTerminal.ConnectTerminals(indexGenerationOutputTunnel.GetInnerTerminal());

                // Create a tunnel for each input port that has a parameter value to pick
                var index = 0;
                foreach (var parameterPort in parameterPorts)
                {
                    // Wire the picked configuration index to this tunnel
                    var parameterPortAttributes = dfirRoot.GetDataAccessorAttributes(parameterPort);
                    // Each tunnel receives the parameter value array for its port, keyed by
                    // ParameterIdentifier.
                    var parameterPortTunnel = indexGenerationFrame.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
                    simulationAttributes.ParameterValueTerminalMapper.AddSinkTerminal(
                        parameterPortAttributes.ParameterIdentifier,
                        parameterPortTunnel.GetOuterTerminal());

                    var domainConstant = indexGenerationDiagram.InjectDomainDataConstantOnDiagram(parameterPort);

                    // Inject the logic to pick the index along the parameterPort domain, including wiring the random
                    // integer index to the tunnel
                    var arrSearchPrimitive = Search1DArrayPrimitive.Create(indexGenerationDiagram);
                    domainConstant.OutputTerminal.ConnectTerminals(arrSearchPrimitive.OneDArrayTerminal);
                    // Slot index follows the canonical port order used for the weights.
                    arrSearchPrimitive.IndexOfElementTerminal.ConnectTerminals(buildArray.GetElementInTerminal(index));

                    // Indexing by the current iteration and then searching the domain turns this
                    // pass's value into a domain position.
                    var arrayIndex = ArrayIndexNode.Create(indexGenerationDiagram, 1, 1);
                    parameterPortTunnel.GetInnerTerminal().ConnectTerminals(arrayIndex.ArrayInTerminal);
                    simulationAttributes.CurrentIterationTerminalMapper.AddSinkTerminal(arrayIndex.GetIndexTerminal(0, 0));
                    arrayIndex.GetElementOutTerminal(0).ConnectTerminals(arrSearchPrimitive.ElementTerminal);

                    index += 1;
                }
            }
        }

        /// <summary>
        /// Creates and wires domain data constant to the diagram.
        /// </summary>
        private static Constant InjectDomainDataConstantOnDiagram(this Diagram diagram, DataAccessor parameterPort)
        {
            var parameterInitialization = BehavioralSimulationUtilities.GetParameterInitializationForParameterPort(parameterPort);
            var domain = parameterInitialization.Domain;
            var domainSize = parameterPort.GetDomainSize();

            // The validation search, the prolog search and the random pick all use this constant,
            // so domain positions agree across them.
            var parsedDataValues = new ParsedDataValues(domain, domainSize, PFTypes.Int32);
            return Constant.Create(diagram, parsedDataValues.GetFlattenedCompatibleData(), PFTypes.Int32Array1D);
        }

        /// <summary>
        /// This method injects a fxp random number generator on a diagram.
        /// The fxp data type determines the range of the random number that will be generated.
        /// The distribution of the random numbers is not specified.
        /// </summary>
        private static Terminal ScaleRandomFxp(Diagram diagram, ValriTor fxpDataType)
        {
            Number minimum;
            Number maximum;
            Number delta;
            FixedPointHelperFunctions.GetFixedPointRanges(fxpDataType, out minimum, out maximum, out delta);

            // Spans the full range of the fixed-point type: value = random*(max - min) + min.
            var lastTerminal = ScaleRandomDouble(diagram, (double)(maximum - minimum), (double)minimum, null);

            var convertNode = ToFixedPointPrimitive.Create(diagram);
            lastTerminal.ConnectTerminals(convertNode.ValueInTerminal);
            // The default-value constant only carries the fixed-point type that the conversion
            // targets.
            diagram.CreateAndConnectConstant(
                fxpDataType.CreateDefaultValue(),
                fxpDataType,
                convertNode.TypeTerminal);

            return convertNode.ValueOutTerminal;
        }
    } 
}
