using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// An analysis tuple whose graph and validity result can be changed (AnalysisTuple).
    /// </summary>
    public interface IAnalysisTupleMutable<TActor, TChannel> : IAnalysisTuple<TActor, TChannel>
    {
        new IAnalysisGraphMutable AnalysisGraph { get; }

        void UpdateValidityResult(IModelValidityResult<IAnalysisVertex, IAnalysisEdge> validityResult);
    }
}
