using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary> Utilities for constructing the analysis clump node. </summary>
    public static class ClumpingUtilities
    {
        /// <summary>
        /// Creates a clump from the nodeGroup and puts it in the diagram by the specified terminalMegaOrder.
        /// 
        /// NOTE: Currently in the implementation of this code, all DSPD clumps use a node group to store the nodes
        /// being added to the clump. If DFIR ever allows one to put nodes into a clump directly, my implementation could
        /// use that instead.
        /// </summary>
        /// <param name="dfirRoot"> The dfir root. </param>
        /// <param name="newClumpNode"> The create clump node. DSPD clumps use a node group to store the nodes being added. </param>
        /// <param name="clumpNodeGroup"> The clump node group. </param>
        /// <param name="terminalOrder"> The outer terminal mega order.</param>
        /// <param name="reconnectAction"> The reconnect action. </param>
        /// <param name="reconnectActionParam"> The reconnect action parameter. </param>
        public static void PutNodesIntoClump(
            DfirRoot dfirRoot,
            Frame newClumpNode,
            NodeGroup clumpNodeGroup,
            IEnumerable<Terminal> terminalOrder,
            Action<KeyValuePair<Terminal, Terminal>, object> reconnectAction,
            object reconnectActionParam)
        {
            // DisconnectAndMove fills this with each connection it cuts at the group border; every
            // key found in terminalOrder below is rewired to its value.
            var borderConnections = new Dictionary<Terminal, Terminal>();
            var ordersToPreserve = new HashSet<OrderConnection>();

            // NOTE: Currently in the implementation of this code, all DSPD clumps use a node group to store the nodes
            // being added to the clump. If DFIR ever allows one to put nodes into a clump directly, my implementation could
            // use that instead.
            newClumpNode.Diagram.DisconnectAndMove(
                clumpNodeGroup,
                borderConnections,
                ordersToPreserve);

            var clumpInterface = dfirRoot.GetActorAttributes(newClumpNode);

            // Any nodes that are parameterized will parameterize the clump
            var isParameterized = false;
            // One parameterized node is enough to make the whole clump parameterized; an empty
            // group leaves the flag false.
            foreach (var node in clumpNodeGroup.Nodes)
            {
                isParameterized |= node.GetActorAttributes().IsParameterized;
            }

            clumpInterface.IsParameterized = isParameterized;

            // Make new terminals for the Homogeneous Clump (unless we're doing an unparameteirzed clump)
            if (borderConnections.Keys.Any())
            {
                // Walking terminalOrder instead of the dictionary fixes the order in which the
                // clump's terminals are added; dictionary enumeration order is not defined.
                foreach (var outerTerminal in terminalOrder)
                {
                    // The outer terminal mega-order may contain terminals from other regions;
                    // this is not a problem but we must ignore them during clump construction.
                    if (borderConnections.ContainsKey(outerTerminal))
                    {
                        var innerTerminal = outerTerminal;
                        var connectedTerminal = borderConnections[outerTerminal];

                        // Copy the ModelIds over as well
                        SourceModelIdCollection modelIds;
                        // Source model ids come from whichever side is a wire, with the inner side
                        // checked first.
                        if (innerTerminal.ParentNode is Wire)
                        {
                            modelIds = innerTerminal.ParentNode.SourceModelIds;
                        }
                        else if (connectedTerminal.ParentNode is Wire)
                        {
                            modelIds = connectedTerminal.ParentNode.SourceModelIds;
                        }
                        else
                        {
                            // A border pair with no wire on either side has no source model ids to
                            // carry, so construction stops here.
                            throw new InvalidOperationException("Expected either inner or outer terminal to be owned by a wire.");
                        }

                        // Now wire them together
                        WiringHelpers.WireTogether(
                            innerTerminal,
                            connectedTerminal,
                            new SourceModelIdCollection(modelIds));

                        // The callback runs after the pair is wired together, so it sees the new
                        // connection; a null action skips it.
                        if (reconnectAction != null)
                        {
                            reconnectAction(
                                new KeyValuePair<Terminal, Terminal>(innerTerminal, connectedTerminal),
                                reconnectActionParam);
                        }

                        // For an output connected terminal only the first immediate sink is used;
                        // First throws if it has none.
                        var sourceTerminal = connectedTerminal.Direction == Direction.Output
                                ? WiringHelpers.GetImmediateSinkTerminals(connectedTerminal).First()
                                : WiringHelpers.GetImmediateSourceTerminal(connectedTerminal);

                        // Terminals are registered in terminalOrder sequence, which becomes the
                        // clump's terminal order.
                        clumpInterface.AddTerminal(sourceTerminal);

                        // The inner side resolves in the opposite direction to the connected side,
                        // reaching the terminal just inside the border.
                        var targetTerminal = innerTerminal.Direction == Direction.Input
                                ? WiringHelpers.GetImmediateSinkTerminals(innerTerminal).First()
                                : WiringHelpers.GetImmediateSourceTerminal(innerTerminal);

                        // Copy attributes of all kinds
                        targetTerminal.GetTerminalAttributes()
                            .CopyAttributeFieldsTo(
                                sourceTerminal.GetTerminalAttributes(),
                                copyInfo: new NodeCopyInfo());

                        // The data type is set separately from the attribute fields, so the border
                        // terminal carries the inner terminal's type.
                        sourceTerminal.DataType = targetTerminal.DataType;
                    }
                }
            }

            // Locking comes last, after every border terminal has been added and typed; it also
            // runs when there were no border connections.
            clumpInterface.LockInputTypes();
            clumpInterface.LockOutputTypes();
        }

        /// <summary>
        /// Move nodes to unparameterized clump (Un-modularizing part of the transform) given a node list and the type of node (HomogeneousClumpNodes, HLSClumpNodes, StaticScheduleClumpNodes)
        /// </summary>
        /// <param name="dfirRoot"> The dfir root. </param>
        /// <param name="newClumpNode"> Node to contain children. </param>
        /// <param name="region"> List of nodes to compile with to determine terminal mega order. </param>
        /// <param name="nodesToBeAdded"> List of nodes to be added to the clump. </param>
        public static void MoveNodesToUnparameterizedClump(
            DfirRoot dfirRoot,
            Frame newClumpNode,
            Region<Node, Wire> region,
            IEnumerable<Node> nodesToBeAdded)
        {
            // A null newClumpNode fails all three type checks, so it is rejected with the same
            // exception.
            if (!(newClumpNode is HomogenousClumpNode) && !(newClumpNode is HLSClumpNode) && !(newClumpNode is StaticScheduleClumpNode))
            {
                throw new InvalidOperationException(
                    "Incorrect value for 'newClumpNode' argument; this must be a Homogeneous, HLS or StaticSchedule clump and cannot be null!");
            }

            // Materialized because the next call appends the connecting wires to this list in
            // place.
            var nodeList = nodesToBeAdded.ToList();
            var clumpNodeGroup = new NodeGroup();

            // Must run before AddNodeList so the wires between clumped nodes move into the clump
            // with them.
            GetWiresForUnparameterizedClump(dfirRoot, nodeList);

            clumpNodeGroup.AddNodeList(nodeList);

            // Must follow AddNodeList because the order is filtered by the group's perimeter
            // terminals.
            var terminalOrder = FindClumpTerminalOrder(nodeList, clumpNodeGroup, region.Actors);

            // Each rewired border connection gets its buffer depth and delay carried over by
            // HandleBrokenConnection.
            ClumpingUtilities.PutNodesIntoClump(
                dfirRoot,
                newClumpNode,
                clumpNodeGroup,
                terminalOrder,
                (brokenConnection, parameter) => HandleBrokenConnection(dfirRoot, region, brokenConnection),
                region);
        }

        /// <summary>
        /// Helper function that gets wires in an unparameterized clump between other nodes
        /// </summary>
        /// <param name="dfirRoot"> The Dfir Root containing the nodes </param>
        /// <param name="nodesToBeClumped"> The node we are checking </param>
        private static void GetWiresForUnparameterizedClump(DfirRoot dfirRoot, List<Node> nodesToBeClumped)
        {
            // This is a workaround to get wires in the clump nodes of unparameterized nodes from a defect. This essentially checks if a wire and the node group
            // is being clumped and returns the wire if it is being clumped

            IEnumerable<Node> wires = dfirRoot.BlockDiagram.Nodes.OfType<Wire>().Where(
                wire =>
                {
                    // A tunnel is replaced by its parent, so a wire reaching a clumped structure
                    // through its border still counts.
                    Node sourceTerminalOwner = wire.SourceTerminal.ConnectedTerminal.ParentNode;
                    if (sourceTerminalOwner is Tunnel)
                    {
                        sourceTerminalOwner = sourceTerminalOwner.ParentNode;
                    }

                    // Only the first sink is checked, so a branching wire is judged by that sink
                    // alone.
                    Node sinkTerminalOwner = wire.SinkTerminals.First().ConnectedTerminal.ParentNode;
                    if (sinkTerminalOwner is Tunnel)
                    {
                        sinkTerminalOwner = sinkTerminalOwner.ParentNode;
                    }

                    // A wire touching the set at either end is included, so wires crossing the
                    // border are moved as well.
                    return nodesToBeClumped.Contains(sourceTerminalOwner) || nodesToBeClumped.Contains(sinkTerminalOwner);
                }).Select(wire => (Node)wire);

            nodesToBeClumped.AddRange(wires);
        }

        /// <summary>
        /// Updates terminals for unParameterized clumps to have valid terminals to wire between input and output Node lists 
        /// </summary>
        /// <param name="clumpNodeList"> the node list being clumped </param>
        /// <param name="clumpNodeGroup"> The node group containing perimeter (IO) terminals </param>
        /// <param name="regionActors"> the nodes in the region to get terminal mega order </param>

        private static IEnumerable<Terminal> FindClumpTerminalOrder(
            IEnumerable<Node> clumpNodeList,
            NodeGroup clumpNodeGroup,
            ICollection<Node> regionActors)
        {
            // The result lists all inputs before all outputs; within each, order follows
            // regionActors, then each actor's DSPD terminal order.
            var inputTerminals = new List<Terminal>();
            var outputTerminals = new List<Terminal>();

            foreach (var node in regionActors)
            {
                foreach (var terminal in node.DfirRoot.GetActorAttributes(node).InputDataTerminalsDSPDOrdered)
                {
                    // The cast below assumes any connected node found in the clump list is a Wire;
                    // any other node type throws.
                    if (terminal.IsConnected && clumpNodeList.Contains(terminal.ConnectedTerminal.ParentNode))
                    {
                        // For an input, the wire's source terminal is the one that sits on the
                        // group perimeter.
                        if (clumpNodeGroup.PerimeterTerminals.Contains(((Wire)terminal.ConnectedTerminal.ParentNode).SourceTerminal))
                        {
                            inputTerminals.Add(((Wire)terminal.ConnectedTerminal.ParentNode).SourceTerminal);
                        }
                    }
                }

                foreach (var terminal in node.DfirRoot.GetActorAttributes(node).OutputTerminalsDSPDOrdered)
                {
                    if (terminal.IsConnected && clumpNodeList.Contains(terminal.ConnectedTerminal.ParentNode))
                    {
                        // For an output, the wire's first sink is the perimeter terminal; a wire
                        // with no sinks yields null here.
                        if (clumpNodeGroup.PerimeterTerminals.Contains(((Wire)terminal.ConnectedTerminal.ParentNode).SinkTerminals.FirstOrDefault()))
                        {
                            outputTerminals.Add(((Wire)terminal.ConnectedTerminal.ParentNode).SinkTerminals.FirstOrDefault());
                        }
                    }
                }
            }

            inputTerminals.AddRange(outputTerminals);

            return inputTerminals;
        }

        /// <summary>
        /// Handles broken connections after putting nodes into clump (extracted from PutNodesIntoClump)
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot</param>
        /// <param name="region">The region being compiled</param>
        /// <param name="brokenConnection">The connection that was broken</param>
        internal static void HandleBrokenConnection(DfirRoot dfirRoot, Region<Node, Wire> region, KeyValuePair<Terminal, Terminal> brokenConnection)
        {
            bool foundChannelHint;
            ChannelHints hints;
            // Hints are matched against the key of brokenConnection, which is the inner terminal.
            FindChannelHintForBrokenTerminalConnection(region, brokenConnection, out foundChannelHint, out hints);

            // drill down to outer and inner terminal
            Terminal innerTerminal = brokenConnection.Key;
            // The outer side must be a Wire; otherwise outerWire is null and SetBufferProperties
            // throws.
            Wire outerWire = brokenConnection.Value.ConnectedTerminal.ParentNode as Wire;

            // getting forced depth post clump
            Wire innerTerminalWire = innerTerminal.ParentNode as Wire;
            // Zero when the inner terminal is not owned by a wire.
            int forcedDepth = innerTerminalWire == null ? 0 : innerTerminalWire.GetBufferProperties().ForcedDepth;

            // if a channel hint exists, set the post clumped wire to it's size/depth - else, copy size/depth for outer wire.
            if (foundChannelHint)
            {
                // A channel hint replaces size and delay but keeps the inner wire's forced depth.
                outerWire.SetBufferProperties(hints.Size, hints.Delay, forcedDepth);
            }
            else if (innerTerminalWire != null)
            {
                // With no hint and no inner wire, the outer wire's buffer properties are left
                // unchanged.
                ChannelAttributes bufferProperties = innerTerminalWire.GetBufferProperties();
                outerWire.SetBufferProperties(bufferProperties.Depth, bufferProperties.Delay, bufferProperties.ForcedDepth);
            }
        }

        /// <summary>
        /// FOR DSPD INTERNAL USE ONLY. Helper method to figure out if a wire with delay/buffer inside of a clump has an existing channel hint
        /// </summary>
        /// <param name="region">The region being compiled</param>
        /// <param name="kvp">Key-value pair of wire terminals</param>
        /// <param name="foundChannelHint">Returns true if found</param>
        /// <param name="hints">The hints found</param>
        internal static void FindChannelHintForBrokenTerminalConnection(
            Region<Node, Wire> region,
            KeyValuePair<Terminal, Terminal> kvp,
            out bool foundChannelHint,
            out ChannelHints hints)
        {
            // Hints whose wire lacks a source or any sink never match; otherwise the source or
            // first sink must equal kvp.Key.
            var channelWires = region.ChannelHints.Where(
                hintPair =>
                {
                    if (hintPair.Key.SourceTerminal != null)
                    {
                        if (hintPair.Key.SinkTerminals.Any())
                        {
                            return ((hintPair.Key.SourceTerminal == kvp.Key) || (hintPair.Key.SinkTerminals.First() == kvp.Key));
                        }
                    }

                    // channel hint was null or hintpair was empty
                    return false;
                });

            foundChannelHint = channelWires.Any();

            // When nothing matches, hints stays ChannelHints(0, 0); callers must check
            // foundChannelHint rather than the values.
            hints = new ChannelHints(0, 0);

            if (foundChannelHint)
            {
                // If several hints match, the first in region.ChannelHints order wins.
                hints = channelWires.First().Value;
            }
        }

        /// <summary>
        /// Builds the HLS directives for a node at the given initiation interval.
        /// </summary>
        /// <param name="node">The node the directives are built for</param>
        /// <param name="initiationInterval">The initiation interval of the node</param>
        /// <param name="compileInfo">The compile info holding the FPGA device and clock settings</param>
        /// <returns>The HLS directives</returns>
        internal static Directives GetHlsDirectives(Node node, uint initiationInterval, DspDiagramCompileInfo compileInfo)
        {
            // Checked first because CreateDirectives is handed the device.
            if (compileInfo.Device == null)
            {
                throw new ArgumentException("CompileInfo does not have initialized FPGA device info; HLS behavior undefined.", "compileInfo");
            }

            // Truncated to whole units; for example 100 MHz gives 1.2 * 100e6 / 1e6 = 120, and
            // 156.25 MHz gives 187.5, which becomes 187.
            uint clockRate = (uint)(1.2 * compileInfo.SelectedClockFrequencyHertz / 1e6);
            // The rate passed is divided by the initiation interval, e.g. 120 with an interval of
            // 4 gives 30.0.
            Directives directives = Directives.CreateDirectives(
                string.Empty,
                compileInfo.Device,
                (double)clockRate / initiationInterval,
                ControlProtocol.Handshake);

            // AlvinNode never gets a routing margin; otherwise level 2 gives a margin of 24.
            if (compileInfo.OptimizationLevel > 0 && !(node is AlvinNode))
            {
                directives.UseRoutingMargin = true;
                directives.RoutingMargin = compileInfo.OptimizationLevel * 12d;
            }

            // ClockRate keeps the undivided value, unlike the rate passed to CreateDirectives.
            directives.ClockRate = clockRate;
            directives.MaximumLatency = 100000u;
            directives.IsDesignExploration = true;
            // Modes start at the default and are overridden only for AlvinNode.
            directives.InputMode = default(TerminalMode);
            directives.OutputMode = default(TerminalMode);

            var alvinNode = node as AlvinNode;
            if (alvinNode != null)
            {
                directives.InputMode = alvinNode.InputMode;
                directives.OutputMode = alvinNode.OutputMode;
            }

            return directives;
        }

        /// <summary>
        /// Copies the DFIR attributes of the center actor onto a simple or unwired actor clump.
        /// </summary>
        /// <param name="clump">The clump to update</param>
        /// <param name="centerActor">The actor wrapped by the clump</param>
        public static void UpdateDfirAttributesForSimpleOrUnwiredActorClump(this ClumpNode clump, Node centerActor)
        {
            // Preconditions: a non-null SimpleClumpNode or UnwiredActorClumpNode and a non-null
            // center actor.
            Log.Assert(4024151343u, clump != null, "Clump cannot be null; It doesn't make sense to set DFIR attributes onto nothing");
            Log.Assert(1960622432u, centerActor != null, "Center-actor cannot be null; We need this in order to construct DFIR-attributes for the clump");
            Log.Assert(1893403411u, clump is SimpleClumpNode || clump is UnwiredActorClumpNode, "This helper only works on UnwiredActorClumpNode and/or SimpleClumpNode");

            var clumpAttributes = clump.GetActorAttributes();
            var centerActorAttributes = centerActor.GetActorAttributes();

            // Only these three actor-level values come from the center actor; terminal attributes
            // are copied one by one below.
            clumpAttributes.IsParameterized = centerActorAttributes.IsParameterized;
            clumpAttributes.InitiationInterval = centerActorAttributes.InitiationInterval;
            clumpAttributes.ExecutionTime = centerActorAttributes.ExecutionTime;

            // Drop parameter terminals that are no longer on a diagram
            foreach (var terminal in clumpAttributes.ParameterTerminalsDSPDOrdered)
            {
                // A null ParentDiagram marks a terminal no longer placed on any diagram.
                if (terminal.ParentDiagram == null)
                {
                    clumpAttributes.RemoveTerminal(terminal);
                }
            }

            foreach (var terminal in clumpAttributes.InputDataTerminalsDSPDOrdered)
            {
                // Every data terminal of the clump is assumed to belong to a Tunnel; the cast
                // throws otherwise.
                var innerTerminal = ((Tunnel)terminal.ParentNode).GetInnerTerminal();
                // An input takes its attributes from the first ultimate sink inside, past all
                // border nodes.
                WiringHelpers.GetUltimateSinkTerminalsThroughAllBorderNodes(innerTerminal).First().DeepCopyTerminalAttributesTo(terminal);
            }

            foreach (var terminal in clumpAttributes.OutputTerminalsDSPDOrdered)
            {
                var innerTerminal = ((Tunnel)terminal.ParentNode).GetInnerTerminal();
                // An output takes its attributes from the terminal that feeds the tunnel's inner
                // side.
                BehavioralSimulationUtilities.GetSourceTerminal(innerTerminal).DeepCopyTerminalAttributesTo(terminal);
            }
        }

        private static void DeepCopyTerminalAttributesTo(this Terminal sourceTerminal, Terminal targetTerminal)
        {
            // Both lookups use the source terminal's DfirRoot, so both terminals are expected to
            // belong to that root.
            var dfirRoot = sourceTerminal.ParentDiagram.DfirRoot;
            var sourceAttributes = dfirRoot.GetTerminalAttributes(sourceTerminal);
            var targetAttributes = dfirRoot.GetTerminalAttributes(targetTerminal);

            // Nothing to copy; the target keeps whatever it has.
            if (sourceAttributes == null)
            {
                return;
            }

            if (targetAttributes == null)
            {
                // A target without attributes gets a new object, so it never shares the source's
                // attribute instance.
                var newAttributes = new TerminalAttributes();
                sourceAttributes.CopyAttributeFieldsTo(newAttributes, new NodeCopyInfo());
                dfirRoot.SetTerminalAttributes(targetTerminal, newAttributes);
            }
            else
            {
                sourceAttributes.CopyAttributeFieldsTo(targetAttributes, new NodeCopyInfo());
            }
        }

        /// <summary>
        /// Creates and an analysis clump node; assumes that the region has been verified correct and has already had its performance estimates updated.
        /// </summary>
        /// <param name="region"> The region. </param>
        /// <param name="createClump"> The create clump. </param>
        /// <param name="name"> The name. </param>
        /// <returns> The <see cref="ClumpNode"/>. </returns>
        public static ClumpNode CreateAnalysisClump(this Region<Node, Wire> region, Func<Diagram, ClumpNode> createClump, string name)
        {
            // Create the analysis clump node
            var newClumpNode = createClump(region.Actors.First().ParentDiagram);

            newClumpNode.InitializeActorAttributes(name);
            var actorAttributes = newClumpNode.GetActorAttributes();

            // Timing is read from the region as it stands, so its performance estimates must
            // already be current.
            actorAttributes.InitiationInterval = StaticInitiationInterval.Create(region.InitiationInterval);
            actorAttributes.ExecutionTime = StaticExecutionTime.Create(region.ExecutionTime);
            actorAttributes.IsOnSourceModelDiagram = false;

            return newClumpNode;
        }
    }
}
