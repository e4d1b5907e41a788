namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// The buffer depth of each channel, kept in the edge (BufferDepthInEdge) or beside it (BufferDepthInDictionary).
    /// </summary>
    public interface IBufferDepth
    {
        int this[IAnalysisEdge edge] { get; set; }
    }
}
