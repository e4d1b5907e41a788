using System;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A DebugPoint is used by the value exchanger in debugging diagrams to signal that the
    /// value exchanger needs to break into the debugger. A DebugPoint has one or more inputs
    /// and no outputs.
    /// </summary>
    public sealed class DebugPoint : Node
    {
        private DebugPoint(Node parentNode)
            : base(parentNode)
        {
        }

        private DebugPoint(Node newParentNode, Node nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentNode, nodeToCopy, copyInfo)
        {
            // The cast assumes the node being copied is a DebugPoint.
            DebugPoint debugPointToCopy = (DebugPoint)nodeToCopy;

            // The before/after split and the diagram flag are not carried over by the base copy,
            // so they are set here.
            AfterNodesCount = debugPointToCopy.AfterNodesCount;
            IsForDiagram = debugPointToCopy.IsForDiagram;
        }

        /// <summary>
        /// Creates a DebugPoint node in the given diagram.
        /// </summary>
        /// <param name="parentDiagram">Diagram the DebugPoint will be added to</param>
        public static DebugPoint Create(Diagram parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            return new DebugPoint(parentDiagram);
        }

        /// <summary>
        /// Specifies the type of runtime behavior the node has.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.AllSideEffectsAndState;        

        /// <summary>
        /// Copies the node, adding the copy into the given diagram, and copying the node's terminals, order wires, order terminals, and siblings
        /// </summary>
        /// <param name="newParentNode">Node to be the parent of the copied node</param>
        /// <param name="copyInfo">Data used to create the copied node</param>
        /// <returns>Newly created DebugPoint node</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast requires the new parent to be a Diagram.
            return new DebugPoint((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Calls a visitor's VisitDebugPoint on itself
        /// </summary>
        /// <param name="visitor">Visitor being accepted on this node</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDebugPoint(this);
        }

        /// <summary>
        /// Returns true if these nodes are functionally equivalent. Includes checking
        /// debug point-specific attributes(e.g. AfterNodesCount)
        /// </summary>
        /// <param name="compareAgainst">Node for functional equivalence</param>
        /// <returns>Returns true if these nodes are functionally equivalent</returns>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            bool isFunctionallyEquivalent = base.IsFunctionallyEquivalentTo(compareAgainst);

            // The cast assumes the base check has already rejected nodes that are not DebugPoints.
            // Short-circuiting skips the cast when the base check fails.
            return isFunctionallyEquivalent
                && AfterNodesCount == ((DebugPoint)compareAgainst).AfterNodesCount
                && SourceModelIds.Equals(compareAgainst.SourceModelIds);
        }

        /// <summary>
        /// Gets the subset of this node's SourceModelIds which represent nodes that were represented
        /// _before_ the debug point was executed.
        /// </summary>
        public SourceModelIdCollection BeforeNodesSourceModelIds
        {
            // The first AfterNodesCount ids are the after nodes and the rest are before nodes. For
            // example, with 5 ids and AfterNodesCount 2, the before set is ids 3 to 5.
            get { return new SourceModelIdCollection(SourceModelIds.Skip(AfterNodesCount)); }
        }

        /// <summary>
        /// Gets the subset of this node's SourceModelIds which represent nodes that were represented
        /// _after_ the debug point was executed.
        /// </summary>
        public SourceModelIdCollection AfterNodesSourceModelIds
        {
            // This reads the same leading span that Skip excludes in BeforeNodesSourceModelIds, so
            // the two sets together always cover SourceModelIds exactly once.
            get { return new SourceModelIdCollection(SourceModelIds.Take(AfterNodesCount)); }
        }

        /// <summary>
        /// Gets a count of the nodes which were represented after this node executed.
        /// </summary>
        public int AfterNodesCount { get; private set; }

        /// <summary>
        /// Gets a count of the nodes which were represented before this node executed.
        /// </summary>
        public int BeforeNodesCount
        {
            // Class invariant: Either nodes are represented before or after the debug point, but not both.
            get { return SourceModelIds.Count - AfterNodesCount; }
        }

        /// <summary>
        /// Gets information about where this debug point represents the source model nodes'
        /// effects.  They could be executed before the debug point and/or they could be
        /// executed after the debug point. If this debug point is only representing terminals,
        /// however, it will be returned as None, since terminals do not run.
        /// </summary>
        public DebugPointLocation Location
        {
            get
            {
                DebugPointLocation result = DebugPointLocation.None;

                // Both flags can be set at once. A point holding only terminal ids can still
                // report None if neither count is positive.
                if (AfterNodesCount > 0)
                {
                    result |= DebugPointLocation.AfterNodes;
                }

                if (BeforeNodesCount > 0)
                {
                    result |= DebugPointLocation.BeforeNodes;
                }

                return result;
            }
        }

        /// <summary>
        /// The normal DebugPoint, which corresponds to a single source model node, has this property set to false;
        /// A DebugPoint for a diagram, however, will have this property set to true.
        /// </summary>
        public bool IsForDiagram { get; private set; }

        /// <summary>
        /// Adds a terminal to be watched by this DebugPoint
        /// </summary>
        /// <param name="terminal">the terminal to be watched by this DebugPoint</param>
        public void AddProbe(Terminal terminal)
        {
            Log.Assert(3975399384, terminal.Direction == Direction.Output, "Probes only work for output terminals.");
            
            // An unconnected output gets no probe terminal, so no input is created for it.
            if (terminal.IsConnected)
            {
                Terminal newTerminal = CreateTerminal(Direction.Input, terminal.DataType);

                // The ids are set before wiring so the new wire carries the probed terminal's ids.
                newTerminal.SetSourceModelIds(terminal);
                WiringHelpers.WireTogether(terminal, newTerminal, newTerminal.SourceModelIds);
            }
        }

        /// <summary>
        /// Tells the debug point that the node will *not* execute, but should still be represented by the debug point,
        /// and not used in functional equivalence checks.
        /// </summary>
        /// <param name="node">Node that will not be executed but is represented by debug point</param>
        public void RepresentNodeBeforeExecution(Node node)
        {
            // The count this merge returns is discarded, so these ids fall past AfterNodesCount
            // and are counted as before nodes.
            MergeSourceModelIdsAfter(node);
            // The order wire runs from this point to the node, so the node is sequenced after the
            // debug point.
            CreateOrderConnection(this, node);
        }

        /// <summary>
        /// Tells the debug point that the node *will* execute, and should still be represented by the debug point,
        /// and not used in functional equivalence checks.
        /// </summary>
        /// <param name="node">Node that will execute and is represented by debug point</param>
        public void RepresentNodeAfterExecution(Node node)
        {
            // Only the ids this merge reports are added to AfterNodesCount. This keeps the after
            // span at the front in step with SourceModelIds.
            AfterNodesCount += MergeSourceModelIdsBefore(node.SourceModelIds);

            // A diagram gets no order connection; it only sets IsForDiagram.
            if (node is Diagram)
            {
                IsForDiagram = true;
            }
            else
            {
                // The order wire runs from the node to this point, so the break happens after the
                // node has run.
                CreateOrderConnection(node, this);
            }
        }

        /// <summary>
        /// Tells the debug point that the node *will* execute, and should still be represented by the debug point,
        /// and not used in functional equivalence checks. Adds a probe for each output terminal of the node
        /// </summary>
        /// <param name="node">Node that will execute and is represented by debug point</param>
        public void RepresentNodeAfterExecutionWithProbes(Node node)
        {
            // Probes are added only after the node is registered as run-after.
            RepresentNodeAfterExecution(node);

            foreach (Terminal outputTerminal in node.OutputTerminals)
            {
                AddProbe(outputTerminal);
            }
        }

        /// <summary>
        /// Merges the second DebugPoint into this DebugPoint, then removes the second DebugPoint from the graph
        /// </summary>
        /// <param name="other">DebugPoint to be merged</param>
        public void MergeWith(DebugPoint other)
        {
            // The other point's before ids join the trailing before span of this point.
            MergeSourceModelIdsAfter(other.BeforeNodesSourceModelIds);
            // The other point's after ids are merged at the front, and only the returned count
            // grows AfterNodesCount. Without it the before/after split would shift.
            AfterNodesCount += MergeSourceModelIdsBefore(other.AfterNodesSourceModelIds);

            foreach (Terminal otherTerminal in other.Terminals)
            {
                Terminal newTerminal = CreateTerminal(otherTerminal.Direction, otherTerminal.DataType);
                newTerminal.SetSourceModelIds(otherTerminal);
                // Each new terminal is wired to whatever the other point's terminal was connected
                // to, so the probed values keep flowing in after the other point is removed.
                WiringHelpers.WireTogether(otherTerminal.ConnectedTerminal, newTerminal, newTerminal.SourceModelIds);
            }

            foreach (Node node in other.OrderUpstreamNodes)
            {
                CreateOrderConnection(node, this);
            }

            foreach (Node node in other.OrderDownstreamNodes)
            {
                CreateOrderConnection(this, node);
            }

            // This runs last, because the loops above still read the other point's terminals and
            // order connections.
            other.RemoveFromGraph();
        }

        /// <summary>
        /// Disconnects the terminal and removes it from this node
        /// </summary>
        /// <param name="terminalToRemove">Terminal to be removed</param>
        public void RemoveConnection(Terminal terminalToRemove)
        {
            // Matches by reference, so a terminal that does not belong to this node is ignored.
            int index = Terminals.FindIndex(t => (t == terminalToRemove));

            if (index >= 0)
            {
                // The terminal is disconnected before removal so no wire is left pointing at the
                // removed terminal.
                terminalToRemove.Disconnect();

                RemoveTerminalAtIndex(index);
            }
        }
    }
}
