namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// The harness's added latency of a vertex (HarnessLatency).
    /// </summary>
    public interface IHarnessLatency : IProperty<IAnalysisVertex, int>
    {
    }
}
