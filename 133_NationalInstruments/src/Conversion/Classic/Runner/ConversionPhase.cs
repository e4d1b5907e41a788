namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Per-item phases in declaration order. The implicit numbers follow that order, so inserting a
    /// member renumbers every later one.
    /// </summary>
    public enum ConversionPhase
    {
        NotLoaded = 0,
        Loading,
        Loaded,
        DeterminingDependencies,
        DependenciesDetermined,
        AddingToProject,
        ConvertingSignature, 
        ConvertedSignature,
        Converting,
        Converted,
        WritingToDisk,
        WrittenToDisk,
        Complete,
        // Named by 258's type definition controller converter (the phase its dependency is used in); its place among the
        // phases is not in the tree: the next free value, after the others.
        TypeRefinement,
        // Named by StdRefnum's resource-name dependency (the front panel's control events, T2G); their places among the phases are not in the tree: the next free values (a dependency's phase only orders signature conversions, so no wait is made on them)
        ProcessFpCtrlEvents,
        ProcessT2G,
    }
}
