namespace NationalInstruments.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Interface for hierarchy graph visitor
    /// </summary>
    public interface IHierarchyGraphVisitor
    {
        /// <summary>
        /// Visit the hierarchy graph
        /// </summary>
        /// <param name="graph">Hierarchy graph to be visit</param>
        void Visit(HierarchyGraph graph);

        /// <summary>
        /// Visit the hierarchy graph node
        /// </summary>
        /// <param name="node">Hierarchy graph node to be visit</param>
        void Visit(HierarchyGraphNode node);

        /// <summary>
        /// Visit the hierarchy graph edge
        /// </summary>
        /// <param name="edge">Hierarchy graph edge to be visit</param>
        void Visit(HierarchyGraphEdge edge);

        /// <summary>
        /// Do the layout mapping of hierarchy graph
        /// </summary>
        /// <param name="graph">Hierarchy graph to be visit</param>
        void DoMapping(HierarchyGraph graph);
    }
}
