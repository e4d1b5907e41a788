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
    }
}
