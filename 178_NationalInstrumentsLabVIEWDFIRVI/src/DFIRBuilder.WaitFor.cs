using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.LabVIEW.Compiler.Interfaces;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using RightShiftRegister = NationalInstruments.LabVIEW.VI.SourceModel.RightShiftRegister;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
    /// <summary>
    /// Builds DFIR from a model
    /// </summary>
    public partial class DFIRBuilder : IVirtualInstrumentVisitor, IElementVisitor
    {
        /// <summary>
        /// When the method call is appended to a structure, this method does the basic wiring of the
        /// method call with respect to input and output terminals, but leaves behavior specific
        /// wiring (like error code parsing, wire timed out flags, etc.) to subsequent processing
        /// </summary>
        /// <param name="currentDiagram">the current diagram to wire things up</param>
        /// <param name="dfirMethodCall">The method call to wait for configurable input on</param>
        /// <param name="dfirLoop">the dfir structure to append to</param>
        /// <param name="modelTerminal">the model terminal the dfir terminal is created from</param>
        /// <param name="dfirTerminal">the dfir terminal instance to hookup</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "dfirMethodCall", Justification = "TODO")]
        private void ConfigurableWaitForConnectedTerminalHelper(DFIR.Diagram currentDiagram, DFIR.MethodCall dfirMethodCall, DFIR.WhileLoop dfirLoop, NationalInstruments.SourceModel.Modeling.Terminal modelTerminal, NationalInstruments.LabVIEW.DFIR.Terminal dfirTerminal)
        {
            // Sequence wires only order execution, so no tunnel or wire is made for them and the
            // terminal is left unmapped here.
            if (modelTerminal.DataType == X3SequenceWireDataType.DataType)
            {
                /* do nothing */
            }
            else if (modelTerminal.Direction == NationalInstruments.SourceModel.Modeling.Direction.Input)
            {
                // For an input, the tunnel's outer side takes the connected (outside) terminal's
                // type and its inner side takes this terminal's type, so data flows tunnel inner
                // to method call.
                DFIR.Tunnel tunnel = dfirLoop.CreateTunnel(
                    TranslateDirection(modelTerminal.Direction),
                    DFIR.TunnelIndexingMode.NonIndexing,
                    modelTerminal.ConnectedTerminal.DataType,
                    modelTerminal.DataType);
                DFIR.Wire.Create(
                    currentDiagram,
                    tunnel.GetInnerTerminal(0, 0),
                    dfirTerminal);
                // The model terminal is mapped to the tunnel's outer terminal, so wires from
                // outside the loop land on the tunnel rather than on the method call inside it.
                MapTerminalAndType(modelTerminal, tunnel.GetOuterTerminal(0));
            }
            else if (modelTerminal.Direction == NationalInstruments.SourceModel.Modeling.Direction.Output)
            {
                // For an output, the types are swapped compared with the input case: inner side
                // takes this terminal's type, outer side the connected terminal's type, and the
                // wire runs method call to tunnel.
                DFIR.Tunnel tunnel = dfirLoop.CreateTunnel(
                    TranslateDirection(modelTerminal.Direction),
                    DFIR.TunnelIndexingMode.NonIndexing,
                    modelTerminal.DataType,
                    modelTerminal.ConnectedTerminal.DataType);
                DFIR.Wire.Create(
                    currentDiagram,
                    dfirTerminal,
                    tunnel.GetInnerTerminal(0, 0));
                MapTerminalAndType(modelTerminal, tunnel.GetOuterTerminal(0));
            }
        }

        /// <summary>
        /// Visit the passed in ConfigurableMegaAccessor
        /// </summary>
        /// <param name="configurableMegaAccessor">The ConfigurableMegaAccessor to visit</param>
        public void VisitConfigurableMegaAccessor(ConfigurableMegaAccessor configurableMegaAccessor)
        {
            foreach (ConfigurableMethodTerminal terminal in configurableMegaAccessor.ConfigurableMethodTerminals)
            {
                // The data item is matched by its name to the terminal's identifier; if no item
                // has that name the accessor is created with whatever Find returns.
                DFIR.DataItem dataItem = ListHelper.Find(DFIRVI.DataItems, d => d.Name == terminal.Identifier);

                DFIR.DataAccessor accessor = DFIR.DataAccessor.Create(_currentDiagram, dataItem, TranslateDirection(terminal.Direction));
                MapTerminalAndType(terminal, accessor.Terminal);

                // Add a constant if the terminal has a configured value
                if (terminal.ConfiguredValue != null && terminal.Direction == NationalInstruments.SourceModel.Modeling.Direction.Input && !terminal.Connected)
                {
                    DFIR.Constant constant = DFIR.Constant.Create(_currentDiagram, terminal.InMemoryConfiguredValue, terminal.DataType);
                    DFIR.Wire.Create(
                        _currentDiagram,
                        constant.Terminals[0],
                        accessor.Terminal);
                }
            }
        }

        /// <summary>
        /// Visit the passed in InterruptsToListenForDataItem
        /// </summary>
        /// <param name="interruptsToListenForDataItem">The InterruptsToListenForDataItem to visit</param>
        public void VisitInterruptsToListenForDataItem(InterruptsToListenForDataItem interruptsToListenForDataItem)
        {
            VisitDataItem(interruptsToListenForDataItem);
            DFIR.DataItem dfirDataItem = _map.GetDFIRDataItem(interruptsToListenForDataItem);
            // Only the presence of this named attribute marks the data item; the stored value is
            // null.
            SparseAttributeToken<Object> token = dfirDataItem.ParentVI.GetOrCreateNamedSparseAttributeToken<Object>("X3InterruptsToListenForDataItemToken");
            dfirDataItem.SetAttribute(token, null);
        }

        /// <summary>
        /// Visit the passed in ConfigurableWaitFor
        /// </summary>
        /// <param name="waitFor">The ConfigurableWaitFor to visit</param>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitConfigurableWaitFor(ConfigurableWaitFor waitFor)
        {
            // Called directly, a configurable wait is wrapped in a loop with a constant condition.
            VisitConfigurableWaitForCore(waitFor, LoopConditionType.StopIfTrue);
        }

        private void VisitConfigurableWaitForCore(ConfigurableWaitFor waitFor, LoopConditionType loopType)
        {
            //// Check to see if this will fail to compile (no possible methods) in the old style (ExecutableWireSpecification)
            if (waitFor.SelectedMethod == null)
            {
                VisitMethodCall(waitFor);
                return;
            }

            BlockInfoForDFIR blockInfoForDFIR = waitFor.BlockInfoForDFIR;

            //// Set up the while loop.
            DFIR.WhileLoop whileLoop = DFIR.WhileLoop.Create(_currentDiagram, loopType);

            //// Get the diagram for this call
            DFIR.Diagram innerDiagram = whileLoop.Diagrams[0];

            // Create the method call
            DFIR.MethodCall dfirMethodCall = CreateDFIRMethodCallForConfigurableMethodCall(waitFor, innerDiagram);

            //// Iterate over all the inputs and outputs of the DFIRMethodCall...
            int terminalIndex = 0;
            // Model terminals and method call terminals are paired by position; the method call
            // was created with exactly waitFor.Terminals.Count terminals, so the index stays in
            // range.
            foreach (NationalInstruments.SourceModel.Modeling.Terminal terminal in waitFor.Terminals)
            {
                NationalInstruments.LabVIEW.DFIR.Terminal currentTerminal = dfirMethodCall.Terminals[terminalIndex++];

                if (!terminal.Connected)
                {
                    ConfigurableMethodCallNotConnectedTerminalHelper(innerDiagram, whileLoop, terminal, currentTerminal, blockInfoForDFIR);

                }
                else
                {
                    ConfigurableWaitForConnectedTerminalHelper(innerDiagram, dfirMethodCall, whileLoop, terminal, currentTerminal);
                }
            }

            // Do not move this above the for loop above for loop. While loops automatically get two tunnels, on for continue
            // and one for abort. When this method gets called explicitly from the continuation viewer everything is fine, and the for
            // loop above will wire up those tunnels that exist and an error is thrown if an unhandled variable occurs and the correct tunnel
            // does not exist for the current invocation of VisitConfigurableWaitFor when it is called from VisitMethodCall. However, it
            // the unhandled variable exists before a tunnel for it is created, the wrong error (creation of loop's tunnel instead of unhandled variable)
            // gets thrown by CreateTunnel.  
            MarkUnwiredSequenceTerminals(waitFor);

            //// If there is a sequence in or sequence out for the method call
            //// propagate these attributes to the enclosing structure.
            SparseAttributeToken<bool> token = whileLoop.VI.GetOrCreateNamedSparseAttributeToken<bool>("X3UnwiredSequenceIn");
            // Compares against true because the attribute may be unset on the method call; only a
            // set true is copied up to the loop.
            if (dfirMethodCall.GetAttribute(token) == true)
            {
                whileLoop.SetAttribute(token, true);
            }

            token = whileLoop.VI.GetOrCreateNamedSparseAttributeToken<bool>("X3UnwiredSequenceOut");

            if (dfirMethodCall.GetAttribute(token) == true)
            {
                whileLoop.SetAttribute(token, true);
            }

            //// set execution highlighting token on node so it is always executed if fast
            token = _currentDiagram.VI.GetOrCreateNamedSparseAttributeToken<bool>("HasExecutionHighlighting");
            // Set on the method call even when neither sequence attribute was copied above.
            dfirMethodCall.SetAttribute(token, true);
        }

        /// <summary>
        /// Helper function to create a DFIR MethodCall Node from an X3 configurable method call. 
        /// </summary>
        /// <param name="callStatic">The ConfigurableMethodCall from which to create a DFIR MethodCall Node</param>
        /// <param name="innerDiagram">The diagram on which to create the DFIR MethodCall</param>
        /// <returns>The DFIR MethodCall Node created from the X3 call</returns>
        private DFIR.MethodCall CreateDFIRMethodCallForConfigurableMethodCall(ConfigurableMethodCall callStatic, DFIR.Diagram innerDiagram)
        {
            IEnumerable<IMethodBase> possibleMethods = callStatic.PossibleMethods;
            // Null candidates are dropped before counting, so a list holding one method and some
            // nulls still resolves.
            List<IMethodBase> methods = possibleMethods.Where(o => o != null).Select(o => o as IMethodBase).ToList();
            DFIR.MethodCall dfirMethodCall = DFIR.MethodCall.Create(innerDiagram, methods, callStatic.Terminals.Count, callStatic.Target);
            MapNode(callStatic, dfirMethodCall);
            // Exactly one non-null candidate resolves to overload 0; more than one is a model
            // error. With none, the overload is left unresolved.
            if (methods.Count == 1)
            {
                dfirMethodCall.ResolvedOverload = 0;
            }
            else if (methods.Count > 1)
            {
                throw new ModelParserException("Configurable Method Call needs to resolve to a single possible overload");
            }

            dfirMethodCall.UpdateTerminals();

            return dfirMethodCall;
        }

        /// <summary>
        /// Visit the passed in BuiltInConfigurableMethodCall
        /// </summary>
        /// <param name="callStatic">The BuiltInConfigurableMethodCall to visit</param>
        /// <remarks>We treat these the same way</remarks>
        public void VisitBuiltInConfigurableMethodCall(BuiltInConfigurableMethodCall callStatic)
        {
            VisitConfigurableMethodCall(callStatic);
        }

        /// <summary>
        /// Visit the passed in ConfigurableMethodTerminal
        /// </summary>
        /// <param name="callStatic">The ConfigurableMethodTerminal to visit</param>
        public void VisitConfigurableMethodTerminal(ConfigurableMethodTerminal callStatic)
        {
            VisitNodeTerminal(callStatic);
        }

        /// <summary>
        /// Visit the passed in Node
        /// </summary>
        /// <param name="node">The Node to visit</param>
        public void VisitNode(NationalInstruments.SourceModel.Modeling.Node node)
        {
            if (node is IDFIRPlugInProvider)
            {
                VisitPlugInNode(node);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Visit the passed in Node
        /// </summary>
        /// <param name="node">The Node to visit</param>
        private void VisitPlugInNode(NationalInstruments.SourceModel.Modeling.Node node)
        {
            //// build our list of terminal names
            string[] terminals = new string[node.Terminals.Count];
            {
                // Names are collected in the model's terminal order; the positional pairing below
                // depends on that same order.
                int terminalIndex = 0;
                foreach (NationalInstruments.SourceModel.Modeling.Terminal modelTerminal in node.Terminals)
                {
                    terminals[terminalIndex] = modelTerminal.Name;
                    terminalIndex++;
                }
            }

            //// create the plugin node, passing it our interfaces.
            IDFIRPlugInProvider plugInProvider = node as IDFIRPlugInProvider;
            IDecomposeImplementation decomposeImplementation = plugInProvider.GetDecomposeImplementation();
            ITypePropagationImplementation typePropagationImplementation = plugInProvider.GetTypePropagationImplementation();
            PluginNode dfirNode = PluginNode.Create(_currentDiagram, decomposeImplementation, typePropagationImplementation, terminals);
            // A plug-in with no type propagation implementation cannot stand in the graph on its
            // own, so it is queued for decomposition and only its terminal associator is mapped;
            // one that has it is mapped as an ordinary node.
            if (typePropagationImplementation == null)
            {
                this._nodesToDecompose.Add(dfirNode);
                Map.MapPlugInNodeTerminalAssociator(node, dfirNode.GetTerminalAssociator());
            }
            else
            {
                MapNode(node, dfirNode);
            }

            //// We actually don't know the direction of the node, we want to process input terminals
            //// first so we may have an output terminal with a default direction.
            //// Since structures will error if there is no input node, we want to make sure an input
            //// gets processed first. 
            //// However, the LabVIEW model seems to demand otherwise. To accommodate a mismatch in symantics
            //// we're going to just override the model restriction here.
            int indexOfGuessedTerminal = 0;
            // Terminals are paired by position: the n-th model terminal takes the n-th plug-in
            // terminal, which exists because the node was created with one name per model
            // terminal. Direction is forced from the model terminal onto the DFIR terminal here.
            foreach (NationalInstruments.SourceModel.Modeling.Terminal modelTerminal in node.Terminals)
            {
                NationalInstruments.LabVIEW.DFIR.Terminal dfirTerminal = dfirNode.Terminals[indexOfGuessedTerminal++];
                dfirTerminal.Direction = TranslateDirection(modelTerminal.Direction);
                MapTerminalAndType(modelTerminal, dfirTerminal);
            }
        }

        /// <summary>
        /// Visit the passed in Primitive
        /// </summary>
        /// <param name="primitive">The Primitive to visit</param>
        public void VisitPrimitive(NationalInstruments.LabVIEW.VI.SourceModel.Primitive primitive)
        {
            NationalInstruments.LabVIEW.DFIR.Primitive dfirNode = NationalInstruments.LabVIEW.DFIR.Primitive.CreatePrimitiveOnDiagram((Int32)primitive.Kind, _currentDiagram);
            MapNode(primitive, dfirNode);
            StandardMapTerminalsAndTypes(primitive, dfirNode);
        }

        /// <summary>
        /// Visit the passed in ReplaceArraySubset
        /// </summary>
        /// <param name="replaceArraySubset">The ReplaceArraySubset to visit</param>
        public void VisitReplaceArraySubset(ReplaceArraySubset replaceArraySubset)
        {
            ReplaceArraySubsetNode dfirNode = ReplaceArraySubsetNode.Create(_currentDiagram, replaceArraySubset.Rank, replaceArraySubset.VerticalChunkCount);
            // Rank is passed to Create and also set on NumberOfDimensions.
            dfirNode.NumberOfDimensions = replaceArraySubset.Rank;
            MapNode(replaceArraySubset, dfirNode);

            MapTerminalAndType(replaceArraySubset.GetInputArrayTerminal(), dfirNode.ArrayInTerminal);
            MapTerminalAndType(replaceArraySubset.GetOutputArrayTerminal(), dfirNode.ArrayOutTerminal);

            // Each vertical chunk carries one index terminal per dimension plus one element
            // terminal; with rank 2 and 3 chunks that is 6 index and 3 element terminals.
            for (int chunk = 0; chunk < replaceArraySubset.VerticalChunkCount; chunk++)
            {
                for (int dimension = 0; dimension < replaceArraySubset.Rank; dimension++)
                {
                    MapTerminalAndType(replaceArraySubset.GetIndexTerminal(chunk, dimension), dfirNode.GetIndexTerminal(chunk, dimension));
                }

                MapTerminalAndType(replaceArraySubset.GetElementTerminal(chunk), dfirNode.GetElementTerminal(chunk));
            }
        }

        /// <summary>
        /// Visit the passed in ReshapeArray
        /// </summary>
        /// <param name="reshapeArray">The ReshapeArray to visit</param>
        public void VisitReshapeArray(ReshapeArray reshapeArray)
        {
            ReshapeArrayNode dfirNode = ReshapeArrayNode.Create(_currentDiagram, reshapeArray.VerticalChunkCount);
            MapNode(reshapeArray, dfirNode);

            MapTerminalAndType(reshapeArray.GetInputArrayTerminal(), dfirNode.ArrayInTerminal);
            MapTerminalAndType(reshapeArray.GetOutputArrayTerminal(), dfirNode.ArrayOutTerminal);

            for (int chunk = 0; chunk < reshapeArray.VerticalChunkCount; chunk++)
            {
                MapTerminalAndType(reshapeArray.GetDimensionSizeTerminal(chunk), dfirNode.GetDimensionTerminal(chunk));
            }
        }

        /// <summary>
        /// Visit the passed in RightShiftRegister
        /// </summary>
        /// <param name="rightRegister">The RightShiftRegister to visit</param>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitRightShiftRegister(RightShiftRegister rightRegister)
        {
            DFIR.Loop dfirLoop = (DFIR.Loop)_map.GetDFIRNode(rightRegister.Structure);
            // Creating the register from the right half yields the left half; both halves of the
            // model pair are then mapped to this one DFIR pair.
            DFIR.LeftShiftRegister dfirBorderNode = dfirLoop.CreateShiftRegister(TranslateDataType(rightRegister.Terminals[0].DataType),
                rightRegister.LeftShiftRegister.HistoryDepth);
            MapNode(rightRegister.LeftShiftRegister, dfirBorderNode);

            var historyTerminals = rightRegister.LeftShiftRegister.HistoryTerminals;
            // History terminal i maps its outer side to outer terminal i and its inner side to
            // inner terminal i of diagram 0. Count and ElementAt may re-enumerate the sequence on
            // each pass.
            for (int i = 0; i < historyTerminals.Count(); i++)
            {
                MapTerminalAndType(historyTerminals.ElementAt(i).Outer, dfirBorderNode.GetOuterTerminal(i));
                MapTerminalAndType(historyTerminals.ElementAt(i).Inner, dfirBorderNode.GetInnerTerminal(0, i));
            }

            //// Map the actual right shift register portion of the node as well.
            MapNode(rightRegister, dfirBorderNode.AssociatedRightShiftRegister);
            StandardMapTerminalsAndTypes(rightRegister, dfirBorderNode.AssociatedRightShiftRegister);
        }

        /// <summary>
        /// Visit the passed in ScanFromString
        /// </summary>
        /// <param name="scanFromString">The ScanFromString to visit</param>
        public void VisitScanFromString(ScanFromString scanFromString)
        {
            ScanFromStringNode dfirScanFromStringNode = ScanFromStringNode.Create(_currentDiagram, scanFromString.VerticalChunkCount);

            MapNode(scanFromString, dfirScanFromStringNode);
            MapTerminalAndType(scanFromString.GetInputStringTerminal(), dfirScanFromStringNode.InputTerminal);
            MapTerminalAndType(scanFromString.GetFormatStringTerminal(), dfirScanFromStringNode.FormatStringTerminal);
            MapTerminalAndType(scanFromString.GetInitialScanLocationTerminal(), dfirScanFromStringNode.ScanPositionTerminal);
            MapTerminalAndType(scanFromString.GetErrorInTerminal(), dfirScanFromStringNode.ErrorInputTerminal);
            MapTerminalAndType(scanFromString.GetRemainingStringTerminal(), dfirScanFromStringNode.OutputTerminal);
            MapTerminalAndType(scanFromString.GetOffsetPastScanTerminal(), dfirScanFromStringNode.ScanOffsetTerminal);
            MapTerminalAndType(scanFromString.GetErrorOutTerminal(), dfirScanFromStringNode.ErrorOutputTerminal);

            for (int chunk = 0; chunk < scanFromString.VerticalChunkCount; chunk++)
            {
                MapTerminalAndType(scanFromString.GetDefaultTerminal(chunk), dfirScanFromStringNode.GetElementDefaultValueTerminal(chunk));
                MapTerminalAndType(scanFromString.GetOutputTerminal(chunk), dfirScanFromStringNode.GetElementOutputTerminal(chunk));
            }
        }

        /// <summary>
        /// Visit the passed in ScanValue
        /// </summary>
        /// <param name="scanValue">The ScanValue to visit</param>
        public void VisitScanValue(ScanValue scanValue)
        {
            ScanValuePrimitive dfirScanValuePrimitive = ScanValuePrimitive.Create(_currentDiagram);

            MapNode(scanValue, dfirScanValuePrimitive);
            MapTerminalAndType(scanValue.GetOutputValueTerminal(), dfirScanValuePrimitive.ValueTerminal);
            MapTerminalAndType(scanValue.GetOutputStringTerminal(), dfirScanValuePrimitive.OutputStringTerminal);
            MapTerminalAndType(scanValue.GetDefaultInputTerminal(), dfirScanValuePrimitive.DefaultTerminal);
            MapTerminalAndType(scanValue.GetFormatStringTerminal(), dfirScanValuePrimitive.FormatStringTerminal);
            MapTerminalAndType(scanValue.GetInputStringTerminal(), dfirScanValuePrimitive.StringTerminal);
        }

        /// <summary>
        /// Visit the passed in ToMoreSpecificClass
        /// </summary>
        /// <param name="toMoreSpecificClass">The ToMoreSpecificClass to visit</param>
        public void VisitToMoreSpecificClass(ToMoreSpecificClass toMoreSpecificClass)
        {
            ToMoreSpecificClassPrimitive dfirMoreSpecificClassPrimitive = (ToMoreSpecificClassPrimitive)NationalInstruments.LabVIEW.DFIR.Primitive.CreatePrimitiveOnDiagram(ToMoreSpecificClassPrimitive.StaticResourceId, _currentDiagram);

            MapNode(toMoreSpecificClass, dfirMoreSpecificClassPrimitive);
            MapTerminalAndType(toMoreSpecificClass.GetSpecificClassReferenceOutTerminal(), dfirMoreSpecificClassPrimitive.SpecificClassReferenceTerminal);
            MapTerminalAndType(toMoreSpecificClass.GetErrorOutTerminal(), dfirMoreSpecificClassPrimitive.ErrorOutTerminal);
            MapTerminalAndType(toMoreSpecificClass.GetTargetClassInTerminal(), dfirMoreSpecificClassPrimitive.TargetClassTerminal);
            MapTerminalAndType(toMoreSpecificClass.GetReferenceInTerminal(), dfirMoreSpecificClassPrimitive.ReferenceTerminal);
            MapTerminalAndType(toMoreSpecificClass.GetErrorInTerminal(), dfirMoreSpecificClassPrimitive.ErrorInTerminal);
        }

        /// <summary>
        /// Visit the passed in VirtualInstrument
        /// </summary>
        /// <param name="vi">The VirtualInstrument to visit</param>
        public void VisitVirtualInstrument(NationalInstruments.LabVIEW.VI.SourceModel.VirtualInstrument vi)
        {
            DFIRVI = NationalInstruments.LabVIEW.DFIR.VirtualInstrument.Create();
            MapNode(vi, DFIRVI);
            DFIRVI.Name = vi.Name.ToString();
            DFIRVI.IsReentrant = vi.IsReentrant;

            //// Visit the parameters
            foreach (NationalInstruments.LabVIEW.VI.SourceModel.DataItem dataItem in vi.GetParameterDataItems())
            {
                dataItem.AcceptVisitor(this);
            }
            //// Visit all the autos now
            //// We create these even though they are the same as local outputs, because who knows 
            //// maybe someone will connect non-sequence wires into some old x3 that we did not see.
            //// I actually doubt it, but just in case ;-)

            foreach (NationalInstruments.LabVIEW.VI.SourceModel.DataItem dataItem in vi.DataItems.Where(di => di.ForCall == false))
            {
                dataItem.AcceptVisitor(this);
            }

            DFIR.Diagram rootBlockDiagram = DFIRVI.BlockDiagram;
            MapNode(vi.BlockDiagram, rootBlockDiagram);
            vi.BlockDiagram.AcceptVisitor(this);

            //// Wire it up
            ConnectWires();

            DecomposePlugInNodes();

            // The finished builder is handed to the exported provider last, after decomposition.
            X3DFIRBuilderProvider x3DFIRBuilderProvider = vi.Host.GetExportedValue<X3DFIRBuilderProvider>();
            x3DFIRBuilderProvider.ProvideDFIRBuilder(vi, this);
        }

        private void DecomposePlugInNodes()
        {
            // Repeats until a pass finds nothing left to decompose, because decomposing a plug-in
            // node can emit new plug-in nodes that also lack a type propagation implementation;
            // those are gathered from the diagrams the last pass touched and handled on the next
            // pass. A plug-in that always decomposes into itself would keep this loop running.
            while (_nodesToDecompose.Count > 0)
            {
                // A set, so a diagram that several decomposed nodes landed on is scanned only once
                // per pass.
                HashSet<DFIR.Diagram> diagrams = new HashSet<DFIR.Diagram>();
                foreach (PluginNode node in _nodesToDecompose)
                {
                    diagrams.Add(PluginNodeDecomposition.DecomposePluginNode(node));
                }

                // Replaced rather than cleared, because the loop above has just enumerated the old
                // list; every node in it has already been decomposed.
                _nodesToDecompose = new List<PluginNode>();
                foreach (DFIR.Diagram d in diagrams)
                {
                    foreach (PluginNode pluginNode in d.Nodes.OfType<PluginNode>().Where(n => n.TypePropagationImplementation == null))
                    {
                        _nodesToDecompose.Add(pluginNode);
                    }
                }
            }
        }

        internal static List<DataItemBindingInfo> CollectBindingInfo(NationalInstruments.LabVIEW.VI.SourceModel.DataItem dataItem)
        {
            int bufferSize = dataItem.BufferSize;

            List<DataItemBindingInfo> dataItemBindingInfo = new List<DataItemBindingInfo>();
            // find the DPBindings
            foreach (DataItemDPBinding dpBinding in dataItem.DPBindings())
            {
                if (dpBinding.Control != null)
                {
                    DataItemBindingInfo info = new DataItemBindingInfo();
                    string attributeName = dpBinding.PropertyIdentifier.FullName;
                    info.PropertyName = attributeName;
                    info.ControlName = dpBinding.Control.Name;
                    PropertyIdentifier id = dpBinding.PropertyIdentifier;
                    info.PropertyType = BuiltinDataType.FromType(dpBinding.Control.GetPropertyType(id));
                    // A latched data item makes the binding read-only.
                    info.IsReadOnly = dataItem.IsLatched; //// latched is read-only
                    // Controls that customize property binding supply a moderator; all others get
                    // null.
                    IProvidePropertyBindingBehavior customization = dpBinding.Control as IProvidePropertyBindingBehavior;
                    if (customization != null)
                    {
                        info.Moderator = customization.CreateModerator();
                    }
                    else
                    {
                        info.Moderator = null;
                    }

                    dataItemBindingInfo.Add(info);
                }
            }

            return dataItemBindingInfo;
        }

        /// <summary>
        /// Visit the passed in WaitMs
        /// </summary>
        /// <param name="waitMs">The WaitMs to visit</param>
        public void VisitWaitMs(WaitMs waitMs)
        {
            WaitPrimitive dfirWaitPrimitive = (WaitPrimitive)NationalInstruments.LabVIEW.DFIR.Primitive.CreatePrimitiveOnDiagram(WaitPrimitive.StaticResourceId, _currentDiagram);

            MapNode(waitMs, dfirWaitPrimitive);
            MapTerminalAndType(waitMs.GetMillisecondsToWaitTerminal(), dfirWaitPrimitive.MillisecondsToWaitTerminal);
            MapTerminalAndType(waitMs.GetMillisecondTimerValueTerminal(), dfirWaitPrimitive.MillisecondTimerValueTerminal);
        }

        /// <summary>
        /// Visit the passed in WhileLoop
        /// </summary>
        /// <param name="whileLoop">The WhileLoop to visit</param>
        public void VisitWhileLoop(NationalInstruments.LabVIEW.VI.SourceModel.WhileLoop whileLoop)
        {
            // The loop's stop condition comes from the model's stop-if-true setting.
            VisitWhileLoopCore(whileLoop, whileLoop.Condition.StopIfTrue);
        }
    }
}
