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
    }
}
