namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// The harness's extra initiation interval of a vertex (HarnessIIExtra).
    /// </summary>
    public interface IHarnessIIExtra : IProperty<IAnalysisVertex, int>
    {
        int MoreAccurate(IAnalysisVertex vertex, int firingCount, int firingsSoFar);

        int TotalForFullIteration(IAnalysisVertex vertex, int firingCount);
    }
}
