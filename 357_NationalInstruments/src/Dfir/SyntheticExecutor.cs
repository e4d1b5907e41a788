using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{

    /// <summary>
    /// This class allows a node creation wizard (NCW) to step a diagram through node execution. The DfirWalker
    /// is used to discover the order of node execution.
    /// When a NCW encounters the end of a diagram containing another structure node, it can fire
    /// that structure.  The NCW can also manually fire nodes.
    /// </summary>
    /// <remarks> 
    /// 
    /// Status: Experimental / Under Development
    /// 
    /// </remarks>
    public class SyntheticExecutor : NodeVisitor
    {
        /// <summary>
        /// Kept in a field so the setter can reject null.
        /// </summary>
        private INodeSelector _runQueueNodeSelector;

        /// <summary>
        /// Constructor
        /// </summary>
        protected SyntheticExecutor(DfirRoot dfirRoot, INodeSelector nodeSelector)
        {
            DfirRoot = dfirRoot;
            RunQueueNodeSelector = nodeSelector;
            // Sparse tokens on the root hold per-node visited and fire-count state; they are never
            // reset here, so reusing an executor carries old marks forward.
            VisitedToken = dfirRoot.CreateSparseAttributeToken<bool>();
            FireCountToken = dfirRoot.CreateSparseAttributeToken<uint>();

            // No cycle breaking selector by default; it is configured
            // at runtime when the executed diagram has cycles.
            CycleBreakingNodeSelector = null;
        }

        /// <summary>
        /// INodeSelector used for explicitly breaking cycles that 
        /// prevent the walk from completing.  Used to ascertain a 
        /// deterministic execution order on a diagram with cycles.
        /// CycleBreakingNodeSelector == null means that the diagram has no cycles.
        /// </summary>
        public INodeSelector CycleBreakingNodeSelector { get; set; }

        /// <summary>
        /// The VI that contains the node within itself or one of its child
        /// structure nodes.
        /// </summary>
        public DfirRoot DfirRoot { get; private set; }


        /// <summary>
        /// RunQueueNodeSelector describes how the run queue chooses the next
        /// node to execute from potentially multiple nodes on the run queue.
        /// </summary>
        public INodeSelector RunQueueNodeSelector
        {
            get
            {
                return _runQueueNodeSelector;
            }

            set
            {
                // Dequeue calls Select unconditionally, so a null selector would fail there.
                Verifier.VerifyArgumentIsNotNull(value, "value");
                _runQueueNodeSelector = value;
            }
        }

        /// <summary>Fire count of a node.</summary>
        private SparseAttributeToken<uint> FireCountToken { get; set; }

        /// <summary>Visited Indicator of a node.</summary>
        private SparseAttributeToken<bool> VisitedToken { get; set; }

        private uint GetFireCount(Node node)
        {
            return node.GetAttribute(FireCountToken);
        }

        private bool GetVisited(Node node)
        {
            return node.GetAttribute(VisitedToken);
        }

        private void DecrementNodeFireCount(Node node, SyntheticRunQueue runQueue)
        {
            var nodeFireCount = GetFireCount(node);
            // A count already at zero is left alone, so an extra arrival never wraps the uint or
            // enqueues twice.
            if (nodeFireCount != 0)
            {
                nodeFireCount--;
                SetFireCount(node, nodeFireCount);
                if (nodeFireCount == 0)
                {
                    // A node enqueues only when its last pending input arrives.
                    runQueue.Enqueue(node);
                }
            }
        }

        private void PropagateOutput(Terminal terminal, SyntheticRunQueue runQueue)
        {
            if (terminal.IsConnected)
            {
                // Wires into a border node count toward its parent structure, which received its
                // fire count in VisitStructure.
                var connectedNode = terminal.ConnectedTerminal.ParentNode;
                var targetBorderNode = connectedNode as BorderNode;
                if (targetBorderNode != null)
                {
                    // If we reached a border node, we want to move to that border node's
                    // parent structure.
                    connectedNode = targetBorderNode.ParentNode;
                }

                DecrementNodeFireCount(connectedNode, runQueue);
            }
        }

        private void PropagateOutputs(Node node, SyntheticRunQueue runQueue)
        {
            foreach (var output in node.Terminals)
            {
                // Only outputs propagate; inputs were already counted when the fire count was
                // built.
                if (output.IsInput)
                {
                    continue;
                }
                PropagateOutput(output, runQueue);
            }

            // Order-only links count the same as wired inputs and are decremented the same way.
            foreach (var downstreamNode in node.OrderDownstreamNodes)
            {
                DecrementNodeFireCount(downstreamNode, runQueue);
            }
        }

        private void PropagateInputBorderNodeOutputs(Diagram diagram, SyntheticRunQueue runQueue)
        {
            // The diagram's output terminals are the inner sides of input border nodes; firing
            // them releases nodes fed from outside.
            foreach (var borderNodeTerminal in diagram.OutputTerminals)
            {
                PropagateOutput(borderNodeTerminal, runQueue);
            }
        }

        /// <summary>
        /// Sets the number of upstream nodes that need to fire before this node becomes runnable.
        /// </summary>
        protected void SetFireCount(Node node, uint newFireCount)
        {
            node.SetAttribute(FireCountToken, newFireCount);
        }

        private void SetVisited(Node node)
        {
            node.SetAttribute(VisitedToken, true);
        }

        /// <summary>
        /// Adds all the initial nodes in this diagram to the run queue.
        /// </summary>
        protected void EnqueueAllInitialNodes(Diagram diagram, SyntheticRunQueue runQueue)
        {
            // Compute the fire count of every node before enqueuing the ones that are ready.
            foreach (var node in diagram.Nodes)
            {
                // The visitor sets each node's fire count: VisitNode for plain nodes,
                // VisitStructure for structures.
                node.AcceptVisitor(this);
            }

            foreach (var initialNode in diagram.Nodes)
            {
                // Nodes with no connected inputs and no order links start the walk.
                if (GetFireCount(initialNode) == 0)
                    runQueue.Enqueue(initialNode);
            }
        }

        /// <summary>
        /// Fires all the border nodes on the right side of the diagram by propagating the outputs of the nodes.
        /// </summary>
        protected void SyntheticallyFireAllInputBorderNodes(Diagram diagram, SyntheticRunQueue runQueue)
        {
            PropagateInputBorderNodeOutputs(diagram, runQueue);
        }

        /// <summary>
        /// Fires the next node on the run queue. If there is no run queue and there are nodes left,
        /// it'll run the next selected node that hasn't be visited. If the diagram has finished execution, this will return null.
        /// </summary>
        protected Node SyntheticallyFireNextNode(Diagram diagram, SyntheticRunQueue runQueue)
        {
            if (!runQueue.IsEmpty())
            {
                var nextNode = runQueue.Dequeue();
                // Dequeue can return null when the selector gives a bad index; such a null is
                // still returned to the caller, who treats it as the end.
                if (nextNode != null)
                {
                    PropagateOutputs(nextNode, runQueue);
                }
                return nextNode;
            }

            // The queue is empty and every node has run, so the walk is complete.
            if (runQueue.IsFinished())
            {
                return null;
            }

            // The run queue is empty but nodes remain unfired, so the diagram has a cycle
            // that must be broken by enqueuing one unvisited node.
            if (CycleBreakingNodeSelector != null)
            {
                // Let the cycle breaking selector choose among the unvisited nodes.
                var possibleNextNodes = new List<Node>(diagram.Nodes.Where(node => !GetVisited(node)));
                // The selector picks an index into this filtered list, not into diagram.Nodes.
                runQueue.Enqueue(possibleNextNodes[CycleBreakingNodeSelector.Select(possibleNextNodes)]);
            }
            else
            {
                // Prefer an unvisited wire.
                var nextNode = diagram.Nodes.FirstOrDefault(node => (node is Wire) && !GetVisited(node));
                // Wires are tried first when breaking a cycle, before any other node.
                if (nextNode != null)
                {
                    runQueue.Enqueue(nextNode);
                }
                else
                {
                    // Otherwise, enqueue the first unvisited node in the diagram.
                    var selectedNode = diagram.Nodes.First(node => !GetVisited(node));
                    // First throws when there is no unvisited node, which cannot happen once
                    // IsFinished returned false with each node enqueued once.
                    runQueue.Enqueue(selectedNode);
                }
            }

            // The node just queued is dequeued through the run selector, which may choose a
            // different ready node.
            var firingNode = runQueue.Dequeue();
            PropagateOutputs(firingNode, runQueue);
            return firingNode;
        }

        #region NodeVisitor Implementation
        /// <inheritdoc />
        protected override void VisitNode(Node node)
        {
            // A node becomes ready after this many upstream fires; for example one wired input and
            // two order links give 3.
            uint fireCount = 0;
            foreach (Terminal input in node.InputTerminals)
            {
                if (input.IsConnected)
                {
                    fireCount++;
                }
            }
            fireCount += (uint)node.OrderUpstreamNodes.Count;

            SetFireCount(node, fireCount);
        }
        #endregion

        /// <summary>
        /// This class is used by the synthetic executor to keep track of which nodes can
        /// be fired next.
        /// </summary>
        protected sealed class SyntheticRunQueue
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public SyntheticRunQueue(SyntheticExecutor executor, int diagramNodeListSize)
            {
                // Both lists are presized to the node count, since each node is run at most once.
                RunList = new List<Node>(diagramNodeListSize);
                ExecutedNodes = new List<Node>(diagramNodeListSize);

                Executor = executor;
                DiagramNodeListCount = diagramNodeListSize;
            }

            /// <summary>
            /// Describes the order that nodes were executed, so that the
            /// diagram node list can be reordered afterward.
            /// </summary>
            internal List<Node> ExecutedNodes { get; set; }

            /// <summary>
            /// Describes a list of all nodes that are ready to be run.
            /// </summary>
            private List<Node> RunList { get; set; }

            /// <summary>
            /// Describes a count of the number of nodes in the Diagram that
            /// created this run queue.  Used to verify, at the end of execution,
            /// that the ExecutedNodes list contains all nodes in the diagram.
            /// </summary>
            private int DiagramNodeListCount { get; set; }

            private SyntheticExecutor Executor { get; set; }

            /// <summary>
            /// Changes the node list in the Diagram so it contains the
            /// same nodes it did before reordering, but in a different
            /// order according to the way they executed.
            /// </summary>
            public void CopyIntoDiagramNodeList(Diagram diagram)
            {
                diagram.ReorderNodes(ExecutedNodes);
            }

            /// <summary>
            /// Dequeues a node from this list (and returns it) based on the current RunQueueNodeSelector.
            /// </summary>
            public Node Dequeue()
            {
                if (IsEmpty())
                {
                    return null;
                }

                // The selector returns an index into the current ready list; the default picks the
                // last entry.
                var nextIndex = Executor.RunQueueNodeSelector.Select(RunList);
                Node node = null;
                try
                {
                    // An out-of-range index is treated as "nothing to run" rather than thrown.
                    node = RunList[nextIndex];
                }
                catch (ArgumentOutOfRangeException)
                {
                    return null;
                }
                
                // Swap with the last entry and remove it, which is O(1) but changes the order of
                // the rest; selectors must not rely on list order staying fixed.
                var lastIndex = RunList.Count - 1;
                RunList[nextIndex] = RunList[lastIndex];
                RunList.RemoveAt(lastIndex);
                // Recorded in firing order; CopyIntoDiagramNodeList reorders the diagram by this
                // list.
                ExecutedNodes.Add(node);
                return node;
            }

            /// <summary>
            /// Will not enqueue a node twice, which could happen with some wiring
            /// configurations such as an info wire connected to an empty tunnel.
            /// </summary>
            public void Enqueue(Node node)
            {
                // Nodes are marked visited when enqueued, not when run, so a node can't enter the
                // queue twice.
                if (!Executor.GetVisited(node))
                {
                    RunList.Add(node);
                    Executor.SetVisited(node);
                }
            }

            /// <summary>
            /// returns true when all nodes in the diagram have executed.
            /// </summary>
            public bool IsFinished()
            {
                // Uses >= so finishing still counts if more nodes ran than the starting count.
                return ExecutedNodes.Count >= DiagramNodeListCount;
            }
            
            /// <summary>
            /// Returns true when there are no more nodes to execute.
            /// </summary>
            public bool IsEmpty()
            {
                return (RunList.Count == 0);
            }
        }
    }
}
