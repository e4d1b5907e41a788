namespace NationalInstruments.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Represents a elment in hierarchy graph
    /// </summary>
    public interface IHierarchyGraphElement
    {
        /// <summary>
        /// Accepts the visitor for _hierarchyGraph elments
        /// </summary>
        /// <param name="visitor">Visitor of hierarchy graph elemments</param>
        void AcceptVisitor(IHierarchyGraphVisitor visitor);
    }
}
