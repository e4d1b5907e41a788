using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Given a VI derive an execution order. Execution order is derived by simulating a runqueue and picking the next available node for execution based on an INodeSelector. Users can specify selectors that guarantee priority execution order, execution which should parallelize well, etc.
    /// </summary>
    public class ExecutionOrderSortingVisitor : NodeVisitor
    {
        #region SyntheticRunQueue Class

        /// <summary>
        /// A dummy run queue that keeps track of the nodes as would be executed by the reference runtime.
        /// </summary>
        private class SyntheticRunQueue
        {
            /// <summary>
            /// Creates a new SyntheticRunQueue with the given sortingVisitor.
            /// </summary>
            public SyntheticRunQueue(ExecutionOrderSortingVisitor sorter, int diagramNodeListSize)
            {
                // RunList holds nodes whose fire count has reached zero and that have not yet been
                // dequeued; ExecutedNodes records the order they were dequeued, which becomes the
                // diagram's node order.
                RunList = new System.Collections.Generic.List<Node>(diagramNodeListSize);
                ExecutedNodes = new System.Collections.Generic.List<Node>(diagramNodeListSize);

                m_sorter = sorter;
                // The sort is complete once this many nodes have been dequeued, so the count must
                // match the diagram's node list exactly.
                DiagramNodeListCount = diagramNodeListSize;
            }

            private int DiagramNodeListCount { get; set; }
            private System.Collections.Generic.List<Node> RunList { get; set; }
            private System.Collections.Generic.List<Node> ExecutedNodes { get; set; }

            private ExecutionOrderSortingVisitor m_sorter;
            /// <summary>
            /// The sorter associated with this runqueue.
            /// </summary>
            public ExecutionOrderSortingVisitor Sorter
            {
                get
                {
                    return m_sorter;
                }
            }

            /// <summary>
            /// Copies the ExecutedNodes into the passed in diagram.  Used after all nodes have been sorted to set the VI diagram's NodeList.
            /// </summary>
            /// <param name="diagram"></param>
            public void CopyIntoDiagramNodeList(Diagram diagram)
            {
                // Only called after IsFinished, so ExecutedNodes holds every node of the diagram
                // exactly once.
                diagram.ReorderNodes(this.ExecutedNodes);
            }
            /// <summary>
            /// Pulls the next available node off of the run queue.
            /// </summary>
            /// <returns>The next executable node; null if none available.</returns>
            public Node Dequeue()
            {
                if (!IsEmpty())
                {
                    // The selector returns an index into RunList; it must be in range, or the
                    // indexer throws.
                    var index = this.Sorter.RunQueueNodeSelector.Select(this.RunList);
                    Node nextExeNode = this.RunList[index];

                    // do a fast remove
                    Int32 lastIndex = this.RunList.Count - 1;
                    // Swapping the last element into the removed slot makes removal O(1) but
                    // reorders RunList, so selectors must not rely on RunList staying in insertion
                    // order.
                    this.RunList[index] = this.RunList[lastIndex];
                    this.RunList.RemoveAt(lastIndex);

                    // Dequeue order is the execution order that gets written back to the diagram.
                    this.ExecutedNodes.Add(nextExeNode);

                    return nextExeNode;
                }
                return null;
            }

            /// <summary>
            /// Enqueues a node into the run queue and marks it as visited. This is used to determine ordering.
            /// </summary>
            /// <param name="node">The node to run in the current run of the synthetic VI.</param>
            /// <remarks>This is used to determine the order of execution of a block diagram.</remarks>
            public void Enqueue(Node node)
            {
                // if the node is already visited then it is already in the queue. No need to re-enqueue
                if (!this.Sorter.GetVisited(node))
                {
                    this.RunList.Add(node);
                    // Marking on enqueue rather than on dequeue means a node can enter the queue
                    // at most once, even if a cycle-breaking step later enqueues it again.
                    this.Sorter.SetVisited(node);
                }
            }

            /// <summary>
            /// Whether or not we're finished sorting nodes.
            /// </summary>
            /// <returns></returns>
            public bool IsFinished()
            {
                // Uses >= rather than == so that an overshoot still ends the loop instead of
                // spinning.
                return this.ExecutedNodes.Count >= DiagramNodeListCount;
            }

            /// <summary>
            /// Whether or not the runqueue is empty.
            /// </summary>
            /// <returns></returns>
            public bool IsEmpty()
            {
                return this.RunList.Count == 0;
            }
        }

        #endregion

        #region INodeSelectorPolicy

        private INodeSelector _runQueueNodeSelector;
        /// <summary>
        /// Gets or sets the persistent run queue policy used when visiting a VI.
        /// </summary>
        /// <exception cref="ArgumentException"><paramref name="value"/> is null.</exception>
        public INodeSelector RunQueueNodeSelector
        {
            get
            {
                return _runQueueNodeSelector;
            }

            set
            {
                // Dequeue calls the selector without a null check, so null is rejected here.
                Verifier.VerifyArgumentIsNotNull(value, "value");
                _runQueueNodeSelector = value;
            }
        }

        /// <summary>
        /// Gets or sets the node selector used to break cycles.
        /// </summary>
        /// <value>The cycle breaking node selector.</value>
        public INodeSelector CycleBreakingNodeSelector { get; set; }

        #endregion

        /// <summary>
        /// Creates a new ExecutionOrderSortingVisitor.
        /// </summary>
        public ExecutionOrderSortingVisitor(VirtualInstrument vi)
        {
            this.VI = vi;
            // Both tokens are new per sorter, so visited flags and fire counts start at their
            // defaults for every node and do not clash with other sorters on the same VI.
            this.VisitedToken = vi.CreateAttributeToken<bool>();
            this.FireCountToken = vi.CreateAttributeToken<uint>();
            this.RunQueueNodeSelector = new DefaultNodeSelector();
            // SortVI and SortDiagram each reset this flag, so the constructor value only matters
            // for a direct AcceptVisitor call.
            this.TraverseIntoStructures = true;
            // Null selects the built-in rule in VisitDiagram, which prefers unvisited wires when
            // it has to break a cycle.
            this.CycleBreakingNodeSelector = null;
        }

        /// <summary>
        /// Gets the VI being sorted.
        /// </summary>
        /// <value>
        /// The VI associated with the sorter.
        /// </value>
        public VirtualInstrument VI { get; private set; }

        /// <summary>
        /// Sorts the VI.
        /// </summary>
        public void SortVI()
        {
            this.TraverseIntoStructures = true;
            // Structures sort their inner diagrams first, so nested node lists are ordered before
            // the outer diagram is.
            this.VisitStructure(this.VI);
        }

        /// <summary>
        /// Sorts the given <see cref="Diagram" />.
        /// </summary>
        /// <param name="diagram">The diagram to sort.</param>
        /// <remarks>Sorting a diagram related to a structure will emit invalid results (they won't have a fire count in their diagram.)</remarks>
        [SuppressMessage("Microsoft.Design", "CA1011", Justification = "I'll leave it as an exercise to the reader as to why SortDiagram takes a Diagram.")]
        public void SortDiagram(Diagram diagram)
        {
            // Nested structures are not descended into, so their inner diagrams keep whatever fire
            // counts they already had.
            this.TraverseIntoStructures = false;
            diagram.AcceptVisitor(this);
        }

        #region Attribute Management

        private bool TraverseIntoStructures { get; set; }

        private AttributeToken<uint> FireCountToken { get; set; }
        private AttributeToken<bool> VisitedToken { get; set; }

        private uint GetFireCount(Node node)
        {
            return node.GetAttribute(this.FireCountToken);
        }

        private bool GetVisited(Node node)
        {
            return node.GetAttribute(this.VisitedToken);
        }

        private void DecrementNodeFireCount(Node node, SyntheticRunQueue runQueue)
        {
            uint fireCount = this.GetFireCount(node);
            // A count already at zero is left alone, so an extra decrement from a cycle-broken
            // node cannot underflow the unsigned value or enqueue the node twice.
            if (fireCount != 0)
            {
                fireCount--;
                this.SetFireCount(node, fireCount);
                // A node becomes ready only on the decrement that takes it from one to zero.
                if (fireCount == 0)
                {
                    runQueue.Enqueue(node);
                }
            }
        }

        private void PropagateOutput(Terminal terminal, SyntheticRunQueue runQueue)
        {
            if (terminal.IsConnected)
            {
                Node connectedNode = terminal.ConnectedTerminal.ParentNode;
                // An edge into a border node counts against the structure that owns it, matching
                // VisitStructure, which counts connected inputs on the structure's own terminals.
                if (connectedNode is BorderNode)
                {
                    connectedNode = connectedNode.ParentNode;
                }

                DecrementNodeFireCount(connectedNode, runQueue);
            }
        }

        private void PropagateOutputs(Node node, SyntheticRunQueue runQueue)
        {
            //Decrement the fire count of each of the node it that we are connected to, the provides
            //us with a proper data flow.
            foreach (Terminal terminal in node.Terminals)
            {
                // Every non-input terminal is treated as an output here; PropagateOutput skips the
                // unconnected ones.
                if (!Terminal.IsInput(terminal))
                {
                    PropagateOutput(terminal, runQueue);
                }
            }

            //Ensure downstream ordering relationships are respected.
            foreach (Node downstream in node.OrderDownstreamNodes)
            {
                // Order edges count as one pending input each, just as VisitNode adds
                // OrderUpstreamNodes.Count.
                DecrementNodeFireCount(downstream, runQueue);
            }
        }

        private void PropagateOutputs(Diagram diagram, SyntheticRunQueue runQueue)
        {
            //Unlike nodes, here we need to iterate ourselves since we have no concept of output tunnels.
            foreach (Terminal terminal in diagram.Terminals)
            {
                // Output terminals of a diagram feed nodes inside it, so their data is treated as
                // available when the diagram starts.
                if (Terminal.IsOutput(terminal))
                {
                    PropagateOutput(terminal, runQueue);
                }
            }
        }

        private void SetFireCount(Node node, uint newFireCount)
        {
            node.SetAttribute(this.FireCountToken, newFireCount);
        }

        private void SetVisited(Node node)
        {
            node.SetAttribute(this.VisitedToken, true);
        }

        #endregion

        #region NodeVisitor derived methods

        /// <summary><para>This method is the workhorse of the ExecutionOrderSortingVisitor</para>.
        /// <para>Synopsis: Instead of running the nodes "live", we create a synthetic environment that keeps a runqueue of nodes
        /// that are available to run. Like a real run queue, we pull things off of this runqueue according to the run queue node selector.
        /// Whenever the runqueue runs dry before every node has executed, a cycle is broken by enqueuing an unvisited node.</para>
        /// <para>Upon completion of the synthetic run, we know the serial order of the diagram and we copy that info into the diagram's node list.
        /// The model topology is unchanged, but the node list has been sorted.</para>
        /// </summary>
        protected override void VisitDiagram(Diagram diagram)
        {
            //We accept a visitor on each node in the diagram
            foreach (Node node in diagram.Nodes)
            {
                // Visiting first assigns every node's initial fire count; for structures it may
                // also sort their inner diagrams before this diagram's queue is built.
                node.AcceptVisitor(this);
            }

            var runQueue = new SyntheticRunQueue(this, diagram.Nodes.Count);

            //Kick each node executing, nodes propagate execution indirectly through their downstream nodes.
            foreach (Node node in diagram.Nodes)
            {
                // Nodes with no connected inputs and no order predecessors can run right away.
                if (this.GetFireCount(node) == 0)
                {
                    runQueue.Enqueue(node);
                }
            }

            //Propagate our diagram's terminals.
            this.PropagateOutputs(diagram, runQueue);

            while (true)
            {
                //Pull nodes off of the "runqueue" and inspect their connections to determine their dependencies. We order the nodes as we do this,
                //to make scheduling easier later on.
                while (!runQueue.IsEmpty())
                {
                    Node currentNode = runQueue.Dequeue();
                    PropagateOutputs(currentNode, runQueue);
                }

                // The queue ran dry; unless every node has run, the rest are blocked in a cycle.
                if (runQueue.IsFinished())
                {
                    break;
                }

                if (CycleBreakingNodeSelector != null)
                {
                    // Any node not yet visited is blocked, and the chosen one is forced to run
                    // even though its fire count has not reached zero.
                    var nodesLeftToRun = new System.Collections.Generic.List<Node>(diagram.Nodes.Where(x => !GetVisited(x)));
                    runQueue.Enqueue(nodesLeftToRun[CycleBreakingNodeSelector.Select(nodesLeftToRun)]);
                }
                else
                {
                    // This is one centralized location where we break cyclical dependencies.  This is the most stable end-case, but may have unexpected results if you are not aware that this algorithm actively breaks cycles.
                    
                    Node firstVisitableNode = diagram.Nodes.
                                                FirstOrDefault(node => (node is Wire && !GetVisited(node)));
                    if (firstVisitableNode != null)
                    {
                        runQueue.Enqueue(firstVisitableNode);
                    }
                    else
                    {
                        // This cannot fail: IsFinished was false, so at least one node has not yet
                        // been enqueued.
                        var nodeLeftToRun = diagram.Nodes.First (x => !GetVisited (x));
                        runQueue.Enqueue(nodeLeftToRun);
                    }
                }
            }

            //We just use the node list to store all the executing nodes.
            runQueue.CopyIntoDiagramNodeList(diagram);
        }

        /// <summary>
        /// Visits the node.
        /// </summary>
        /// <param name="node">The node.</param>
        protected override void VisitNode(Node node)
        {
            // Fire count = connected input terminals + order predecessors; it counts how many
            // decrements PropagateOutputs must make before the node is ready.
            uint terminalCount = 0; // The terminal firecount = connected inputs
            foreach (Terminal terminal in node.Terminals)
            {
                if (terminal.IsConnected && Terminal.IsInput(terminal))
                {
                    terminalCount++;
                }
            }
            terminalCount += (uint)node.OrderUpstreamNodes.Count;
            this.SetFireCount(node, terminalCount);
        }

        /// <summary>
        /// Visits the structure.
        /// </summary>
        /// <param name="structure">The structure.</param>
        protected override void VisitStructure(Structure structure)
        {
            if (TraverseIntoStructures)
            {
                // Visit each diagram in the structure
                foreach (Diagram diagram in structure.Diagrams)
                {
                    diagram.AcceptVisitor(this);
                }
            }

            uint terminalCount = 0; // The terminal firecount = connected inputs
            foreach (Terminal terminal in structure.Terminals)
            {
                // Written as "not output" rather than "input", so any terminal that is neither
                // input nor output also counts when connected.
                if (terminal.IsConnected && !Terminal.IsOutput(terminal))
                {
                    terminalCount++;
                }
            }
            terminalCount += (uint)structure.OrderUpstreamNodes.Count;
            this.SetFireCount(structure, terminalCount);
        }

        /// <summary>
        /// Visits the virtual instrument.
        /// </summary>
        /// <param name="virtualInstrument">The virtual instrument.</param>
        protected override void VisitVirtualInstrument(VirtualInstrument virtualInstrument)
        {
            // This always sorts the sorter's own VI and sets TraverseIntoStructures, whatever VI
            // instance was passed in.
            this.SortVI();
        }

        /// <summary>
        /// Visits the wire.
        /// </summary>
        /// <param name="wire">The wire.</param>
        protected override void VisitWire(Wire wire)
        {
            uint terminalCount = 0;

            // Branches only have an input terminal if they have acyclic execution, otherwise they are a source node
            // and their terminalCount = 0.  It seems a bit odd to look at a single terminal, so I've included the
            // checking for more future proofing.
            if (wire.Terminals.Count > 0 && Terminal.IsInput(wire.Terminals[0]))
            {
                foreach (Terminal terminal in wire.Terminals)
                {
                    if (Terminal.IsInput(terminal))
                    {
                        terminalCount++;
                    }
                }
            }

            terminalCount += (uint)wire.OrderUpstreamNodes.Count;
            this.SetFireCount(wire, terminalCount);
        }

        #endregion
    }
}
