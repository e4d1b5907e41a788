namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// A vertex that stands for a subgraph (HierarchicalVertex).
    /// </summary>
    public interface IHierarchicalVertex : IAnalysisVertex
    {
        HierarchicalVertexType Type { get; }

        bool IsUserDefined { get; }
    }
}
