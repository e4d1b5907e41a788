/*
 * Translates configurable data-log and data-log-stop method calls into DFIR. Each call is replaced
 * by a flat sequence frame whose tunnels are mapped to the call's terminals. When the data-log
 * call's first possible method is a DataLogMasterOn VI, the frame becomes a caller-side handshake,
 * and a background loop is added to the VI's block diagram. The two sides exchange state only
 * through named configurable globals: per-call names carry a fresh GUID prefix, and per-log names
 * carry the configured Name value. The stop translation emits the same handshake without a logging
 * loop, and the helpers compose loop stop flags, find method calls by prefix and remove upstream
 * nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using DM = NationalInstruments.SourceModel;
using DT = NationalInstruments.SourceModel.DataTypes;
using M = NationalInstruments.SourceModel.Modeling;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
    public partial class DFIRBuilder
    {
        /// <summary>
        /// Makes the loop also end when the named global reads true, and returns the global node so
        /// callers can wire its output elsewhere. Calls chain: the first call on an unwired
        /// condition wires the global straight in, and each later call ORs the new global with
        /// whatever already drives the condition, so two calls give first OR second.
        /// </summary>
        static ConfigurableGlobal AddLoopStopCondition(DFIR.WhileLoop loop, string conditionName)
        {

            // The global's single terminal is an output, so it acts as a data source that feeds
            // the loop condition.
            var condition = ConfigurableGlobal.Create(loop.Diagram, conditionName, 1);
            condition.Terminals[0].Direction = DFIR.Direction.Output;
            condition.Terminals[0].DataType = DM.DataTypes.BuiltinDataType.Boolean;

            // An existing condition is kept: its source moves onto the OR's X input, the new
            // global goes to Y, and the OR result takes the source's old place.
            if (loop.LoopCondition.Terminals[0].IsConnected)
            {
                var orPrimitive = OrPrimitive.Create(loop.Diagram);
                orPrimitive.XTerminal.DataType = DM.DataTypes.BuiltinDataType.Boolean;
                orPrimitive.YTerminal.DataType = DM.DataTypes.BuiltinDataType.Boolean;
                orPrimitive.IsXOrYTerminal.DataType = DM.DataTypes.BuiltinDataType.Boolean;
                var loopConditionSource = loop.LoopCondition.Terminals[0].ConnectedTerminal;
                // Disconnecting first frees the condition terminal for the OR's output.
                loopConditionSource.Disconnect();
                loopConditionSource.ConnectTo(orPrimitive.XTerminal);
                condition.Terminals[0].WireTo(orPrimitive.YTerminal);
                orPrimitive.IsXOrYTerminal.WireTo(loop.LoopCondition.Terminals[0]);
            }
            else
            {
                // Nothing drives the condition yet, so the global alone decides when the loop
                // stops.
                condition.Terminals[0].WireTo(loop.LoopCondition.Terminals[0]);
            }
            return condition;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        private bool DFIRBuildConfigurableDataLog(ConfigurableMethodCall configurableDataLog)
        {
            // Returns false without building anything on the NXT runtime, when no method resolves,
            // or when the sensor-read subVI list is null or any of its entries has no possible
            // method.
            if (configurableDataLog.Host.GetExportedValue<IDeviceModel>().GetRuntimeType() == "NXT") return false;
            if (configurableDataLog.PossibleMethods.Count() == 0)
                return false;
            if (configurableDataLog.SensorReadSubVIs == null || (configurableDataLog.SensorReadSubVIs.Where(t => t.PossibleMethods.Count() == 0)).Any())
                return false;
            // Only the first possible method decides the layout: a leaf name ending in
            // DataLogMasterOn.vix, compared ordinally and case-sensitively, selects the
            // asynchronous master layout.
            var master = configurableDataLog.PossibleMethods.First() as NationalInstruments.LabVIEW.VI.SourceModel.VirtualInstrument;
            bool isDataLogMasterVi = (master.Name.Leaf.EndsWith(@"DataLogMasterOn.vix", StringComparison.Ordinal));


            //Create a Frame, designated as the replacement
            var scriptedSequenceFrame = FlatSequenceFrame.Create(_currentDiagram);
            // Tunnels are keyed by the source terminal's name and passed to
            // ScriptDataloggingMaster; in the master layout the non-sequence entries are later
            // repointed to case-structure tunnels. Add throws if two terminals share a name.
            Dictionary<string, DFIR.Tunnel> tunnels = new Dictionary<string, DFIR.Tunnel>();

            foreach (M.Terminal terminal in configurableDataLog.Terminals)
            {
                // Only unwired sequence-wire terminals are skipped, so every non-sequence terminal
                // gets a mapped tunnel; the master layout relies on this when it looks those
                // terminals up through Map.
                if (terminal.Connected || terminal.DataType != DT.X3SequenceWireDataType.DataType)
                {
                    DFIR.Tunnel t = scriptedSequenceFrame.CreateTunnel(TranslateDirection(terminal.Direction),
                                                                              DFIR.TunnelIndexingMode.NonIndexing,
                                                                              TranslateDataType(terminal.DataType),
                                                                              TranslateDataType(terminal.DataType));

                    MapTerminalAndType(terminal, t.GetOuterTerminal(0));
                    tunnels.Add(terminal.Name, t);

                    // An unwired input has no upstream value, so its configured value enters
                    // through a constant on the tunnel's outside.
                    if (!terminal.Connected && terminal.Direction == M.Direction.Input && terminal.DataType != DT.X3SequenceWireDataType.DataType)
                    {
                        //configure the input as a constant if it is steered
                        var value = ((ConfigurableMethodTerminal)terminal).InMemoryConfiguredValue;
                        // A null configured value fails the assertion before any constant is
                        // created.
                        LogicException.Assert(value != null, "Invalid string");

                        var constant = DFIR.Constant.Create(_currentDiagram, value, terminal.DataType);
                        constant.OutputTerminal.WireTo(t.GetOuterTerminal(0));
                    }
                }
            }

            // The frame takes the method call's place in the node map.
            MapNode(configurableDataLog, scriptedSequenceFrame);


            var dFIRSparseAttributeToken = scriptedSequenceFrame.VI.GetOrCreateNamedAttributeToken<bool>("X3ScriptedSequenceFrame");
            scriptedSequenceFrame.SetAttribute<bool>(dFIRSparseAttributeToken, true);



            if (isDataLogMasterVi)
            {
                // The whole VI, not just the frame, is flagged as containing an asynchronous
                // data-logging call.
                var visparseattribute = _currentDiagram.VI.GetOrCreateNamedSparseAttributeToken<bool>("X3VIContainsAsynchDataLoggingCall");
                _currentDiagram.VI.SetAttribute<bool>(visparseattribute, true);

                // The background loop is built on the VI's block diagram, beside the caller's code
                // rather than inside the frame.
                var VIDiagram = scriptedSequenceFrame.VI.BlockDiagram;

                //Unique prefix for the globals shared with the logging loop
                Guid new_ID = Guid.NewGuid();

                // The configured Name ties this call to the local stop condition and mutex
                // globals, whose names the stop translation builds the same way.
                var name = (configurableDataLog.FindTerminal("Name") as ConfigurableMethodTerminal).InMemoryStringConfiguredValue;

                // Caller handshake, step 1: write true to the log's local stop condition.
                var extLocalGenericTransfer = ConfigurableGlobal.Create(scriptedSequenceFrame.Diagram, "X3DatalogLocalStopCondition" + name + "", 1);
                extLocalGenericTransfer.Terminals[0].Direction = DFIR.Direction.Input;
                extLocalGenericTransfer.Terminals[0].DataType = DM.DataTypes.BuiltinDataType.Boolean;
                var extGenericTransferTrue = DFIR.Constant.Create(scriptedSequenceFrame.Diagram, true);
                extGenericTransferTrue.OutputTerminal.WireTo(extLocalGenericTransfer.Terminals[0]);


                //Loop for main thread to do datalogging in 
                //Create a while true loop to execute the entire algorithm
                var innerDatalogWhileLoop = DFIR.WhileLoop.Create(scriptedSequenceFrame.Diagram, DFIR.LoopConditionType.ContinueIfTrue);
                // Step 2: this ContinueIfTrue loop repeats while the log's mutex global reads
                // true, so the caller waits here until that flag is false.
                var extLocalMutex = ConfigurableGlobal.Create(innerDatalogWhileLoop.Diagram, "X3DatalogMutex" + name + "", 1);
                extLocalMutex.Terminals[0].Direction = DFIR.Direction.Output;
                extLocalMutex.Terminals[0].DataType = DM.DataTypes.BuiltinDataType.Boolean;
                extLocalMutex.Terminals[0].WireTo(innerDatalogWhileLoop.LoopCondition.Terminals[0]);

                //put the while loop after this node
                DFIR.Node.CreateOrderConnection(extLocalGenericTransfer, innerDatalogWhileLoop);



                //Set the trigger of the logging loop
                var readStatusFromExt = ConfigurableGlobal.Create(scriptedSequenceFrame.Diagram, new_ID.ToString() + "X3DatalogAsynchTrigger", 1);
                // Step 3, ordered after the wait: write true to this call's GUID-prefixed trigger,
                // which the background inner loop polls.
                readStatusFromExt.Terminals[0].Direction = DFIR.Direction.Input;
                readStatusFromExt.Terminals[0].DataType = DM.DataTypes.BuiltinDataType.Boolean;
                var statusWasInit = DFIR.Constant.Create(scriptedSequenceFrame.Diagram, true);

                DFIR.Wire.Create(scriptedSequenceFrame.Diagram, new DFIR.Terminal[] { 
                    statusWasInit.OutputTerminal, readStatusFromExt.Terminals[0] });

                //put the trigger after the while-true
                DFIR.Node.CreateOrderConnection(innerDatalogWhileLoop, readStatusFromExt);

                // Each configurable non-sequence value is copied into a GUID-prefixed global named
                // after its terminal and ordered before the trigger write, so the values are in
                // place before the trigger is set.
                foreach (var t in configurableDataLog.Terminals)
                {
                    if (t is ConfigurableMethodTerminal && t.DataType != DT.X3SequenceWireDataType.DataType)
                    {
                        var dataLogNodeTunnelTerminal = ConfigurableGlobal.Create(scriptedSequenceFrame.Diagram, new_ID.ToString() + t.Name, 1);
                        dataLogNodeTunnelTerminal.Terminals[0].DataType = TranslateDataType(t.DataType);
                        dataLogNodeTunnelTerminal.Terminals[0].Direction = DFIR.Direction.Input;
                        // Map returns the outer terminal registered by MapTerminalAndType, so
                        // ParentNode is that frame tunnel and its inner terminal carries the value
                        // inside the frame.
                        var parentTunnel = Map.GetDFIRTerminal(t).ParentNode as DFIR.Tunnel;
                        dataLogNodeTunnelTerminal.Terminals[0].WireTo(parentTunnel.GetInnerTerminal(0, 0));
                        //write the values before the trigger
                        DFIR.Node.CreateOrderConnection(dataLogNodeTunnelTerminal, readStatusFromExt);
                    }
                }

                //Create the outer while loop
                //for this loop we own all the cleanup of the VI, so terminate only when we stop being called
                //and jump back into our body
                var outerWhileLoop = DFIR.WhileLoop.Create(VIDiagram, DFIR.LoopConditionType.StopIfTrue);
                // The outer loop ends only when X3DatalogGlobalStopCondition reads true; the name
                // has no GUID or Name part, so one flag is shared by every background loop built
                // here.
                AddLoopStopCondition(outerWhileLoop, @"X3DatalogGlobalStopCondition");

                //inside the outer while loop, create another while loop to do our thread work
                var innerWhileLoop = DFIR.WhileLoop.Create(outerWhileLoop.Diagram, DFIR.LoopConditionType.StopIfTrue);

                //inside the outer while loop, create a case structure with 2 frames
                //F-> Do nothing
                //T-> Do the rest of the steps
                var innerCaseStructure = DFIR.CaseStructure.Create(outerWhileLoop.Diagram);
                innerCaseStructure.CreateDiagram();
                // Range 0 binds the false value and range 1 the true value, matching the empty and
                // logging frames.
                innerCaseStructure.Selector.CreateRange(0, M.DataRange.CreateSingleValueRange(false));
                innerCaseStructure.Selector.CreateRange(1, M.DataRange.CreateSingleValueRange(true));

                // On the background side every non-sequence terminal, configurable or not, is read
                // from its GUID-prefixed global and enters the case through an input tunnel.
                foreach (var t in configurableDataLog.Terminals)
                {
                    if (t.DataType != DT.X3SequenceWireDataType.DataType)
                    {
                        var dataLogNodeTunnelTerminal = ConfigurableGlobal.Create(outerWhileLoop.Diagram, new_ID.ToString() + t.Name, 1);
                        dataLogNodeTunnelTerminal.Terminals[0].DataType = TranslateDataType(t.DataType);
                        dataLogNodeTunnelTerminal.Terminals[0].Direction = DFIR.Direction.Output;
                        var tunnel = innerCaseStructure.CreateTunnel(DFIR.Direction.Input,
                                                                     DFIR.TunnelIndexingMode.NonIndexing,
                                                                     dataLogNodeTunnelTerminal.Terminals[0].DataType,
                                                                     dataLogNodeTunnelTerminal.Terminals[0].DataType);
                        // Overwriting the entry makes ScriptDataloggingMaster take these values
                        // from the case tunnels instead of the frame tunnels; sequence-wire
                        // entries still point at the frame.
                        tunnels[t.Name] = tunnel;
                        dataLogNodeTunnelTerminal.Terminals[0].WireTo(tunnel.GetOuterTerminal(0));
                        // The reads are ordered after the inner loop, so they happen only once the
                        // trigger or the global stop has ended it.
                        DFIR.Node.CreateOrderConnection(innerWhileLoop, dataLogNodeTunnelTerminal);
                    }
                }

                // The inner loop stops when the per-call trigger or the global stop flag is set;
                // the trigger also drives the case selector, so a stop request skips the logging
                // body.
                var triggerCondition = AddLoopStopCondition(innerWhileLoop, new_ID.ToString() + "X3DatalogAsynchTrigger");
                // This second call takes AddLoopStopCondition's connected branch, putting an OR
                // between the trigger read and the loop condition.
                var condition3 = AddLoopStopCondition(innerWhileLoop, @"X3DatalogGlobalStopCondition");
                // The selector reads the per-call trigger, which routes into frame 0 (false range,
                // empty) or frame 1 (true range, logging body).
                triggerCondition.Terminals[0].WireTo(innerCaseStructure.Selector.GetOuterTerminal(0));

                // Example: trigger false and global stop true ends the inner loop, the selector
                // then reads false, and the empty frame runs.
                DFIR.Node.CreateOrderConnection(innerWhileLoop, innerCaseStructure);


                //the datalogging dataflow that will need to be executed here.

                ScriptDataloggingMaster(configurableDataLog, innerCaseStructure, tunnels);

                //Reset the trigger after the case structure
                var signalNextlExit = ConfigurableGlobal.Create(outerWhileLoop.Diagram, new_ID.ToString() + "X3DatalogAsynchTrigger", 1);
                // Final step, after the case: write false to the trigger, so the next inner loop
                // keeps iterating until the caller sets it again.
                signalNextlExit.Terminals[0].DataType = DM.DataTypes.BuiltinDataType.Boolean;
                signalNextlExit.Terminals[0].Direction = DFIR.Direction.Input;
                var signalNextlExitTrue = DFIR.Constant.Create(outerWhileLoop.Diagram, false);
                signalNextlExitTrue.OutputTerminal.WireTo(signalNextlExit.Terminals[0]);


                //Loop terminal order
                DFIR.Node.CreateOrderConnection(innerCaseStructure, signalNextlExit);

            }
            else
            {
                //Just Scripts the DataLog
                ScriptDataloggingMaster(configurableDataLog, scriptedSequenceFrame, tunnels);
            }

            // Both layouts report success; the non-master path scripts the logging straight into
            // the frame using the original tunnels.
            return true;
        }


        /// <summary>
        /// Builds a frame that performs the master layout's caller handshake for the same Name:
        /// write true to the local stop condition, then repeat while the mutex reads true. It
        /// creates no background loop, trigger or GUID globals.
        /// </summary>
        private bool DFIRBuildConfigurableDataLogStop(ConfigurableMethodCall datalogStop)
        {
            // Same refusal rules as the data-log translation, without the sensor-read subVI check.
            if (datalogStop.Host.GetExportedValue<IDeviceModel>().GetRuntimeType() == "NXT") return false;
            if (datalogStop.PossibleMethods.Count() == 0)
                return false;

            //Create a Frame, designated as the replacement
            var scriptedSequenceFrame = FlatSequenceFrame.Create(_currentDiagram);
            MapNode(datalogStop, scriptedSequenceFrame);

            foreach (M.Terminal terminal in datalogStop.Terminals)
            {
                // This is the reverse of the data-log filter: only connected sequence-wire
                // terminals get tunnels, so data terminals are not carried into the frame.
                if (terminal.Connected && terminal.DataType == DT.X3SequenceWireDataType.DataType)
                {
                    DFIR.Tunnel t = scriptedSequenceFrame.CreateTunnel(TranslateDirection(terminal.Direction),
                                                                             DFIR.TunnelIndexingMode.NonIndexing,
                                                                             TranslateDataType(terminal.DataType),
                                                                             TranslateDataType(terminal.DataType));

                    MapTerminalAndType(terminal, t.GetOuterTerminal(0));
                }
            }


            var name = (datalogStop.FindTerminal("Name") as ConfigurableMethodTerminal).InMemoryStringConfiguredValue;

            // These names must match the ones DFIRBuildConfigurableDataLog builds, because the
            // Name value is the only thing linking a stop call to its log.
            var extLocalGenericTransfer = ConfigurableGlobal.Create(scriptedSequenceFrame.Diagram, "X3DatalogLocalStopCondition" + name+ "", 1);
            extLocalGenericTransfer.Terminals[0].DataType = DM.DataTypes.BuiltinDataType.Boolean;
            extLocalGenericTransfer.Terminals[0].Direction = DFIR.Direction.Input;
            var extGenericTransferTrue = DFIR.Constant.Create(scriptedSequenceFrame.Diagram, true);
            extGenericTransferTrue.OutputTerminal.WireTo(extLocalGenericTransfer.Terminals[0]);


            //Loop for main thread to do datalogging in 
            //Create a while true loop to execute the entire algorithm
            var innerDatalogWhileLoop = DFIR.WhileLoop.Create(scriptedSequenceFrame.Diagram, DFIR.LoopConditionType.ContinueIfTrue);
            var extLocalMutex = ConfigurableGlobal.Create(innerDatalogWhileLoop.Diagram, @"X3DatalogMutex" + name + "", 1);
            extLocalMutex.Terminals[0].Direction = DFIR.Direction.Output;
            extLocalMutex.Terminals[0].DataType = DM.DataTypes.BuiltinDataType.Boolean;
            extLocalMutex.Terminals[0].WireTo(innerDatalogWhileLoop.LoopCondition.Terminals[0]);

            //put the while loop after this node
            DFIR.Node.CreateOrderConnection(extLocalGenericTransfer, innerDatalogWhileLoop);

            return true;
        }

        /// <summary>
        /// Follows the terminal to its connected node, takes that node's first input terminal, and
        /// destroys the node driving it. First() throws when the intermediate node has no input
        /// terminal.
        /// </summary>
        private static void DestroyConnectedConstant(DFIR.MethodCall methodCall, int terminalIndex)
        {
            var generator = (methodCall).Terminals[terminalIndex].ConnectedTerminal.ParentNode.Terminals.Where(t => t.Direction == DFIR.Direction.Input).First().ConnectedTerminal.ParentNode;
            generator.UnwireAndDestroy();
        }

        /// <summary>
        /// Collects method calls whose target leaf starts with the prefix, using an ordinal,
        /// case-sensitive comparison. It then recurses into every diagram of each structure, so
        /// nested calls at any depth are included. The list holds this diagram's matches first,
        /// then each structure's matches depth first.
        /// </summary>
        private List<DFIR.MethodCall> GetMethodCallsByPrefix(DFIR.Diagram currentDiagram, string prefix)
        {
            var methodCalls = currentDiagram.Nodes.Where(o => o is DFIR.MethodCall).Select(o => (DFIR.MethodCall)o).ToList();

            // The leaf is cast to object and converted with ToString, so the prefix test runs on
            // its string form.
            methodCalls = methodCalls.Where(t => ((Object)t.TargetName.Leaf).ToString().StartsWith(prefix, StringComparison.Ordinal)).ToList();


            foreach (DFIR.Structure structure in currentDiagram.Nodes.Where(t => t is DFIR.Structure))
            {
                foreach (DFIR.Diagram diagram in structure.Diagrams)
                {
                    // Each level builds its own list, and Concat with ToList copies it again, so
                    // the cost grows with nesting depth and match count.
                    methodCalls = methodCalls.Concat(GetMethodCallsByPrefix(diagram, prefix)).ToList();
                }
            }

            // When nothing matches, the result is an empty list, never null.
            return methodCalls;
        }

    }
}
