/*
 * Splices a prebuilt datalogging master diagram into a target frame of the DFIR graph being built.
 * It then rewires that diagram for one configurable datalog node. Placeholder method calls in the
 * copied diagram serve as anchors for locating sub-diagrams, and named configurable globals carry
 * values between them: a mutex, a local stop flag, the log file name, and per-entry sensor values.
 * Sensor read sub-VIs are split into port sensors, which are sampled by the master's sample call,
 * and data-only entries, which are read in a second while loop. A format string and per-port
 * arrays are built from them and wired in as constants. The placeholders are destroyed last, once
 * every anchor has been used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.LabVIEW.Compiler;
using NationalInstruments.LabVIEW.DFIRTransforms;
using NationalInstruments.LabVIEW.Design;
using CaseStructure = NationalInstruments.LabVIEW.DFIR.CaseStructure;
using Constant = NationalInstruments.LabVIEW.DFIR.Constant;
using Direction = NationalInstruments.LabVIEW.DFIR.Direction;
using MethodCall = NationalInstruments.LabVIEW.DFIR.MethodCall;
using Node = NationalInstruments.LabVIEW.DFIR.Node;
using Structure = NationalInstruments.LabVIEW.DFIR.Structure;
using Terminal = NationalInstruments.LabVIEW.DFIR.Terminal;
using Tunnel = NationalInstruments.LabVIEW.DFIR.Tunnel;
using WhileLoop = NationalInstruments.LabVIEW.DFIR.WhileLoop;
using Wire = NationalInstruments.LabVIEW.DFIR.Wire;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
    /// <summary>
    /// This class builds the DFIR from the VI Model so that it can be used during the Lowering Pipeline. 
    /// </summary>
    public partial class DFIRBuilder : IVirtualInstrumentVisitor, IElementVisitor
    {
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        private void ScriptDataloggingMaster(ConfigurableMethodCall configurableDataLog, Structure targetFrame, Dictionary<string, Tunnel> terminalTunnelMap)
        {
            // The first possible method is taken as the datalogging master VI, and its DFIR
            // builder is fetched from the host's provider, which is expected to have built it
            // already.
            var dataLoggingStartVI = configurableDataLog.PossibleMethods.First() as NationalInstruments.LabVIEW.VI.SourceModel.VirtualInstrument;

            DFIRBuilder dataLoggingMasterDFIRBuilder =
                configurableDataLog.Host.GetExportedValue<X3DFIRBuilderProvider>().GetDFIRBuilder(dataLoggingStartVI);

            // A null builder means the master diagram cannot be copied, so the method throws
            // instead of scripting an empty frame.
            if (dataLoggingMasterDFIRBuilder == null)
            {
                throw new InvalidOperationException("We should always have pre-generated the DFIR for the datalogging master. What happened?");
            }

            // The file name suffix picks the diagram variant; it decides below whether a mutex
            // wait loop is scripted and whether the global stop condition is added.
            var isOlderVI = dataLoggingStartVI.Name.Leaf.EndsWith("DataLogMasterOn.vix", StringComparison.Ordinal);

            //Copy the nodes in the matching DFIR VIs block diagram to the appropriate places in our datalogging frame
            var dataLoggingMasterDiagram = targetFrame.Diagrams[0];
            // Nodes are copied from the master's own block diagram into the frame's first diagram,
            // so every later lookup searches that copy and leaves the master unchanged.
            dataLoggingMasterDiagram.CopyNodesFromDiagram(dataLoggingMasterDFIRBuilder.DFIRVI.BlockDiagram);

            //Connecting external datalogging wires
            var dataAccessors = dataLoggingMasterDiagram.Nodes.OfType<DFIR.DataAccessor>().ToList();
            // Each copied data accessor is replaced by a direct connection to the frame tunnel of
            // the same name; a name missing from the map makes the dictionary lookup throw.
            foreach (var accessor in dataAccessors)
            {
                var tunnel = terminalTunnelMap[accessor.DataItem.Name];

                // The tunnel must belong to the target frame, because its inner terminal is what
                // the copied nodes get wired to.
                LogicException.Assert(tunnel.ParentStructure == targetFrame);

                // The terminal the accessor's first terminal was connected to is kept so it can be
                // reconnected once the accessor is gone.
                var innerTerminal = tunnel.GetInnerTerminal(0, 0);
                var outerTerminal = accessor.Terminals.First().ConnectedTerminal;

                // Reconnecting is only valid when both ends carry the same data type, which the
                // assertion checks.
                LogicException.Assert(outerTerminal.DataType == innerTerminal.DataType);

                accessor.Destroy();
                outerTerminal.ConnectTo(innerTerminal);
            }

            #region Added for Connecting External Datalogging Wires
            #region Add Stop Global and While Loop
            #region Process Sub-VI Calls
            #region Calculate Prefix
            // These placeholder calls act as anchors: the Mutex, Header, SubVI, StopGlobal and
            // Close matches below locate the diagrams to change, and each First() call throws if
            // no match is present.
            var meths = GetMethodCallsByPrefix(dataLoggingMasterDiagram,
                "X3Placeholder_2A058539-ED76-4476-93FE-CCE8AA559C5A");
            #endregion
            #region Process the Mutex
            // The configured Name string is appended to every global name below, so datalog nodes
            // with different names get separate mutex, stop and file name globals.
            string name = ((configurableDataLog.FindTerminal("Name") as ConfigurableMethodTerminal).
                InMemoryStringConfiguredValue);
            // The mutex placeholder only provides the diagram where the wait loop is placed.
            var mutex = meths.Where(t => t.TargetName.ToString().Contains("Mutex")).First();
            #region Add New Local Stop Condition
            // For the newer diagram variant, true is written to the local stop flag and then a
            // loop spins while the mutex global reads true, so execution past it waits until the
            // mutex is cleared by the close path.
            if (!isOlderVI)
            {
                var localstop = ConfigurableGlobal.Create(mutex.ParentDiagram, "X3DatalogLocalStopCondition" + name, 1);
                localstop.Terminals[0].Direction = Direction.Input;
                localstop.Terminals[0].DataType = BuiltinDataType.Boolean;
                Constant.Create(mutex.ParentDiagram, true).OutputTerminal.WireTo(localstop.Terminals[0]);

                var newWhileLoop = WhileLoop.Create(mutex.ParentDiagram, LoopConditionType.ContinueIfTrue);
                var stopglob = ConfigurableGlobal.Create(newWhileLoop.Diagram, "X3DatalogMutex" + name, 1);
                stopglob.Terminals[0].Direction = Direction.Output;
                stopglob.Terminals[0].DataType = BuiltinDataType.Boolean;
                stopglob.Terminals[0].WireTo(newWhileLoop.LoopCondition.Terminals[0]);

                // The order connection makes the stop flag write happen before the wait loop
                // starts.
                Node.CreateOrderConnection(localstop, newWhileLoop);
            }
            #endregion
            #region Open Mutex
            // In the Header placeholder's diagram the mutex global is set to true, claiming it for
            // this logger.
            var openv = meths.Where(t => t.TargetName.ToString().Contains("Header")).First();
            var mb = openv.ParentDiagram; //mb is the diagram. This is for readability
            var mutexOpen = ConfigurableGlobal.Create(mb, "X3DatalogMutex" + name, 1);
            mutexOpen.Terminals[0].Direction = Direction.Input;
            mutexOpen.Terminals[0].DataType = BuiltinDataType.Boolean;
            Constant.Create(mb, true).OutputTerminal.WireTo(mutexOpen.Terminals[0]);
            #endregion
            #region Datalogging File Name Modification
            // The first string-length node's input is traced back along its wire to the constant
            // that feeds it; that constant is then swapped for a read of the file name global.
            var len = mb.Nodes.OfType<StringLengthPrimitive>().FirstOrDefault();
            var formatPrequelCon = len.StringTerminal.ConnectedTerminal.ParentNode as Wire;
            var formatPrequel = formatPrequelCon.SourceTerminal.ConnectedTerminal.ParentNode as Constant;
            var nameInput = ConfigurableGlobal.Create(mb, "X3DatalogFileName" + name, 1);
            nameInput.Terminals[0].DataType = BuiltinDataType.String;
            nameInput.Terminals[0].Direction = Direction.Output;
            // The terminal the constant drove is captured before the constant is destroyed,
            // because the constant is the only path to it.
            var tempVI = formatPrequel.OutputTerminal.ConnectedTerminal;
            formatPrequel.Destroy();
            nameInput.Terminals[0].ConnectTo(tempVI);
            // In the second case of the first case structure, the output of the first method call
            // gets a wire branch that writes the file name global, so the value computed there is
            // what the read above returns.
            var inbound = mb.Nodes.OfType<CaseStructure>().First();
            var tunnelDiag = inbound.Diagrams[1];

            var labels = tunnelDiag.Nodes.OfType<MethodCall>().First();

            var fileNameInput = ConfigurableGlobal.Create(tunnelDiag, "X3DatalogFileName" + name, 1);
            fileNameInput.Terminals[0].Direction = Direction.Input;
            fileNameInput.Terminals[0].DataType = BuiltinDataType.String;

            var consForFilePath = (labels.Terminals.Where(t => t.Direction == Direction.Output).First().ConnectedTerminal.ParentNode as Wire);
            var branchDiag = consForFilePath.CreateBranch();

            branchDiag.ConnectTo(fileNameInput.Terminals[0]);

            // The local stop flag is reset to false in the header diagram, so the loop stop
            // condition wired to it later starts cleared.
            var loopStopInput = ConfigurableGlobal.Create(mb, "X3DatalogLocalStopCondition" + name, 1);
            loopStopInput.Terminals[0].DataType = BuiltinDataType.Boolean;
            loopStopInput.Terminals[0].Direction = Direction.Input;
            Constant.Create(mb, false).OutputTerminal.WireTo(loopStopInput.Terminals[0]);
            #endregion
            #region Add Formating Constant
            #region Block Info
            // The open-log call is found both in the copy and in the master's own diagram, because
            // only the original maps back to a model element whose terminals can be looked up by
            // name.
            var brickInputCall = GetMethodCallsByPrefix(mb, "PBrickOpenLog");
            var brickInput = brickInputCall.First();
            var brickInputCall1 = GetMethodCallsByPrefix(dataLoggingMasterDFIRBuilder.DFIRVI.BlockDiagram, "PBrickOpenLog");
            var brickInput1 = brickInputCall1.First();
            var modelInput = dataLoggingMasterDFIRBuilder.Map.GetModelElement(brickInput1) as NationalInstruments.LabVIEW.VI.SourceModel.MethodCall;
            var sensorData = modelInput.FindTerminal("sensorData");
            // The index is applied to the copied call, so the copy's terminal order must match its
            // source; the constant already on that terminal is destroyed to make room for the
            // generated format string.
            var formatTerminalIndex = sensorData.Index;
            DestroyConnectedConstant(brickInput, formatTerminalIndex);
            #endregion
            string formatString = "sData\t";
            #region DFIR Modification
            // The SubVI placeholder's diagram is where the sample call lives and where the IIC
            // values are read back.
            var blockProto = meths.Where(t => t.TargetName.ToString().Contains("SubVI")).First();
            var outsideVI = blockProto.ParentDiagram;

            // Sub-VIs with a sensor type other than -1 are port sensors sampled by the master;
            // those with -1 are data-only entries read in the second loop.
            var exportInfo = configurableDataLog.SensorReadSubVIs.
                Where(t => t.BlockInfoForDFIR.SensorType != -1);
            var dataExportInfo = configurableDataLog.SensorReadSubVIs.
                Where(t => t.BlockInfoForDFIR.SensorType == -1);
            int ports = exportInfo.Count();
            int ports2 = dataExportInfo.Count();
            int count = 0;

            #region Formatting and In and Out Request Arrays
            // Each array has one slot per port sensor, filled in the sorted order below and passed
            // to the sample call as constants.
            var receiveTypes = new short[ports];
            var devices = new byte[ports];
            var tempDevices = new byte[ports];
            var modes = new byte[ports];
            var dataSets = new byte[ports];
            
            // Every ready call is ordered after the open-log call; this reference is never
            // reassigned, so the ready calls are not chained to each other.
            var rememberR = brickInput;
            // Sorting on the bool key puts port sensors (true) before data entries (false), so
            // port entries come first in the format string and occupy the array slots in order.
            foreach (var s in configurableDataLog.SensorReadSubVIs.OrderByDescending(x => x.BlockInfoForDFIR.SensorType != -1))
            {
                var isPort = exportInfo.Contains(s);
                int deviceType = 0;
                //Decoding the block info of the subvis
                var asDevicePorts = s.Terminals.Where(t =>
                    t.Direction == NationalInstruments.SourceModel.Modeling.Direction.Input && t is ConfigurableMethodTerminal).ToList();

                // When several terminals carry directives, the last match sets deviceType.
                foreach (var io in asDevicePorts)
                {
                    // For an input-port terminal the converted value is reduced mod 10 and
                    // appended before being decremented: a value of 12 appends "2" and leaves
                    // deviceType at 1 for the ready call.
                    if (s.BlockInfoForDFIR.TerminalHasDirective(io.Name,
                        X3TerminalCompilerDirective.DataqueueFormatString))
                    {
                        var portVal = InputPortStringToValue((io as ConfigurableMethodTerminal).ConfiguredValue);
                        deviceType = ((int)portVal % 10);
                        // The post-decrement appends the value before subtracting one, so the
                        // format string and the ready call see different numbers.
                        formatString += (deviceType--);
                        formatString = formatString + "_" + s.BlockInfoForDFIR.DataLogIdentifier + "\t";
                        continue;
                    }
                    // For a motor port, the last character of the configured string is appended
                    // and deviceType is the converted value mod 10 plus 3; for example, a value of
                    // 1 gives 4.
                    if (s.BlockInfoForDFIR.TerminalHasDirective(io.Name,
                        X3TerminalCompilerDirective.MotorPort))
                    {
                        var portVal = MotorPortStringToValue((io as ConfigurableMethodTerminal).ConfiguredValue);
                        formatString +=  ((io as ConfigurableMethodTerminal).ConfiguredValue.Last());
                        deviceType = ((int)portVal % 10) + 3;
                        formatString = formatString + "_" + s.BlockInfoForDFIR.DataLogIdentifier + "\t";
                        continue;
                    }
                }

                // Only port sensors get a ready call and an array slot; data entries contribute
                // just their format string text.
                if (isPort)
                {
                    //GetDevice Ready VI
                    var sensorReady = new List<IMethodBase>();
                    // The ready method is found by reflection on the type that declares the
                    // open-log call's compiled method, and a five-terminal call is built from it.
                    sensorReady.Add(BuiltinMethodInfo.FromMethodInfo(brickInput.Overloads[0].CompiledMethod.DeclaringType.GetMethod("PBrickInputReadySI")));
                    var sensorReadyVI = MethodCall.Create(mb, sensorReady, 5,
                                            new QualifiedName(new[] { "X3.Lib", "PBrickInputReadySI" }));
                    sensorReadyVI.UpdateTerminals();
                    sensorReadyVI.ResolvedOverload = 0;
                    // All five inputs are SByte and are wired to constants; the second carries
                    // deviceType and the fourth carries the sensor's mode id.
                    sensorReadyVI.Terminals[0].Direction = Direction.Input;
                    sensorReadyVI.Terminals[0].DataType = BuiltinDataType.SByte;
                    sensorReadyVI.Terminals[0].WireTo(Constant.Create(mb, (byte)0).OutputTerminal);
                    sensorReadyVI.Terminals[1].Direction = Direction.Input;
                    sensorReadyVI.Terminals[1].DataType = BuiltinDataType.SByte;
                    sensorReadyVI.Terminals[1].WireTo(Constant.Create(mb, (byte)deviceType).OutputTerminal);
                    sensorReadyVI.Terminals[2].Direction = Direction.Input;
                    sensorReadyVI.Terminals[2].DataType = BuiltinDataType.SByte;
                    sensorReadyVI.Terminals[2].WireTo(Constant.Create(mb, 0).OutputTerminal);
                    sensorReadyVI.Terminals[3].Direction = Direction.Input;
                    sensorReadyVI.Terminals[3].DataType = BuiltinDataType.SByte;
                    sensorReadyVI.Terminals[3].WireTo(Constant.Create(mb, (byte)s.BlockInfoForDFIR.ModeId).OutputTerminal);
                    sensorReadyVI.Terminals[4].Direction = Direction.Input;
                    sensorReadyVI.Terminals[4].DataType = BuiltinDataType.SByte;
                    sensorReadyVI.Terminals[4].WireTo(Constant.Create(mb, (byte)0).OutputTerminal);
                    NationalInstruments.LabVIEW.DFIR.Node.CreateOrderConnection(rememberR, sensorReadyVI);
                    /*end GetDevice Ready VI*/

                    receiveTypes[count] = -1;

                    //Get Sensor type, set modes and dataSets
                    tempDevices[count] = 0;
                    // Mode and data set index come from the block info; count only advances on
                    // port sensors, so it never exceeds the array length.
                    modes[count] = (byte)s.BlockInfoForDFIR.ModeId;
                    dataSets[count] = (byte)(s.BlockInfoForDFIR.DataloggingDataSetIndex);
                    devices[count++] = (byte)deviceType;
                }
            }
            #endregion

            // TrimEnd drops the trailing tab before CRLF is appended: one port entry with
            // identifier Id and value 12 gives "sData\t2_Id" followed by "\r\n", and no entries
            // gives "sData" followed by CRLF.
            formatString = formatString.TrimEnd();
            formatString += "\r\n";

            // The finished format string replaces the constant that was destroyed on the open-log
            // call's sensorData terminal.
            var formatConstant = Constant.Create(mb, formatString);

            //format string       
            Wire.Create(mb, new Terminal[] { formatConstant.OutputTerminal, 
                brickInput.Terminals[formatTerminalIndex] });
            #endregion

            #region BrickLogInput
            // As with the open-log call, the write-log call is found both in the copy and in the
            // master, because terminal names are only resolvable through the master's model map.
            var brickLogInput = GetMethodCallsByPrefix(dataLoggingMasterDiagram, "PBrickWriteLog");
            var brickLog = brickLogInput.First();
            var brickLogInput1 = GetMethodCallsByPrefix(
                dataLoggingMasterDFIRBuilder.DFIRVI.BlockDiagram, "PBrickWriteLog");
            var brickLog1 = brickLogInput1.First();
            var modelBrickLog = dataLoggingMasterDFIRBuilder.Map.GetModelElement(brickLog1) as NationalInstruments.LabVIEW.VI.SourceModel.MethodCall;
            var inputEntries = brickLog.ParentDiagram;

            //---------------------------------------------------------------------------------------------------------------
            var brickSampleInputCall = GetMethodCallsByPrefix(outsideVI, "PBrickInputSample");
            var brickSampleInput = brickSampleInputCall.First();
            var brickSampleInputCall1 = GetMethodCallsByPrefix(
                dataLoggingMasterDFIRBuilder.DFIRVI.BlockDiagram, "PBrickInputSample");
            var brickSampleInput1 = brickSampleInputCall1.First();
            var modelBrickSampleInput = dataLoggingMasterDFIRBuilder.Map.GetModelElement(brickSampleInput1) as NationalInstruments.LabVIEW.VI.SourceModel.MethodCall;

            //--------------------------------------------------------------------------------------------------------------

            var itemCountIndex = modelBrickLog.FindTerminal("itemCount").Index;
            //Multiple Logging Entries (ports + data)
            var maxEntries = Constant.Create(brickLog.ParentDiagram, (byte)(ports + ports2), BuiltinDataType.Byte);
            // The item count covers both kinds of entries: with two ports and one data entry, 3 is
            // written.
            DestroyConnectedConstant(brickLog, itemCountIndex);
            Wire.Create(inputEntries, new Terminal[] { maxEntries.OutputTerminal, 
                brickLog.Terminals[itemCountIndex] });

            // Each input of the sample call is handled the same way: find its index by model
            // terminal name, destroy the old constant, and wire the new one. The sample count is
            // the number of port sensors only.
            var numOfEntries = Constant.Create(outsideVI, ports);
            var numOfEntryIndex = modelBrickSampleInput.FindTerminal("numberOfSamples").Index;
            DestroyConnectedConstant(brickSampleInput, numOfEntryIndex);
            numOfEntries.OutputTerminal.WireTo(brickSampleInput.Terminals[numOfEntryIndex]);

            // Every init entry is -1, one per port; the devices, types, modes and data set arrays
            // follow in the same slot order.
            var numOfInit = Constant.Create(outsideVI, receiveTypes);
            var numOfInitIndex = modelBrickSampleInput.FindTerminal("init").Index;
            DestroyConnectedConstant(brickSampleInput, numOfInitIndex);
            numOfInit.OutputTerminal.WireTo(brickSampleInput.Terminals[numOfInitIndex]);

            var numOfInputs = Constant.Create(outsideVI, devices);
            var numOfInputIndex = modelBrickSampleInput.FindTerminal("devices").Index;
            DestroyConnectedConstant(brickSampleInput, numOfInputIndex);
            numOfInputs.OutputTerminal.WireTo(brickSampleInput.Terminals[numOfInputIndex]);

            var numOfTypes = Constant.Create(outsideVI, tempDevices);
            var numOfTypeIndex = modelBrickSampleInput.FindTerminal("types").Index;
            DestroyConnectedConstant(brickSampleInput, numOfTypeIndex);
            numOfTypes.OutputTerminal.WireTo(brickSampleInput.Terminals[numOfTypeIndex]);

            var numOfModes = Constant.Create(outsideVI, modes);
            var numOfModeIndex = modelBrickSampleInput.FindTerminal("modes").Index;
            DestroyConnectedConstant(brickSampleInput, numOfModeIndex);
            numOfModes.OutputTerminal.WireTo(brickSampleInput.Terminals[numOfModeIndex]);

            var numOfDataSets = Constant.Create(outsideVI, dataSets);
            var numOfDataSetIndex = modelBrickSampleInput.FindTerminal("dataSets").Index;
            DestroyConnectedConstant(brickSampleInput, numOfDataSetIndex);
            numOfDataSets.OutputTerminal.WireTo(brickSampleInput.Terminals[numOfDataSetIndex]);
            #endregion

            // A fresh GUID makes the IIC stop global name unique to this call, so the writer and
            // reader below pair up only with each other.
            var iicLoopStopGuid = Guid.NewGuid();
            // The StopGlobal placeholder is optional; when it is absent, the main loop gets no
            // added stop conditions.
            var stopGlob = meths.Where(t => t.TargetName.ToString().Contains("StopGlobal"))
                                .FirstOrDefault();
            if (stopGlob != null)
            {
                // The loop that contains the placeholder is assumed to be a while loop, and the
                // local stop flag is added to its stop condition.
                var loopContainingStop = (stopGlob.ParentDiagram.ParentStructure as WhileLoop);
                AddLoopStopCondition(loopContainingStop,  "X3DatalogLocalStopCondition" + name);
                // The global stop condition is added only for the older diagram variant.
                if (isOlderVI)
                {
                    AddLoopStopCondition(loopContainingStop, "X3DatalogGlobalStopCondition");
                }
                
                // With data entries present, the main loop's condition wire is branched into the
                // IIC stop global, so the second loop can see when the main loop stops.
                if (ports2 > 0)
                {
                    var iicLoopStopCondition = ConfigurableGlobal.Create(loopContainingStop.Diagram, "X3DatalogIICLoopStopCondition" + iicLoopStopGuid , 1);
                    iicLoopStopCondition.Terminals[0].DataType = BuiltinDataType.Boolean;
                    iicLoopStopCondition.Terminals[0].Direction = Direction.Input;

                    // The branch taps the existing wire into the loop condition terminal, so the
                    // global receives exactly the value the main loop stops on.
                    Wire temp = loopContainingStop.LoopCondition.Terminals[0].ConnectedTerminal.ParentNode as Wire;
                    temp.CreateBranch().ConnectTo(iicLoopStopCondition.Terminals[0]);
                }
            }
            // The second loop, which stops on true, runs the data-only reads beside the main loop
            // and hands their values over through globals.
            if (ports2 > 0)
            {
                var secondWhileLoop = WhileLoop.Create(dataLoggingMasterDiagram, LoopConditionType.StopIfTrue);

                var secondIICLoopStopCondition = ConfigurableGlobal.Create(dataLoggingMasterDiagram, "X3DatalogIICLoopStopCondition" + iicLoopStopGuid, 1);
                secondIICLoopStopCondition.Terminals[0].DataType = BuiltinDataType.Boolean;
                secondIICLoopStopCondition.Terminals[0].Direction = Direction.Input;

                // The IIC stop global is set to false before the second loop starts; the order
                // connection ensures no stale true value ends it early.
                var falseConstant = Constant.Create(dataLoggingMasterDiagram, false);
                falseConstant.OutputTerminal.WireTo(secondIICLoopStopCondition.Terminals[0]);

                Node.CreateOrderConnection(secondIICLoopStopCondition, secondWhileLoop);

                AddLoopStopCondition(secondWhileLoop, "X3DatalogIICLoopStopCondition" + iicLoopStopGuid);
                // We put this, because we actually want the loop to complete iterating, even under stop conditions.
                // I.e. we want to get final datalogging information even if the user unintended stops.
                Node.CreateOrderConnection(mb.ParentStructure, secondWhileLoop);
                // The overload index equals the number of data entries, and the assertion checks
                // that this gives the write-log call one extra terminal per entry: with two
                // entries it must have six.
                brickLog.ResolvedOverload = ports2;
                brickLog.UpdateTerminals();
                LogicException.Assert(brickLog.Terminals.Count == 4 + ports2);

                Node insertionPointIIC = null;
                int count2 = 0;
                // Each data-only sub-VI is recreated inside the second loop from its non-null
                // possible methods and its target, with overload 0.
                foreach (var iic in dataExportInfo)
                {
                    var inputs = iic.PossibleMethods.Where(o => o != null).Select(o => o).ToList();
                    var newMC = MethodCall.Create(secondWhileLoop.Diagram, inputs, iic.Terminals.Count, iic.Target);
                    newMC.ResolvedOverload = 0;
                    newMC.UpdateTerminals();

                    // Port and motor terminals get constants from their configured values; other
                    // inputs of the new call are left unwired.
                    foreach (var input in iic.Terminals)
                    {
                        if (iic.BlockInfoForDFIR.TerminalHasDirective(input.Name, X3TerminalCompilerDirective.DataqueueFormatString))
                        {
                            var portVal = InputPortStringToValue(((input as ConfigurableMethodTerminal).ConfiguredValue));
                            var port = Constant.Create(secondWhileLoop.Diagram, portVal, input.DataType);
                            Wire.Create(secondWhileLoop.Diagram, new Terminal[] { port.Terminals[0], newMC.Terminals[input.Index] });
                        }
                        else if (iic.BlockInfoForDFIR.TerminalHasDirective(input.Name, X3TerminalCompilerDirective.MotorPort))
                        {
                            var portVal = MotorPortStringToValue((input as ConfigurableMethodTerminal).ConfiguredValue);
                            var port = Constant.Create(secondWhileLoop.Diagram, portVal, input.DataType);
                            Wire.Create(secondWhileLoop.Diagram, new Terminal[] { port.Terminals[0], newMC.Terminals[input.Index] });   
                        }                  
                    }
                    // The first output that is not a sequence wire is taken as the reading.
                    var outputList = newMC.Terminals.Where(t => t.Direction == Direction.Output && t.DataType != X3SequenceWireDataType.DataType).First();

                    // The reading is written to a per-entry global inside the second loop. A
                    // global with the same name is read in the SubVI diagram and feeds write-log
                    // terminal 4 plus the entry index, which carries the value across loops.
                    var tunnel = ConfigurableGlobal.Create(secondWhileLoop.Diagram, "X3DatalogIIC" + name + count2.ToString(CultureInfo.InvariantCulture), 1);
                    tunnel.Terminals[0].DataType = BuiltinDataType.Single;
                    tunnel.Terminals[0].Direction = Direction.Input;
                    outputList.WireTo(tunnel.Terminals[0]);

                    var tunnelRemember = ConfigurableGlobal.Create(outsideVI, "X3DatalogIIC" + name + count2.ToString(CultureInfo.InvariantCulture), 1);
                    tunnelRemember.Terminals[0].DataType = BuiltinDataType.Single;
                    tunnelRemember.Terminals[0].Direction = Direction.Output;

                    tunnelRemember.Terminals[0].WireTo(brickLog.Terminals[4 + count2]);
                    count2++;
                    // Each new call is ordered after the previous one, so the reads run one at a
                    // time in enumeration order.
                    if(insertionPointIIC != null)
                    Node.CreateOrderConnection(insertionPointIIC, newMC);
                    insertionPointIIC = newMC;
                }
            }
            #endregion
            #region Add Close Global
            // In the Close placeholder's diagram, the mutex is released by writing false after the
            // close-log call, which ends any wait loop spinning on it.
            var closev = meths.Where(t => t.TargetName.ToString().Contains("Close")).First();
            var bc = closev.ParentDiagram; //bc is diagram. This is for readability
            var brickCloseInput = GetMethodCallsByPrefix(bc, "PBrickCloseLog");
            var brickClose = brickCloseInput.First();
            var mutexClose = ConfigurableGlobal.Create(closev.ParentDiagram, "X3DatalogMutex" + name, 1);
            mutexClose.Terminals[0].Direction = Direction.Input;
            mutexClose.Terminals[0].DataType = BuiltinDataType.Boolean;
            Constant.Create(closev.ParentDiagram, false).OutputTerminal.WireTo(mutexClose.Terminals[0]);
            Node.CreateOrderConnection(brickClose, mutexClose);
            // The placeholders are destroyed last, because every anchor diagram above was reached
            // through them.
            meths.ForEach(t => t.UnwireAndDestroy());
            #endregion
            #endregion
            #endregion
            #endregion
            #endregion
        }
    }
}
