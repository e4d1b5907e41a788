namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This class performs a forward fire walk similar to the SyntheticExecutor,
    /// but it calls ReorderNodes at the end of each diagram walk to establish
    /// a deterministic order of execution for the diagram. It can be used 
    /// to reset the execution order of a diagram.
    /// </summary>
    /// <remarks> 
    /// 
    /// Status: Experimental / Under Development
    ///
    /// </remarks>
    public class ExecutionOrderSortingVisitor : SyntheticExecutor
    {
        /// <summary>
        /// Read by VisitStructure on each structure; SortDiagram changes it only for the length of
        /// one call.
        /// </summary>
        private bool TraverseIntoStructures { get; set; }

        /// <summary>
        /// This class performs a forward fire walk similar to the SyntheticExecutor,
        /// but it calls ReorderNodes at the end of each diagram walk to establish
        /// a deterministic order of execution for the diagram.
        /// </summary>
        public ExecutionOrderSortingVisitor(DfirRoot dfirRoot) : base(dfirRoot, new DefaultNodeSelector())
        {
            TraverseIntoStructures = true;
        }

        /// <summary>
        /// Called to perform an execution order sorting visit of an entire VI.
        /// </summary>
        public void SortDfirRootDiagrams()
        {
            TraverseIntoStructures = true;
            // A DfirRoot is visited as a structure, so all its diagrams are sorted recursively.
            VisitStructure(DfirRoot);
        }

        /// <summary>
        /// This method creates and instance of the visitor and calls into SortRootDiagrams for you
        /// </summary>
        public static void SortDiagrams(DfirRoot dfirRoot)
        {
            ExecutionOrderSortingVisitor visitor = new ExecutionOrderSortingVisitor(dfirRoot);
            visitor.SortDfirRootDiagrams();
        }

        /// <summary>
        /// Sorts the specified diagram.
        /// </summary>
        /// <param name="diagram"></param>
        public void SortDiagram(Diagram diagram)
        {
            // Without traversal, nested structures keep their current inner order and only get a
            // fire count.
            SortDiagram(diagram, false);
        }

        /// <summary>
        /// Sorts the specified diagram, optionally executing
        /// traversal into structure nodes.
        /// <param name="diagram"></param>
        /// <param name="traverseIntoStructures"></param>
        /// </summary>        
        public void SortDiagram(Diagram diagram, bool traverseIntoStructures)
        {
            // Saved and restored in finally so a nested or failing call leaves the flag as it was.
            bool savedTraverseIntoStructures = TraverseIntoStructures;
            TraverseIntoStructures = traverseIntoStructures;

            try
            {
                diagram.AcceptVisitor(this);
            }
            finally
            {
                TraverseIntoStructures = savedTraverseIntoStructures;
            }
        }

        /// <inheritdoc />
        protected override void VisitDiagram(Diagram diagram)
        {
            // Each diagram gets its own queue, so visited marks and executed order don't mix
            // between nested diagrams.
            SyntheticRunQueue runQueue = new SyntheticRunQueue(this, diagram.Nodes.Count);
            EnqueueAllInitialNodes(diagram, runQueue);
            SyntheticallyFireAllInputBorderNodes(diagram, runQueue);

            // Drains the queue to the end; cycles get broken inside SyntheticallyFireNextNode, so
            // the loop ends once every node has fired.
            Node node = SyntheticallyFireNextNode(diagram, runQueue);
            while (node != null)
            {
                node = SyntheticallyFireNextNode(diagram, runQueue);
            }

            // Rewrites the diagram's node list in the order the nodes fired.
            runQueue.CopyIntoDiagramNodeList(diagram);
        }

        /// <inheritdoc />
        protected override void VisitStructure(Structure structure)
        {
            // Inner diagrams are sorted before the structure's own fire count is set, so each
            // inner walk finishes first.
            if (TraverseIntoStructures)
            {
                foreach (Diagram diagram in structure.Diagrams)
                {
                    diagram.AcceptVisitor(this);
                }
            }

            // Counts connected non-output terminals plus order links; for example two wired inputs
            // and one upstream order node give 3.
            uint fireCount = 0;
            foreach (Terminal terminal in structure.Terminals)
            {
                if (terminal.IsConnected && !terminal.IsOutput)
                {
                    fireCount++;
                }
            }
            fireCount += (uint)structure.OrderUpstreamNodes.Count;
            SetFireCount(structure, fireCount);
        }
    
        /// <inheritdoc />
        protected override void VisitDfirRoot(DfirRoot dfirRoot)
        {
            // Redirects to the full sort, which forces traversal back on.
            SortDfirRootDiagrams();
        }
    }
}
