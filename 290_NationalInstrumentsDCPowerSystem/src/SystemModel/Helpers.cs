namespace NationalInstruments.DCPower.SystemDesign.SystemModel
{
    /// <summary>
    /// Written new: the justification the plug-in's kinds give their code-analysis suppressions (no part declares it;
    /// 364's Core.Helpers is internal to its assembly).
    /// </summary>
    internal static class Helpers
    {
        internal const string StableByDesign = "The kind's shape is stable API by design.";
    }
}
