namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// The latency of a channel's FIFO (FIFOLatencyMinusOne).
    /// </summary>
    public interface IFIFOLatency : IProperty<IAnalysisEdge, int>
    {
    }
}
