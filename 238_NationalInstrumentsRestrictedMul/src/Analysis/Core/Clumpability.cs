namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Whether and how a vertex may be clumped with its neighbours.
    /// </summary>
    public enum Clumpability
    {
        NotSet,
        DoNotClump,
        Clump,
        DelayNode,
        HLSClump,
        HLSHomogeneous,
        DSPDHomogeneous
    }
}
