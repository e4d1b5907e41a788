public static partial class CachingStub0
{
    /// <summary>
    /// Builds a new two-entry metadata dictionary on each call, describing the assembly this
    /// catalog was cached from and the catalog type to load it as.
    /// </summary>
    public static System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata()
    {
        // The "Assembly" value is itself a three-entry dictionary holding the file Location, a
        // TimeStamp boxed as a long, and the assembly's FullName. The catalog-type entry holds the
        // CachedAssemblyCatalog Type object, not its name.
        return StandardDictionaryGeneratorStub.Pair(
            "Assembly",
            StandardDictionaryGeneratorStub.Triple("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.VersionManagement.Comparison.CompareEngine.DLL", "TimeStamp", 636883049946926233L, "FullName", "NationalInstruments.VersionManagement.Comparison.CompareEngine, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"),
            "System.ComponentModel.Composition.Caching.CatalogType",
            typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
    }
}
