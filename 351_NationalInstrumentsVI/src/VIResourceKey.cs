namespace NationalInstruments.VI
{
    // Written new (no part declares it): the type that names this assembly (NationalInstruments.VI) to ResourceUri,
    // NineGridParsing and RenderDataCollection when its images are loaded (351's view models, 133's conversion wizard)
    // and to the user-visible remote panels feature toggle.

    /// <summary>Names the VI assembly for loading its resources.</summary>
    public static class VIResourceKey
    {
    }
}
