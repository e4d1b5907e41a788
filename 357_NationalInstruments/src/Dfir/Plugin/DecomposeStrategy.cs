namespace NationalInstruments.Dfir.Plugin
{
    /// <summary>
    /// Answer of both DecomposeWhen methods; decides at which compile step decomposition happens.
    /// </summary>
    public enum DecomposeStrategy
    {
        BeforeSemanticAnalysis = 0,
        AfterSemanticAnalysis = 1,
        Never = 2,

        // Named by the common model's member property decomposition: after the first stage (semantic analysis) of an
        // advanced compile.
        AdvancedCompileOnlyAfterStageOne = AfterSemanticAnalysis,

        // Named by the VI's waveform nodes: decomposed early, before semantic analysis.
        Early = BeforeSemanticAnalysis,
    }
}
