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
        // Named by the native target's Python call node: decomposed when the action starts.
        WhenActionStarted = 3,
        // Named by the data communications nodes (258) as their DecomposeWhen.
        DontFlatten = 4,
        Preserve = 5,
        DuringTypePropagation = 6,
        Always = 7,
        DuringSemanticAnalysis = 8,
        DuringInlining = 9,
        IfTargetHasNativeMocPath = 10,
        DecomposeExhaustively = 11,
        RtOnly = 12,
        AtLeafForReal = 13,
        // Named by the web target's static control reference node (235): no synchronous decomposition stage reaches it, so the
        // node stays whole for the web code generator, which emits it itself.
        DecomposeAsynchronously = 14,
        // Named by 316's split of static and instance .NET property nodes and its .NET property node decomposition: decomposed
        // after semantic analysis has set the terminal types (the stage the property node decomposition step runs in).
        Decompose = AfterSemanticAnalysis,
        Late = AfterSemanticAnalysis,
    }
}
