using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This class allows a node creation wizard (NCW) to step a diagram through node execution. The DfirWalker
    /// is used to discover the order of node execution.
    /// </summary>
    /// <remarks> 
    /// 
    /// Status: Experimental / Under Development
    /// 
    /// </remarks>
    public class DiagramSyntheticExecutor : SyntheticExecutor
    {
        /// <summary>
        /// Constructor.  Takes a diagram and node selector.
        /// </summary>
        public DiagramSyntheticExecutor(Diagram diagram, INodeSelector nodeSelector) : base(diagram.DfirRoot, nodeSelector)
        {
            // Must be set before the queue is built, because the queue size comes from this
            // diagram.
            DiagramInExecution = diagram;
            // Capacity equals the node count, which is also the count IsFinished compares against.
            RunQueue = new SyntheticRunQueue(this, DiagramInExecution.Nodes.Count);
        }

        /// <summary>
        /// Gets or sets the diagram being executed
        /// </summary>
        public Diagram DiagramInExecution { get; set; }

        private SyntheticRunQueue RunQueue { get; set; }

        /// <summary>
        /// Fires the diagram in this class
        /// </summary>
        public void SyntheticallyFireDiagram()
        {
            // Fire counts must be computed and ready nodes queued before border outputs propagate,
            // or decrements would hit uncounted nodes.
            EnqueueAllInitialNodes(DiagramInExecution, RunQueue);
            SyntheticallyFireAllInputBorderNodes(DiagramInExecution, RunQueue);
        }

        /// <summary>
        /// Enqueued initial nodes in the diagram
        /// </summary>
        public void EnqueueAllInitialNodes()
        {
            EnqueueAllInitialNodes(DiagramInExecution, RunQueue);
        }

        /// <summary>
        /// Synthetically fires an initial node in the diagram; does not
        /// propagate outputs past this node.  User code handles propagation.
        /// </summary>
        public void SyntheticallyFireInitialNode(Node node)
        {
            // The diagram itself goes through SyntheticallyFireDiagram; enqueueing it here would
            // bypass fire-count setup.
            Log.Assert(2721333562, !node.Equals(DiagramInExecution),
                "Not the right method for firing a diagram");
            // Enqueue ignores a node already marked visited, so calling this twice has no effect.
            RunQueue.Enqueue(node);
        }

        /// <summary>
        /// Fires the next node on the run queue.  Returns null
        /// when the diagram has finished execution.
        /// </summary>
        public Node SyntheticallyFireNextNode()
        {
            return SyntheticallyFireNextNode(DiagramInExecution, RunQueue);
        }
    }
}
