/*
 * Seventeen numbered accessor methods each hand the given part definition to
 * PanelRuntimeCompositionHostImports and return what it builds, so all of them yield the same
 * import list. That list is a single import for the ICompositionHost contract, whose required type
 * identity is the same string as its contract name. The import's metadata is assembled from
 * key/value pairs passed to StandardDictionaryGeneratorStub helpers. Its "Accessors" entry holds
 * two assembly-member descriptions from PanelRuntimeAccessor, which differ only in metadata token.
 * No state is shared between calls, and each call builds a new array.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    // Methods
    internal static IEnumerable<ImportDefinition> CompositionHostImports1(ComposablePartDefinition partDefinition)
    {
        // partDefinition is forwarded unchanged, and this method adds nothing of its own, so any
        // change to the shared builder changes the result of every numbered method.
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    /// <summary>
    /// Identical to CompositionHostImports1. The different names only let separate callers be bound
    /// to separate methods; the returned import is the same shape.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports2(ComposablePartDefinition partDefinition)
    {
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports3(ComposablePartDefinition partDefinition)
    {
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports4(ComposablePartDefinition partDefinition)
    {
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports5(ComposablePartDefinition partDefinition)
    {
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports6(ComposablePartDefinition partDefinition)
    {
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports7(ComposablePartDefinition partDefinition)
    {
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports8(ComposablePartDefinition partDefinition)
    {
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports9(ComposablePartDefinition partDefinition)
    {
        // Like the others, the result is a freshly built array, so a caller that alters it does
        // not affect what later calls return.
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports10(ComposablePartDefinition partDefinition)
    {
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports11(ComposablePartDefinition partDefinition)
    {
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports12(ComposablePartDefinition partDefinition)
    {
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports13(ComposablePartDefinition partDefinition)
    {
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports14(ComposablePartDefinition partDefinition)
    {
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports15(ComposablePartDefinition partDefinition)
    {
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports16(ComposablePartDefinition partDefinition)
    {
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports17(ComposablePartDefinition partDefinition)
    {
        // Last of the seventeen pass-through methods; a new numbered method would follow the same
        // one-line pattern.
        return PanelRuntimeCompositionHostImports(partDefinition);
    }

    // Builds the single composition host import, reachable through two accessors of the panel runtime assembly
    private static IEnumerable<ImportDefinition> PanelRuntimeCompositionHostImports(ComposablePartDefinition partDefinition)
    {
        // The array always has exactly one element. The accessor keys "0" and "1" are string
        // indexes that give the order of the two accessor descriptions.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", PanelRuntimeAccessor(100663930),
                    "1", PanelRuntimeAccessor(100663931))))
        };
    }

    /// <summary>
    /// metadataToken is the only input. The assembly description it is paired with is built from
    /// the same fixed location, timestamp and full-name values on every call.
    /// </summary>
    private static object PanelRuntimeAccessor(int metadataToken)
    {
        // The (object) casts box the int token and the long timestamp, so they are passed as
        // objects alongside the string values in the key/value argument list.
        return StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)metadataToken,
            "Assembly", StandardDictionaryGeneratorStub.d(
                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                "TimeStamp", (object)636883056247577851L,
                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"));
    }
}
