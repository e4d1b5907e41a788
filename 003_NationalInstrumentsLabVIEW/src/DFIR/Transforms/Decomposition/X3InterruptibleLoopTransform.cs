/*
 * Threads an Int32 interrupt value from the VI down through every nested structure, and into
 * flagged terminals of method calls and flat sequence frames, and turns named interrupt constants
 * into numbers. Execute picks up the optional marking token and starts CreateInterruptConnections,
 * which walks the diagrams recursively. Each structure gets an input tunnel, and that tunnel is
 * recorded in _x3InterruptTunnelMap before the structure's interior is visited, because
 * GetInterruptParameterTerminal looks it up to find the value inside. A structure that carries an
 * interrupt name ORs its own value into its tunnel and gets a reset frame ordered ahead of it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition
{
    /// <summary>
    /// Transform for adding a tunnel and an OR and compare to use for polling interruptible structures
    /// </summary>
    public class X3InterruptibleLoopTransform : IDFIRTransform
    {
        /// <summary>
        /// Token for storing the interrupt name on structures and constants
        /// </summary>
        public const string X3LoopInterruptNameToken = "X3LoopInterruptName";
        /// <summary>
        /// Name of a bool attribute; a method-call or flat-sequence-frame terminal whose attribute
        /// is true is wired to the current interrupt value.
        /// </summary>
        public const string X3InterruptTerminalToken = "InterruptTerminal";
        /// <summary>
        /// Name of the attribute that marks the VI data item whose value seeds the interrupt value
        /// on the top-level diagram; only the first tagged item is used.
        /// </summary>
        public const string X3InterruptsToListenForDataItemToken = "X3InterruptsToListenForDataItemToken";
        /// <summary>
        /// Bool token used to tag added nodes, wires and terminals; it is null when the VI has no
        /// token of the marking name.
        /// </summary>
        private SparseAttributeToken<bool> ModifiedNodesAttributeToken { get; set; }
        /// <summary>
        /// At most one accessor per VI, keyed by the VI structure, so GetInterruptParameterTerminal
        /// can take the value from it on the VI's block diagram.
        /// </summary>
        private Dictionary<Structure, DataAccessor> _x3InterruptDataAccessorMap;
        /// <summary>
        /// Holds the input tunnel created on each visited structure; entries are never removed, and
        /// Dictionary.Add throws if a structure is added a second time, including on a later
        /// Execute call with the same instance.
        /// </summary>
        private Dictionary<Structure, Tunnel> _x3InterruptTunnelMap;
        /// <summary>
        /// Turns an interrupt name into the Int32 value that is ORed, ANDed and XORed below.
        /// </summary>
        private HandleLoopInterruptName _handleLoopInterruptName;

        /// <summary>
        /// Initializes a new instance of the X3InterruptibleLoopTransform class.
        /// </summary>
        /// <param name="handleLoopInterruptName">Callback that maps a loop interrupt name to its numeric value</param>
        public X3InterruptibleLoopTransform(HandleLoopInterruptName handleLoopInterruptName)
        {
            _x3InterruptDataAccessorMap = new Dictionary<Structure, DataAccessor>();
            _x3InterruptTunnelMap = new Dictionary<Structure, Tunnel>();
            _handleLoopInterruptName = handleLoopInterruptName;
        }

        /// <summary>
        /// Executes the X3InterruptibleLoopTransform DFIR transform.
        /// </summary>
        /// <param name="dfirVI">The dfirVI parameter is the VI to be transformed.</param>
        public void Execute(VirtualInstrument dfirVI)
        {
            Verifier.VerifyArgumentIsNotNull(dfirVI, "dfirvi");
            // The marking token is only looked up, not created, so the SetAttribute calls below
            // receive null when the VI lacks it.
            if (dfirVI.HasNamedBaseAttributeToken("DFIRTransformSemanticAnalysisNodeMarkingToken"))
            {
                ModifiedNodesAttributeToken = dfirVI.GetNamedSparseAttributeToken<bool>("DFIRTransformSemanticAnalysisNodeMarkingToken");
            }
            else
            {
                ModifiedNodesAttributeToken = null;
            }

            // Recursion starts at the VI, so the VI's data accessor is registered before any
            // nested diagram asks for the interrupt value.
            CreateInterruptConnections(dfirVI);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private void CreateInterruptConnections(Structure structure)
        {
            SparseAttributeToken<object> loopInterruptToken = null;
            SparseAttributeToken<bool> interruptTerminalToken = null;
            SparseAttributeToken<object> interruptDataItemToken = null;
            Wire dfirWire;
            // These are named tokens on the owning VI, fetched again on each recursive call, so
            // attributes set on nodes before this transform runs can be read.
            loopInterruptToken = structure.VI.GetOrCreateNamedSparseAttributeToken<object>(X3LoopInterruptNameToken);
            interruptDataItemToken = structure.VI.GetOrCreateNamedSparseAttributeToken<object>(X3InterruptsToListenForDataItemToken);
            interruptTerminalToken = structure.VI.GetOrCreateNamedSparseAttributeToken<bool>(X3InterruptTerminalToken);
            // Only at the VI level: the first data item tagged with the data-item token gets an
            // output accessor, which becomes the source of the interrupt value. With no such item,
            // a zero constant is used instead.
            if (structure is VirtualInstrument)
            {
                VirtualInstrument vi = structure as VirtualInstrument;
                IEnumerable<DataItem> processedDataItems = vi.DataItems.Where(t => t.HasAttribute<object>(interruptDataItemToken));
                DataItem dataItem = processedDataItems.FirstOrDefault();
                if (dataItem != null)
                {
                    DataAccessor dataAccessor = DataAccessor.Create(vi.BlockDiagram, dataItem, Direction.Output);
                    // Keyed by the accessor's owning structure, the VI itself, which matches the
                    // lookup by currentDiagram.ParentStructure.
                    _x3InterruptDataAccessorMap.Add(dataAccessor.ParentDiagram.ParentStructure, dataAccessor);
                }
            }

            // Snapshot lists, so the tunnels, primitives, constants and wires added during the
            // walk are not revisited and the collections are not enumerated while they change.
            List<Diagram> diagrams = structure.Diagrams.ToList();
            foreach (Diagram diagram in diagrams)
            {
                List<Node> diagramNodes = diagram.Nodes.ToList();
                foreach (Node node in diagramNodes)
                {
                    Structure structureNode = node as Structure;
                    if (structureNode != null)
                    {
                        // A named interruptible structure: its tunnel carries the incoming value
                        // ORed with its own. For example, an incoming 1 and a loop value of 4 give
                        // 1 | 4 = 5 inside the loop.
                        if (structureNode.HasAttribute<object>(loopInterruptToken))
                        {
                            string loopInterruptName = structureNode.GetAttribute<object>(loopInterruptToken) as string;
                            int loopInterruptEnumValue = _handleLoopInterruptName(loopInterruptName);
                            Tunnel interruptTunnel = structureNode.CreateTunnel(Direction.Input, TunnelIndexingMode.NonIndexing, BuiltinDataType.Int32, BuiltinDataType.Int32);
                            interruptTunnel.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                            // Either a branch of a wire already carrying the value or a bare
                            // source terminal; see GetInterruptParameterTerminal.
                            Terminal interruptParameterTerminal = GetInterruptParameterTerminal(diagram);
                            interruptParameterTerminal.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                            OrPrimitive orPrimitive = OrPrimitive.Create(diagram);
                            orPrimitive.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                            Constant constant = Constant.Create(diagram, loopInterruptEnumValue);
                            constant.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                            // A branch terminal already belongs to a wire and can be attached
                            // directly; a bare source terminal needs a new wire.
                            if (interruptParameterTerminal.ParentNode is Wire)
                            {
                                interruptParameterTerminal.ConnectTo(orPrimitive.XTerminal);
                            }
                            else
                            {
                                dfirWire = Wire.Create(diagram, new[] { interruptParameterTerminal, orPrimitive.XTerminal });
                                dfirWire.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                            }

                            dfirWire = Wire.Create(diagram, new[] { constant.Terminals[0], orPrimitive.YTerminal });
                            dfirWire.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                            // The Or result feeds the outer side of the tunnel, so the loop's
                            // interior reads the combined value.
                            dfirWire = Wire.Create(diagram, new[] { orPrimitive.IsXOrYTerminal, interruptTunnel.GetOuterTerminal(0) });
                            dfirWire.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                            // Registered before the recursive call at the end of this branch,
                            // which needs the tunnel to find the value inside.
                            _x3InterruptTunnelMap.Add(structureNode, interruptTunnel);
                            // Places an order-connected frame before the loop on the same parent
                            // diagram.
                            BuildInterruptResetFrame(structureNode, loopInterruptEnumValue);
                        }
                        else
                        {
                            // An unnamed structure passes the incoming value through unchanged.
                            Tunnel interruptTunnel = structureNode.CreateTunnel(Direction.Input, TunnelIndexingMode.NonIndexing, BuiltinDataType.Int32, BuiltinDataType.Int32);
                            interruptTunnel.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                            Terminal interruptParameterTerminal = GetInterruptParameterTerminal(diagram);
                            if (interruptParameterTerminal.ParentNode is Wire)
                            {
                                interruptParameterTerminal.ConnectTo(interruptTunnel.GetOuterTerminal(0));
                                interruptTunnel.GetOuterTerminal(0).SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                            }
                            else
                            {
                                dfirWire = Wire.Create(diagram, new[] { interruptParameterTerminal, interruptTunnel.GetOuterTerminal(0) });
                                dfirWire.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                            }

                            interruptParameterTerminal.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                            _x3InterruptTunnelMap.Add(structureNode, interruptTunnel);
                        }

                        // Recurse only after the tunnel is mapped; the nested diagrams draw their
                        // value from the tunnel's inner terminal.
                        this.CreateInterruptConnections(structureNode);
                    }

                    Constant constantNode = node as Constant;
                    if (constantNode != null)
                    {
                        // A named interrupt constant is replaced by one holding its numeric value,
                        // typed to match the terminal it fed. That sink terminal is read before
                        // Destroy removes the old constant.
                        if (constantNode.HasAttribute<object>(loopInterruptToken))
                        {
                            Terminal children = constantNode.OutputTerminal.ConnectedTerminal;
                            int childrenInterruptValue = _handleLoopInterruptName(constantNode.GetAttribute<object>(loopInterruptToken) as string);
                            constantNode.Destroy();
                            Constant newConstant = Constant.Create(diagram, childrenInterruptValue, children.DataType);
                            newConstant.OutputTerminal.ConnectTo(children);
                        }
                    }

                    MethodCall methodCall = node as MethodCall;
                    if (methodCall != null)
                    {
                        if (interruptTerminalToken != null)
                        {
                            foreach (Terminal terminal in methodCall.Terminals)
                            {
                                // The attribute must both exist and be true.
                                if (terminal.HasAttribute<bool>(interruptTerminalToken) && terminal.GetAttribute<bool>(interruptTerminalToken))
                                {
                                    // Each flagged terminal gets its own branch or source from
                                    // GetInterruptParameterTerminal.
                                    Terminal interruptParameterTerminal = GetInterruptParameterTerminal(diagram);
                                    interruptParameterTerminal.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                                    if (interruptParameterTerminal.ParentNode is Wire)
                                    {
                                        interruptParameterTerminal.ConnectTo(terminal);
                                        terminal.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                                    }
                                    else
                                    {
                                        dfirWire = Wire.Create(diagram, new[] { interruptParameterTerminal, terminal });
                                        dfirWire.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                                    }
                                }
                            }
                        }
                    }

                    FlatSequenceFrame flatSequenceFrame = node as FlatSequenceFrame;
                    if (flatSequenceFrame != null)
                    {
                        if (interruptTerminalToken != null)
                        {
                            foreach (Terminal terminal in flatSequenceFrame.Terminals)
                            {
                                if (terminal.HasAttribute<bool>(interruptTerminalToken) && terminal.GetAttribute<bool>(interruptTerminalToken))
                                {
                                    Terminal interruptParameterTerminal = GetInterruptParameterTerminal(diagram);
                                    interruptParameterTerminal.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                                    // A flagged frame terminal that is already wired loses that
                                    // wire and the constant at the wire's source, so the interrupt
                                    // value can take its place.
                                    if (terminal.IsConnected)
                                    {
                                        var connectedWire = terminal.ConnectedTerminal.ParentNode as Wire;
                                        var connectedConstant = connectedWire.SourceTerminal.ConnectedTerminal.ParentNode as Constant;
                                        connectedConstant.Destroy();
                                        connectedWire.Destroy();
                                    }

                                    if (interruptParameterTerminal.ParentNode is Wire)
                                    {
                                        interruptParameterTerminal.ConnectTo(terminal);
                                        terminal.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                                    }
                                    else
                                    {
                                        dfirWire = Wire.Create(diagram, new[] { interruptParameterTerminal, terminal });
                                        dfirWire.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a terminal carrying the current interrupt value on currentDiagram, creating
        /// whatever is needed. The first caller gets the source terminal itself; later callers get
        /// a new branch of the wire already attached to it.
        /// </summary>
        private Terminal GetInterruptParameterTerminal(Diagram currentDiagram)
        {
            Terminal terminal;
            if (currentDiagram.ParentStructure is VirtualInstrument)
            {
                // We're working at the VI level and could hook into the ais parameter
                DataAccessor accessor;
                // An accessor exists only if a tagged data item was found on this VI.
                if (_x3InterruptDataAccessorMap.TryGetValue(currentDiagram.ParentStructure, out accessor))
                {
                    ////Branch off the accessor if available
                    if (accessor.Terminal.IsConnected)
                    {
                        var wire = accessor.Terminal.ConnectedTerminal.ParentNode as Wire;
                        terminal = wire.CreateBranch();
                        wire.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                    }
                    else
                    {
                        terminal = accessor.Terminal;
                    }
                }
                else
                {
                    // With no accessor, each call creates its own zero constant, so every consumer
                    // gets a separate source.
                    int x3InterruptValueNone = 0;
                    // No accessor, just hook in a default constant of zero
                    Constant constantFalse = Constant.Create(currentDiagram, x3InterruptValueNone);
                    constantFalse.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                    terminal = constantFalse.Terminals[0];
                }
            }
            else
            {
                // Tunnel the value in
                Tunnel interruptTunnel = _x3InterruptTunnelMap[currentDiagram.ParentStructure];
                interruptTunnel.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                // Uses the inner terminal for this diagram's index, so each diagram of a
                // multi-diagram structure is wired independently.
                if (interruptTunnel.GetInnerTerminal(currentDiagram.Index, 0).IsConnected)
                {
                    var wire = interruptTunnel.GetInnerTerminal(currentDiagram.Index, 0).ConnectedTerminal.ParentNode as Wire;
                    terminal = wire.CreateBranch();
                    wire.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                }
                else
                {
                    terminal = interruptTunnel.GetInnerTerminal(currentDiagram.Index, 0);
                }
            }

            return terminal;
        }

        /// <summary>
        /// Builds a frame that runs just before dfirLoop. It reads the shared global as X and
        /// computes X &amp; interruptValue; if the result is positive, the true case writes
        /// interruptValue ^ X back and then waits 25 ms. For example, with a global of 6 and a
        /// value of 4, 6 &amp; 4 = 4 &gt; 0, so 4 ^ 6 = 2 is written. With a global of 2, 2 &amp; 4
        /// = 0 and the empty false case runs.
        /// </summary>
        private void BuildInterruptResetFrame(Structure dfirLoop, int interruptValue)
        {
            Frame interruptResetFrame = Frame.Create(dfirLoop.ParentDiagram);
            interruptResetFrame.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
            // Each order predecessor of the loop also precedes the frame, and the frame precedes
            // the loop, so the reset happens after those nodes and before the loop starts.
            foreach (Node upstreamNode in dfirLoop.OrderUpstreamNodes)
            {
                Node.CreateOrderConnection(upstreamNode, interruptResetFrame);
            }

            Node.CreateOrderConnection(interruptResetFrame, dfirLoop);
            ConfigurableGlobal configGlobal = ConfigurableGlobal.Create(interruptResetFrame.Diagram, "X3GlobalInterruptMaster", 1);
            configGlobal.Terminals[0].DataType = BuiltinDataType.Int32;
            configGlobal.Terminals[0].Direction = Direction.Output;
            Constant xValue = Constant.Create(interruptResetFrame.Diagram, interruptValue);
            AndPrimitive andPrim = AndPrimitive.Create(interruptResetFrame.Diagram);
            configGlobal.Terminals[0].WireTo(andPrim.XTerminal);
            xValue.OutputTerminal.WireTo(andPrim.YTerminal);
            IsGreaterThan0Primitive first = IsGreaterThan0Primitive.Create(interruptResetFrame.Diagram);
            andPrim.IsXAndYTerminal.WireTo(first.XTerminal);
            CaseStructure conditionalFrame = CaseStructure.Create(interruptResetFrame.Diagram);
            // Adds the second diagram. Index 0 is bound to false and index 1 to true below, so
            // Diagrams[1] is the true case.
            conditionalFrame.CreateDiagram();

            // First case false is "Default" case with no data
            conditionalFrame.Selector.CreateRange(0, SourceModel.Modeling.DataRange.CreateSingleValueRange(false));
            conditionalFrame.Selector.CreateRange(1, SourceModel.Modeling.DataRange.CreateSingleValueRange(true));

            // Initialize case selector with with a false/true value
            first.IsXGreaterThan0Terminal.WireTo(conditionalFrame.Selector.GetOuterTerminal(0));
            ExclusiveOrPrimitive exclusiveOrPrim = ExclusiveOrPrimitive.Create(conditionalFrame.Diagrams[1]);
            xValue.OutputTerminal.WireTo(exclusiveOrPrim.XTerminal);
            configGlobal.Terminals[0].WireTo(exclusiveOrPrim.YTerminal);
            ConfigurableGlobal configGlobalReset = ConfigurableGlobal.Create(conditionalFrame.Diagrams[1], "X3GlobalInterruptMaster", 1);
            configGlobalReset.Terminals[0].DataType = BuiltinDataType.Int32;
            configGlobalReset.Terminals[0].Direction = Direction.Input;
            exclusiveOrPrim.IsXXorYTerminal.WireTo(configGlobalReset.Terminals[0]);
            WaitPrimitive wait = WaitPrimitive.Create(conditionalFrame.Diagrams[1]);
            Constant xValueWait = Constant.Create(conditionalFrame.Diagrams[1], 25);
            xValueWait.OutputTerminal.WireTo(wait.MillisecondsToWaitTerminal);
            // The wait is ordered after the global write.
            Node.CreateOrderConnection(configGlobalReset, wait);

            // Mark all dfir nodes for this loop as modified
            foreach (Node node in interruptResetFrame.Diagram.Nodes.Concat(conditionalFrame.Diagrams[1].Nodes))
            {
                // Covers the nodes on the frame diagram and in the true case, with each of their
                // terminals; the false case holds no nodes.
                node.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                foreach (Terminal terminal in node.Terminals)
                {
                    terminal.SetAttribute<bool>(ModifiedNodesAttributeToken, true);
                }
            }
        }
    }
}
