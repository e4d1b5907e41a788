namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    /// <summary>
    /// Interface to the semantic analyzer of a C node's code: the C analysis of the whole generated source
    /// (<see cref="ICSemanticAnalyzer"/>) together with what the node's user code sees of it
    /// (<see cref="ICNodeSemanticInfo"/>: its terminal parameters, its visible range, its declarations and macros).
    /// </summary>
    internal interface ICNodeSemanticAnalyzer : ICSemanticAnalyzer, ICNodeSemanticInfo
    {
    }
}
