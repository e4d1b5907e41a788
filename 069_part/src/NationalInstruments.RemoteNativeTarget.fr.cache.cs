/*
 * Builds import definitions for the composition system in System.ComponentModel.Composition, each
 * returned as a one-element array that describes a single import of the composition host contract.
 * Every internal entry point forwards to one private builder. That builder assembles nested
 * metadata: a contract name, a required type identity, and two accessor entries keyed "0" and "1".
 * Each accessor pairs a metadata token with the same assembly location, timestamp and full name.
 * Only ck supplies its own token pair. Every other entry point goes through the parameterless
 * overload, so their results differ only in the part passed in.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static class ImportsDefinitions0
{
    /// <summary>
    /// Serves as both the contract name and the required type identity in every import built here.
    /// </summary>
    private const string CompositionHostContract = "NationalInstruments.Composition.ICompositionHost";

    private const string PlatformFrameworkLocation = "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL";

    /// <summary>
    /// Goes into each accessor's assembly entry next to the location and full name. The builder
    /// casts it to object so it can sit among the string values passed to the dictionary helpers.
    /// </summary>
    private const long PlatformFrameworkTimeStamp = 636883046783965091L;

    /// <summary>
    /// Both accessor entries reuse this with the same location and timestamp, so the three
    /// constants together describe one assembly for both tokens.
    /// </summary>
    private const string PlatformFrameworkFullName = "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";

    /// <summary>
    /// Returns exactly one import per call, in a new array each time. The first token becomes
    /// accessor "0"'s MetadataToken and the second becomes accessor "1"'s, so swapping the
    /// arguments swaps which entry carries which token. The int tokens are boxed with (object)
    /// casts because they are passed alongside string keys and values.
    /// </summary>
    private static IEnumerable<ImportDefinition> CreateCompositionHostImports(ComposablePartDefinition part, int firstToken, int secondToken)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName", CompositionHostContract,
                "RequiredTypeIdentity", CompositionHostContract,
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", (object)firstToken,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", PlatformFrameworkLocation,
                            "TimeStamp", (object)PlatformFrameworkTimeStamp,
                            "FullName", PlatformFrameworkFullName)),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", (object)secondToken,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", PlatformFrameworkLocation,
                            "TimeStamp", (object)PlatformFrameworkTimeStamp,
                            "FullName", PlatformFrameworkFullName)))))
        };
    }

    /// <summary>
    /// Supplies the default consecutive token pair 100699047 and 100699048, used by every entry
    /// point except ck. Editing these values changes the imports produced by all of those methods
    /// at once.
    /// </summary>
    private static IEnumerable<ImportDefinition> CreateCompositionHostImports(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part, 100699047, 100699048);
    }

    /// <summary>
    /// Passes its own consecutive pair, 100695529 and 100695530, so its import matches the others
    /// except for the two accessor tokens.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ck(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as, 100695529, 100695530);
    }

    /// <summary>
    /// This and each following entry point through dm only forward to the default-token overload.
    /// For the same part they yield identical contract, identity and accessor metadata.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cl(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> cm(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> cn(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> co(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> cp(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> cq(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> cr(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> cs(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> ct(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> cu(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> cv(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> cw(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> cx(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> cy(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> cz(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> da(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> db(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> dc(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> dd(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> de(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> df(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> dg(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> dh(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> di(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> dj(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> dk(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> dl(ComposablePartDefinition @as)
    {
        return CreateCompositionHostImports(@as);
    }

    internal static IEnumerable<ImportDefinition> dm(ComposablePartDefinition @as)
    {
        // Like every other entry point here, builds the metadata anew on each call instead of
        // returning a shared instance.
        return CreateCompositionHostImports(@as);
    }
}
