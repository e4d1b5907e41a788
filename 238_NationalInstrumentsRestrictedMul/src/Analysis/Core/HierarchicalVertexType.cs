namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// What a hierarchical vertex's subgraph was made for.
    /// </summary>
    public enum HierarchicalVertexType
    {
        Invalid,
        Simple,
        UnwiredActor,
        StaticSchedule,
        HLSHomogeneous,
        DSPDHomogeneous,
        BuddyHomogeneous
    }
}
