using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A class which maps the terminals and nodes in an existing <see cref="NationalInstruments.Dfir.Node"/>
    /// to a new Node in order to decompose an existing Node. This class also updates the wires appropriately
    /// between the new version of the function and its inputs and outputs.
    /// </summary>
    public sealed class DecompositionAssociator : IDecompositionAssociator
    {
        // Mapping of original terminals to updated terminals
        private readonly Dictionary<Terminal, List<Terminal>> _terminalsMap;

        // Tunnel-containing frame for multi-line decomposition and data type change support
        private Frame _decompositionFrame = null;

        // Tracks node that's being "wired through" via calls to the UpdateConnectionWireThrough
        private Node _wireThroughNode = null;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DecompositionAssociator()
        {
            _terminalsMap = new Dictionary<Terminal, List<Terminal>>();
        }

        /// <summary>
        /// Instantiate DecompositionAssociator instance
        /// </summary>
        /// <returns> This static method returns an instance of Decomposition associator class.</returns>
        public static DecompositionAssociator Create()
        {
            return new DecompositionAssociator();
        }

        /// <summary>
        /// Create a hidden frame on a diagram in which the decomposed nodes will be placed
        /// when the nodes use tunnels with value waveforms.
        /// </summary>
        /// <param name="parentDiagram">Diagram on which to create the frame.</param>
        /// <returns>Newly created frame.</returns>
        public Frame CreateFrame(Diagram parentDiagram)
        {
            _decompositionFrame = Frame.Create(parentDiagram);
            return _decompositionFrame;
        }

        /// <summary>
        /// The DecompositionAssociatorHelper will try its best to wire together
        /// terminals using their source model IDs.
        /// </summary>
        public void UpdateConnectionsWithType(Terminal originalTerminal, Terminal newTerminal)
        {
            // Update data-type on new terminal.
            newTerminal.DataType = originalTerminal.DataType;

            // Perform regular connection update.
            UpdateConnections(originalTerminal, newTerminal);
        }

        /// <summary>
        /// The DecompositionAssociatorHelper will try its best to wire together
        /// terminals using their source model IDs.
        /// </summary>
        public void UpdateConnections(Terminal originalTerminal, Terminal newTerminal)
        {
            AddAndWireTerminals(originalTerminal, ref newTerminal);
            CopySourceModelId(originalTerminal, newTerminal, SourceModelIdCopyMode.ShouldSetSourceModelId);
            UpdateTerminalOrderConnection(originalTerminal, newTerminal);
        }

        /// <summary>
        /// The DecompositionAssociatorHelper will read the output of the input terminal and connect that to the new terminal
        /// instead of using the source model IDs.
        /// In the case where the terminal is directly connected from input terminal to output terminal it will insert a Frame with the tunnels in that frame (1 input and 1 output coming in a pair)
        /// and connect the original wire to the outer side in the output tunnel
        /// </summary>
        public Node UpdateConnectionsWireThrough(Terminal originalInputTerminal, Terminal originalOutputTerminal)
        {
            // Do validation.
            if (!DecompositionAssociatorHelper.IsConnectedPassingWire(originalInputTerminal) ||
                !originalInputTerminal.IsInput || !originalOutputTerminal.IsOutput ||
                originalInputTerminal.ParentNode != originalOutputTerminal.ParentNode)
            {
                Log.Assert(3994531589, false, "terminal wiring, direction, parent node assertion failed");
            }

            // The first call pins the node; later calls must use the same node, because the driver
            // and sinks are computed for a single wired-through pair.
            if (_wireThroughNode == null)
            {
                _wireThroughNode = originalInputTerminal.ParentNode;
            }
            else if (_wireThroughNode != originalInputTerminal.ParentNode)
            {
                throw new ArgumentException("Cannot call UpdateConnectionsWireThrough on different nodes using the same DecompositionAssociator.");
            }

            // Tracking order with other diagram nodes
            Node orderNode = originalInputTerminal.ParentNode;

            // Only one pair of input-output terminals can be "wired through" so the drivers and sinks are pre-computed
            var driver = WiringHelpers.GetImmediateSourceTerminal(originalInputTerminal);
            // Sinks are materialised now because the rewiring below changes what the output
            // terminal reaches.
            var sinks = WiringHelpers.GetImmediateSinkTerminals(originalOutputTerminal).ToList();

            // Finding the same-diagram parent of the connected driver and sink terminals. this is used for creating order connections for nodes touching the tunnels
            var originalInputOrder = GetNodeForOrderConnection(orderNode.ParentDiagram, driver.ParentNode);
            // Sinks whose chain of parents leaves the diagram hierarchy give null and are dropped.
            // The driver's result may be null, and it is checked before use.
            var originalOutputOrders = sinks.Select(sink => GetNodeForOrderConnection(orderNode.ParentDiagram, sink.ParentNode)).Where(n => n != null).ToList();

            // A debug point on the output, or an existing frame, forces tunnels. Otherwise the
            // driver is wired straight to every sink.
            if (sinks.FirstOrDefault(t => t.ParentNode is DebugPoint) != null || _decompositionFrame != null)
            {
                // Tunnels are needed to prevent terminals from being hidden, such as when DebugPoints are connected to the output terminal
                var outputTunnel = InsertPassThroughFrameOrReuseExisting(originalInputTerminal, originalOutputTerminal);

                // Preserve original wiring for sink nodes
                WiringHelpers.ReconnectTo(originalOutputTerminal, outputTunnel.GetOuterTerminal());
            }
            else
            {
                foreach (var sinkTerminal in sinks)
                {
                    WiringHelpers.WireTogether(driver, sinkTerminal, SourceModelIdSource.SourceTerminal);
                }

                // Merge original input-output source model IDs into rest of the diagram (which makes the wire through nodes look better in the debugger)
                driver.ConnectedTerminal.ParentNode.MergeSourceModelIdsAfter(orderNode);
            }

            // Update order diagram
            var upstreamNodes = orderNode.GetUpstreamNodesSameDiagram().Except(new[] { originalInputOrder }).ToList();
            var downstreamNodes = orderNode.GetDownstreamNodesSameDiagram().Except(originalOutputOrders);

            // If the driver node is not already upstream of the bypassed node, its order
            // successors are handed over to the driver so they still run after it.
            if (originalInputOrder != null && !WiringHelpers.GetDownstreamNodesSameDiagram(originalInputOrder).Contains(orderNode))
            {
                foreach (var downstreamNode in downstreamNodes)
                {
                    Node.CreateOrderConnection(originalInputOrder, downstreamNode);
                }
            }

            foreach (var originalOutputOrder in originalOutputOrders)
            {
                // Likewise, each sink not already downstream inherits the bypassed node's order
                // predecessors.
                if (!WiringHelpers.GetUpstreamNodesSameDiagram(originalOutputOrder).Contains(orderNode))
                {
                    foreach (var upstreamNode in upstreamNodes)
                    {
                        Node.CreateOrderConnection(upstreamNode, originalOutputOrder);
                    }
                }
            }

            // This returns the wire carrying the driver's value, which is the node now standing in
            // for the bypassed one.
            return driver.ConnectedTerminal.ParentNode;
        }

        /// <summary>
        /// Reuse the decomposition frame, or create a new frame, and add a pair of tunnels
        /// through which the input value is passed directly to the output.
        /// </summary>
        /// <param name="originalInputTerminal">Input terminal in original node that will be wired through to new node.</param>
        /// <param name="originalOutputTerminal">Output terminal in original node that will be wired through to new node.</param>
        /// <returns>The output tunnel of the pass-through pair.</returns>
        private Tunnel InsertPassThroughFrameOrReuseExisting(Terminal originalInputTerminal, Terminal originalOutputTerminal)
        {
            var originalParentNode = originalInputTerminal.ParentNode;

            // inserting wire-through support for original input terminal on original input driver
            var input = WiringHelpers.GetImmediateSourceTerminal(originalInputTerminal);

            // A frame made here is never stored in the associator, so each call without a
            // decomposition frame creates a fresh frame.
            Frame frame = _decompositionFrame ?? Frame.Create(originalParentNode.ParentDiagram);

            // If terminal is being "wired through the diagram" then tunnels are required.
            var originalTerminalType = originalInputTerminal.DataType;

            // The tunnels use the input terminal's type on both sides, so the passed-through value
            // keeps its type unchanged.
            var inputTunnel = frame.CreateTunnel(Direction.Input, TunnelMode.LastValue, originalTerminalType, originalTerminalType);
            var outputTunnel = frame.CreateTunnel(Direction.Output, TunnelMode.LastValue, originalTerminalType, originalTerminalType);

            // Set up wire-through support
            input.ConnectedTerminal.ParentNode.MergeSourceModelIdsAfter(originalParentNode);
            
            WiringHelpers.WireTogether(input, inputTunnel.GetOuterTerminal(), SourceModelIdSource.SourceTerminal);
            
            inputTunnel.MergeSourceModelIdsAfter(originalParentNode);
           
            // Updates connections between new nodes for internal wire-through support
            WiringHelpers.WireTogether(inputTunnel.GetInnerTerminal(), outputTunnel.GetInnerTerminal(), SourceModelIdSource.SourceTerminal);

            // Gives the output tunnel's outer terminal the source model IDs of the original output terminal.
            outputTunnel.GetOuterTerminal().SetSourceModelIds(originalOutputTerminal);

            return outputTunnel;
        }

        /// <summary>
        /// Update terminals in newly created nodes based on the terminals map.
        /// This method uses the original node and new nodes' source model IDs
        /// to merge and update the new nodes into the same location in the diagram.
        /// </summary>
        public void UpdateNodes(Node originalNode, IEnumerable<Node> newNodes)
        {
            UpdateNodesOnly(originalNode, newNodes);
        }

        /// <summary>
        /// Update terminals in newly created nodes based on the terminals map.
        /// This method uses the original node and new nodes' source model IDs
        /// to merge and update the new nodes into the same location in the diagram.
        /// </summary>
        public void UpdateNodes(Node originalNode, IEnumerable<Node> newNodes, bool propagateFixedPointParameters)
        {
            UpdateNodesOnly(originalNode, newNodes, propagateFixedPointParameters);
        }

        /// <summary>
        /// Update terminals in newly created nodes based on the terminals map.
        /// This method uses the original node and new nodes' source model IDs
        /// to merge and update the new nodes into the same location in the diagram.
        /// </summary>
        public static void UpdateNodesOnly(Node originalNode, IEnumerable<Node> newNodes)
        {
            UpdateNodesOnly(originalNode, newNodes, true);
        }

        /// <summary>
        /// Update terminals in newly created nodes based on the terminals map.
        /// This method uses the original node and new nodes' source model IDs
        /// to merge and update the new nodes into the same location in the diagram.
        /// </summary>
        public static void UpdateNodesOnly(Node originalNode, IEnumerable<Node> newNodes, bool propagateFixedPointParameters)
        {
            // Fixed-point settings go first so the order and source-ID steps run on fully
            // configured nodes.
            if (propagateFixedPointParameters)
            {
                UpdateFixedPointParameters(originalNode, newNodes);
            }

            UpdateOrderConnection(originalNode, newNodes);

            // must copy any source model IDs onto new nodes for SequenceWithAllDebugging wires and nodes which is used in debug mode instrumentation.
            UpdateSourceModelIdsForAlreadyWiredDecomposition(originalNode, newNodes.ToList(), SourceModelIdCopyMode.ShouldSetSourceModelId);
        }

        /// <summary>
        /// Update the given set of new nodes' source model IDs in cases where the original node was an existing component with matching terminal names.
        /// </summary>
        /// <param name="originalNode">Original node.</param>
        /// <param name="newNodes">New nodes.</param>
        /// <param name="sourceModelIdCopyMode">specifies how to perform updating of the source model IDs</param>
        public static void UpdateSourceModelIdsForAlreadyWiredDecomposition(Node originalNode, IEnumerable<Node> newNodes, SourceModelIdCopyMode sourceModelIdCopyMode)
        {
            foreach (var newNode in newNodes)
            {
                UpdateSourceModelIdsRecursive(originalNode, newNode, sourceModelIdCopyMode);
                UpdateSourceModelIdsOfWiresInBetween(originalNode, newNode, newNodes, sourceModelIdCopyMode);
            }
        }

        /// <summary>
        /// Insert new node on the terminal and reconnect wires.
        /// The method also takes care of order connections.
        /// If the originalTerminal is an input terminal, newNodeOutput should be specified while newNodeInput can be null.
        /// If the originalTerminal is an output terminal, newNodeInput should be specified while newNodeOutput can be null.
        /// </summary>
        /// <param name="originalTerminal">Terminal on which we want to insert a new node.</param>
        /// <param name="newNodeInput">Input terminal of the node to insert.</param>
        /// <param name="newNodeOutput">Output terminal of the node to insert.</param>
        public static void InsertNodeOnTerminal(Terminal originalTerminal, Terminal newNodeInput, Terminal newNodeOutput)
        {
            // A node to insert can either have an input or an output terminal specified or both.
            if (newNodeInput == null && newNodeOutput == null ||
                newNodeInput != null && newNodeOutput != null && newNodeInput.ParentNode != newNodeOutput.ParentNode ||
                newNodeInput != null && !newNodeInput.IsInput || newNodeOutput != null && !newNodeOutput.IsOutput)
            {
                throw new ArgumentException("Incorrect arguments to InsertNodeOnTerminal.");
            }

            // The checks above ensure at least one terminal is non-null, and that both share a
            // parent when both are given.
            var newNode = newNodeInput != null ? newNodeInput.ParentNode : newNodeOutput.ParentNode;

            // Update source model IDs.
            newNode.SetSourceModelIdsForNodeAndTerminals(originalTerminal);

            if (originalTerminal.IsInput)
            {
                if (newNodeOutput == null)
                {
                    throw new ArgumentException("Cannot connect original terminal to new node.");
                }

                // The upstream node is computed before any rewiring, while the original source is
                // still reachable.
                var upstreamNode = originalTerminal.IsConnected ?
                    GetNodeForOrderConnection(originalTerminal.ParentDiagram, WiringHelpers.GetImmediateSourceTerminal(originalTerminal).ParentNode)
                    : null;

                // Reconnect original terminal to the new Node's input terminal.
                if (newNodeInput != null)
                {
                    // There are other cases handled by 'InsertNodeOnWires' where nodes can be inserted
                    // on multiple terminals and multiple wires. We will not do reconnection in those cases.
                    WiringHelpers.ReconnectTo(originalTerminal, newNodeInput);
                }
                else if (upstreamNode != null)
                {
                    // Create order connection when the new node doesn't have an input terminal.
                    Node.CreateOrderConnection(upstreamNode, newNode);
                }
                
                // Connect new node output terminal to the original node's input terminal.
                WiringHelpers.WireTogether(newNodeOutput, originalTerminal, SourceModelIdSource.SourceTerminal);
            }

            if (originalTerminal.IsOutput)
            {
                if (newNodeInput == null)
                {
                    throw new ArgumentException("Cannot connect original terminal to new node.");
                }

                // This query is lazy, so it runs when ForEach enumerates it, before Unwire removes
                // the sinks.
                var downstreamNodes = originalTerminal.GetImmediateSinkTerminals().Select(s => GetNodeForOrderConnection(originalTerminal.ParentDiagram, s.ParentNode));

                // Reconnect original terminal to the new Node's output terminal.
                if (newNodeOutput != null)
                {
                    WiringHelpers.ReconnectTo(originalTerminal, newNodeOutput);
                }
                else
                {
                    // Create order connection when the new node doesn't have an output terminal.
                    downstreamNodes.ForEach(downstreamNode => Node.CreateOrderConnection(newNode, downstreamNode));
                }
             
                // Unwire the original output wire from downstream node.
                WiringHelpers.Unwire(originalTerminal);

                // Connect new node input terminal to the original node's output terminal.
                WiringHelpers.WireTogether(originalTerminal, newNodeInput, SourceModelIdSource.SourceTerminal);
            }
        }

        /// <summary>
        /// Use this update connection method to update a connection in which a unique identifier is assigned to the wire itself to allow mapping from one diagram to another diagram.
        /// This operation permits mapping from a WireDecorationOutputItem in one diagram with the associated WireDecorationInputItem in another diagram, where there are multiple wires between the same terminals.
        /// </summary>
        public static void UpdateConnectionAndDebugPoint(Terminal oldOutputTerminal, Terminal newOutputTerminal)
        {
            // The comment on the right rests on IsOutput; the cast to Wire below depends on it.
            Verifier.Verify(oldOutputTerminal.IsOutput, () => ExceptionGenerator.InvalidState("This should be an output terminal")); // IsOutput will guarantee that ConnectedTerminal.ParentNode is a Wire object
            Verifier.Verify(newOutputTerminal.IsOutput, () => ExceptionGenerator.InvalidState("This should be an output terminal"));

            newOutputTerminal.ParentNode.SetSourceModelIdsForNodeAndTerminals(oldOutputTerminal);

            // Always copy the first wire.
            if (!oldOutputTerminal.IsConnected)
            {
                return;
            }
            var oldWire = (Wire)oldOutputTerminal.ConnectedTerminal.ParentNode;

            // Paste wire on the new terminal.
            // Wire will always have 1 terminal at this point
            newOutputTerminal.ConnectTo(oldWire.InputTerminals.First());

            // Reconnect appropriate debug points and order connections to/from debug points in a similar way
            Terminal oldDebugPointTerminal = GetDownstreamDebugPoint(oldWire);

            // The debug point moves only when exactly one side needs a diagram-level point, which
            // is what XOR checks. If both match, the existing one still fits.
            if (oldDebugPointTerminal != null && RequiresDiagramDebugPoint(newOutputTerminal.ParentNode) ^ RequiresDiagramDebugPoint(oldOutputTerminal.ParentNode))
            {
                var oldDebugPoint = (DebugPoint)oldDebugPointTerminal.ParentNode;

                // Removing debug point connection from old debug point
                RemoveDebugPointTerminal(oldDebugPoint, oldDebugPointTerminal);
                // Order edges use the owning structure for border nodes, matching how the debug
                // point was attached.
                Node.RemoveOrderConnection(GetParentNodeOrStructure(oldOutputTerminal), oldDebugPoint);

                DebugPoint newDebugPoint = GetNewDebugPoint(newOutputTerminal, oldDebugPoint);

                var line = GetParentNodeOrStructure(newOutputTerminal);
                newDebugPoint.RepresentNodeAfterExecutionWithProbes(line);
                Node.CreateOrderConnection(line, newDebugPoint);
            }
        }

        private static void RemoveDebugPointTerminal(DebugPoint debugPoint, Terminal debugPointTerminal)
        {
            WiringHelpers.Unwire(debugPointTerminal);
            debugPoint.RemoveConnection(debugPointTerminal);
        }

        private static DebugPoint GetNewDebugPoint(Terminal newOutputTerminal, DebugPoint oldDebugPoint)
        {
            DebugPoint newDebugPoint = oldDebugPoint;

            // If the old point is node-level and the new side doesn't need a diagram, the old
            // point is reused as it is.
            if (!RequiresDiagramDebugPoint(newOutputTerminal.ParentNode) && oldDebugPoint.IsForDiagram)
            {
                // we're moving from a diagram to a node
                newDebugPoint = DebugPoint.Create(newOutputTerminal.ParentDiagram);
            }
            else if (RequiresDiagramDebugPoint(newOutputTerminal.ParentNode) && !oldDebugPoint.IsForDiagram)
            {
                // we're moving from a node to a diagram,
                // and we weren't connected to a diagram-level debugpoint before
                // re-using the barcodes we had is tempting, but we could be overwriting information
                // necessary to correlate another node, and nodes that are being executed at the same time
                // will need two pops/pushes to work anyway
                newDebugPoint = newOutputTerminal.ParentDiagram.Nodes.OfType<DebugPoint>().FirstOrDefault(db => db.IsForDiagram);
                if (newDebugPoint == null)
                {
                    newDebugPoint = DebugPoint.Create(newOutputTerminal.ParentDiagram);
                    newDebugPoint.RepresentNodeAfterExecution(newOutputTerminal.ParentDiagram);
                }
            }

            return newDebugPoint;
        }

        private static bool RequiresDiagramDebugPoint(Node node)
        {
            // If this is a listener (i.e. an indicator) or a constant, it's not stored within the line
            // it sits at the level of a diagram.
            // controls are handled by the frontpanel so there can never be a call to a control inside of a diagram,
            // controls are visible and available anywhere, so there can be a listener anywhere in the diagram hierarchy
            if (node is Constant || node.IsControl() || IsInputBorderNode(node))
            {
                return true;
            }

            return false;
        }

        private static bool IsInputBorderNode(Node node)
        {
            var borderNode = node as BorderNode;
            return (borderNode != null) && (borderNode.Direction == Direction.Input);
        }

        private static Node GetParentNodeOrStructure(Terminal terminal)
        {
            Node parentNode = terminal.ParentNode;
            parentNode = parentNode is BorderNode ? parentNode.ParentNode : parentNode;

            return parentNode;
        }

        private static Terminal GetDownstreamDebugPoint(Wire wire)
        {
            // wire will always have 1 terminal at this point
            return wire.OutputTerminals.Select(terminal => terminal.ConnectedTerminal).FirstOrDefault(t => t?.ParentNode is DebugPoint);
        }

        /// <summary>
        /// Set FixedPointParameters to the given nodes if FixedPointParameters are specified in the original node.
        /// </summary>
        /// <param name="originalNode">Original node.</param>
        /// <param name="newNodes">New nodes.</param>
        private static void UpdateFixedPointParameters(Node originalNode, IEnumerable<Node> newNodes)
        {
            if (originalNode.HasFixedPointParametersAttribute() &&
                !originalNode.GetFixedPointParameters().Equals(((Node)originalNode.DfirRoot).GetFixedPointParameters()))
            {
                var parameters = originalNode.GetFixedPointParameters();
                newNodes.Where(n => (n.IsConfigurable() || n is Structure) &&
                                    !n.HasFixedPointParametersAttribute()).ForEach(node => node.SetFixedPointParameters(parameters));
            }
        }

        #region Private Methods

        private void AddAndWireTerminals(Terminal originalTerminal, ref Terminal newTerminal)
        {
            List<Terminal> newTerminals;
            if (!_terminalsMap.TryGetValue(originalTerminal, out newTerminals))
            {
                newTerminals = new List<Terminal>();
                _terminalsMap[originalTerminal] = newTerminals;
            }

            if (originalTerminal.IsOutput && newTerminals.Count > 0)
            {
                throw new ArgumentException("Can't associate more than one terminal for output terminal.");
            }

            // Inputs may map to several new terminals; outputs throw above when a second one is
            // added, so an output has at most one.
            newTerminals.Add(newTerminal);

            // if FIRST terminal added to the map and this is connected,
            // reconnect that to the new terminal
            if (newTerminals.Count == 1 && originalTerminal.IsConnected)
            {
                if (_decompositionFrame == null)
                {
                    // Wire new terminal to all upstream/downstream on the original terminal.
                    if (newTerminal.IsConnected)
                    {
                        if (newTerminal.IsOutput)
                        {
                            // Copy over any branches for output terminals.
                            newTerminal.GetImmediateSinkTerminals().ToList().ForEach(t => WiringHelpers.WireTogether(t, originalTerminal, SourceModelIdSource.SourceTerminal));
                        }
                        else
                        {
                            // A connected new input would end up with two drivers after the
                            // reconnect, so its existing wire is dropped first.
                            WiringHelpers.Unwire(newTerminal);
                        }
                    }
                }
                else
                {
                    // Wire to old tunnel and create a new tunnel passing the input value directly on the output tunnel
                    Log.AssertAreEqual(1707381794, _decompositionFrame.Diagram, newTerminal.ParentDiagram,
                        "newTerminal should be a terminal inside the Frame.");
                    // The tunnel keeps the original terminal's direction and type, so an output
                    // terminal gets an output tunnel despite the variable name.
                    Tunnel inputTunnel = _decompositionFrame.CreateTunnel(originalTerminal.Direction, TunnelMode.LastValue,
                        originalTerminal.DataType, originalTerminal.DataType);
                    WiringHelpers.WireTogether(inputTunnel.GetInnerTerminal(0), newTerminal, originalTerminal.SourceModelIds);
                    // From here on the outer tunnel terminal stands for the new terminal, so the
                    // reconnect below targets the frame boundary rather than the node inside the
                    // frame.
                    newTerminal = inputTunnel.GetOuterTerminal(0);
                }

                // note that originalTerminal does not change, it is left wired to whatever it was at the beginning of this method
                WiringHelpers.ReconnectTo(originalTerminal, newTerminal);
            }
            else if ((newTerminals.Count > 1) && newTerminals.First().IsConnectedPassingWire())
            {
                // Wiring the new input or output terminal to source terminal of the first 
                // original input or output terminal.
                // wire pass through performed in Get-Immediate-Source-Terminal
                WiringHelpers.WireTogether(WiringHelpers.GetImmediateSourceTerminal(newTerminals.First()), newTerminal, SourceModelIdSource.SourceTerminal);
            }
        }

        internal static void UpdateOrderConnection(Node originalNode, IEnumerable<Node> newNodes)
        {
            newNodes
                .NotOfType<DebugPoint, Node>()
                .NotOfType<Diagram, Node>()
                .NotOfType<Wire, Node>()
                .NotOfType<BorderNode, Node>()
                .Where(n => GetDiagram(n) == GetDiagram(originalNode))
                .ForEach(n =>
                {
                    // A node with no terminals satisfies both checks, so it gets edges both
                    // upstream and downstream. All() is also true on an empty list, so the Count
                    // check adds nothing new.
                    if ((n.Terminals.All(t => t.Direction == Direction.Output)) ||
                        n.Terminals.Count == 0)
                    {
                        // Pure sources inherit the original's predecessors, and pure sinks inherit
                        // its successors, so they stay in sequence without data wires.
                        GetUpstreamNodesExcludingRelatedFeedbackInputNode(originalNode)
                            .ForEach(upstream => Node.CreateOrderConnection(upstream, n));
                    }

                    if ((n.Terminals.All(t => t.Direction == Direction.Input)) ||
                        n.Terminals.Count == 0)
                    {
                        GetDownstreamNodesExcludingRelatedFeedbackOutputNode(originalNode)
                            .ForEach(downstream => Node.CreateOrderConnection(n, downstream));
                    }
                });
        }

        private static void UpdateSourceModelIdsRecursive(Node originalNode, Node newNode, SourceModelIdCopyMode sourceModelIdCopyMode)
        {
            CopySourceModelId(originalNode, newNode, sourceModelIdCopyMode);

            foreach (var terminal in newNode.Terminals)
            {
                // Terminals and their peers that already have IDs are skipped, even in
                // ShouldSetSourceModelId mode, which would overwrite them.
                if (!terminal.HasAnySourceModelIds)
                {
                    CopySourceModelId(originalNode, terminal, sourceModelIdCopyMode);
                }
                if (terminal.IsConnected && !terminal.ConnectedTerminal.HasAnySourceModelIds)
                {
                    CopySourceModelId(originalNode, terminal.ConnectedTerminal, sourceModelIdCopyMode);
                }
            }

            var structure = newNode as Structure;
            if (structure != null)
            {
                // This overload resolves to the Structure version, which recurses into border
                // nodes and inner diagrams.
                UpdateSourceModelIdsRecursive(originalNode, structure, sourceModelIdCopyMode);
            }
        }

        private static void UpdateSourceModelIdsRecursive(Node originalNode, Structure structure, SourceModelIdCopyMode sourceModelIdCopyMode)
        {
            foreach (var borderNode in structure.BorderNodes)
            {
                CopySourceModelId(originalNode, borderNode, sourceModelIdCopyMode);
                borderNode.Terminals.Where(t => !t.HasAnySourceModelIds).ForEach(t => CopySourceModelId(originalNode, t, sourceModelIdCopyMode));
            }

            foreach (var diagram in structure.Diagrams)
            {
                CopySourceModelId(originalNode, diagram, sourceModelIdCopyMode);
                foreach (var node in diagram.Nodes)
                {
                    UpdateSourceModelIdsRecursive(originalNode, node, sourceModelIdCopyMode);
                }
            }
        }

        private static Diagram GetDiagram(Node node)
        {
            var borderNode = node as BorderNode;
            // A border node belongs to its structure's diagram, which is the level where order
            // edges exist.
            return borderNode == null ? node.ParentDiagram : borderNode.ParentStructure.ParentDiagram;
        }

        private static IEnumerable<Node> GetSourceOrSinkNode(Terminal terminal)
        {
            // For an input this returns a single source node, which may throw if
            // GetImmediateSourceTerminal returns null. For an output it returns every sink node.
            return terminal.IsInput ? new List<Node> { WiringHelpers.GetImmediateSourceTerminal(terminal).ParentNode } :
                terminal.GetImmediateSinkTerminals().Select(t => t.ParentNode);
        }

        private static void CopySourceModelId(DfirElement originalElement, DfirElement newElement)
        {
            if (newElement.HasAnySourceModelIds)
            {
                newElement.MergeSourceModelIdsAfter(originalElement);
            }
            else
            {
                newElement.SetSourceModelIds(originalElement);
            }
        }

        private static void CopySourceModelId(DfirElement originalElement, DfirElement newElement, SourceModelIdCopyMode sourceModelIdCopyMode)
        {
            if (sourceModelIdCopyMode == SourceModelIdCopyMode.ShouldSetSourceModelId)
            {
                newElement.SetSourceModelIds(originalElement);
            }
            else if (sourceModelIdCopyMode == SourceModelIdCopyMode.ShouldMergeIfAnySourceModelId)
            {
                CopySourceModelId(originalElement, newElement);
            }
            else
            {
                Log.Assert(3277935280, sourceModelIdCopyMode == SourceModelIdCopyMode.ShouldIgnoreIfAnySourceModelId,
                    "Another source model Id copy mode which hasn't been handled properly");
                if (!newElement.HasAnySourceModelIds)
                {
                    newElement.SetSourceModelIds(originalElement);
                }
            }
        }

        private void UpdateTerminalOrderConnection(Terminal originalTerminal, Terminal newTerminal)
        {
            var node = newTerminal.ParentNode as BorderNode;
            if (node != null)
            {
                // An input tunnel's output side, or an output tunnel's input side, faces inward,
                // so it gets no outer order edges.
                if ((node.Direction == Direction.Input && newTerminal.Direction == Direction.Output) ||
                    (node.Direction == Direction.Output && newTerminal.Direction == Direction.Input))
                {
                    return;
                }
            }
            // Order edges target the decomposition frame when there is one, otherwise the
            // enclosing structure for border nodes, otherwise the node itself.
            Node newOrder = _decompositionFrame ?? (node != null ? node.ParentStructure : newTerminal.ParentNode);

            if (originalTerminal.IsInput)
            {
                foreach (var upstream in GetUpstreamNodesExcludingRelatedFeedbackInputNode(originalTerminal.ParentNode))
                {
                    Node.CreateOrderConnection(upstream, newOrder);
                }
            }
            else
            {
                foreach (var downstream in GetDownstreamNodesExcludingRelatedFeedbackOutputNode(originalTerminal.ParentNode))
                {
                    Node.CreateOrderConnection(newOrder, downstream);
                }
            }
        }

        private static void UpdateSourceModelIdsOfWiresInBetween(Node originalNode, Node newNode,
            IEnumerable<Node> newNodes, SourceModelIdCopyMode sourceModelIdCopyMode)
        {
            foreach (var terminal in newNode.Terminals.Where(Terminal.IsConnectedPredicate))
            {
                foreach (var node in GetSourceOrSinkNode(terminal))
                {
                    // Only wires between two new nodes are stamped, and only when the wire itself
                    // is not in the new-node set.
                    if (newNodes.Contains(node))
                    {
                        var wire = terminal.GetWireIfConnected();
                        if (!newNodes.Contains(wire))
                        {
                            CopySourceModelId(originalNode, wire, sourceModelIdCopyMode);
                            foreach (var wireTerminal in wire.Terminals)
                            {
                                CopySourceModelId(originalNode, wireTerminal, sourceModelIdCopyMode);
                            }
                        }
                    }
                }
            }
        }

        private static IEnumerable<Node> GetUpstreamNodesExcludingRelatedFeedbackInputNode(Node originalNode)
        {
            var upstreamNodes = originalNode.OrderUpstreamNodes.ToList();
            if (originalNode is FeedbackInputNode)
            {
                var feedbackInputNode = (FeedbackInputNode)originalNode;
                // The paired feedback node is excluded so that no order edge closes the feedback
                // loop into a cycle.
                return upstreamNodes.Where(node => node != feedbackInputNode.OutputNode);
            }

            return upstreamNodes;
        }

        private static IEnumerable<Node> GetDownstreamNodesExcludingRelatedFeedbackOutputNode(Node originalNode)
        {
            var downstreamNodes = originalNode.OrderDownstreamNodes.ToList();
            if (originalNode is FeedbackOutputNode)
            {
                var feedbackOutputNode = (FeedbackOutputNode)originalNode;
                return downstreamNodes.Where(node => node != feedbackOutputNode.InputNode);
            }

            return downstreamNodes;
        }

        private static Node GetNodeForOrderConnection(Diagram referenceDiagram, Node node)
        {
            if (node is BorderNode)
            {
                // Border nodes are replaced by their structure. The search then walks out through
                // parent structures until it reaches the reference diagram, or returns null at the
                // root.
                return GetNodeForOrderConnection(referenceDiagram, node.ParentNode);
            }

            if (node.ParentDiagram == referenceDiagram)
            {
                return node;
            }

            if (node.ParentDiagram == null)
            {
                return null;
            }

            return GetNodeForOrderConnection(referenceDiagram, node.ParentDiagram.ParentStructure);
        }

        #endregion
    }

    /// <summary>
    /// Decomposition Associator Helper
    /// </summary>
    public static class DecompositionAssociatorHelper
    {
        /// <summary>
        /// Create and add constant node
        /// </summary>
        /// <param name="nodesToAdd">nodes to add.</param>
        /// <param name="diagram">diagram.</param>
        /// <param name="value">value.</param>
        /// <param name="dataType">data type.</param>
        /// <returns>constant.</returns>
        public static Constant CreateAndAddConstant(this ICollection<Node> nodesToAdd, Diagram diagram, object value, ValriTor dataType)
        {
            var constant = Constant.Create(diagram, value, dataType);
            nodesToAdd.Add(constant);
            return constant;
        }

        /// <summary>
        /// Helper method to check if a terminal is made up of a wire/is connected
        /// </summary>
        public static bool IsConnectedPassingWire(this Terminal terminal)
        {
            if (terminal.IsInput)
            {
                // Check if Driving node is connecting to this input gives you ImmediateSourceTerminal
                var drivers = WiringHelpers.GetImmediateSourceTerminal(terminal);
                return (drivers != null);
            }
            else
            {
                // Check if a node connecting to this output
                var sinks = WiringHelpers.GetImmediateSinkTerminals(terminal);
                // Null sink entries are ignored, so an output counts as connected only when it has
                // at least one real sink.
                return sinks.Any(s => s != null);
            }
        }
    }
}
