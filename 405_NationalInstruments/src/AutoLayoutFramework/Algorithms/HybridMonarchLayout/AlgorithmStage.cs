/*
 * Names the stages of the hybrid layout: scaling and clustering in stage one, then alternative
 * layout variants in stages two and three.
 */
namespace NationalInstruments.AutoLayoutFramework.Algorithms.HybridMonarchLayout
{
    public enum AlgorithmStage
    {
        Stage1Scaling,
        Stage1Clustering,
        Stage2LayoutAuto,
        Stage2LayoutCallisto,
        Stage2LayoutMinimalNudge,
        Stage3LayoutAuto,
        Stage3LayoutCallisto,
        Stage3LayoutMinimalNudge,
        Stage3LayoutKieler,
    }
}
