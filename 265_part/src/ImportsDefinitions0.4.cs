/*
 * Describes one import, for the composition-host contract, for composable parts in the
 * System.ComponentModel.Composition model, and hands it out through seventeen numbered entry
 * points. Every entry point passes its part definition unchanged to CreateCompositionHostImports,
 * so all seventeen yield equal content. That method builds a nested key/value description and
 * passes it, with the part definition, to CachingStub0.CreateImportDefinition. The description's
 * assembly fields come from the shared constants declared at the top of the class.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Used both as the contract name and as the required type identity, so the import asks for the
    /// contract and the type identity under the same string.
    /// </summary>
    private const string CompositionHostContract = "NationalInstruments.Composition.ICompositionHost";
    /// <summary>
    /// Together with the next two constants, this makes up the assembly description that both
    /// accessor entries repeat, so editing a constant changes both entries at once.
    /// </summary>
    private const string PanelRuntimeLocation = "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL";
    private const long PanelRuntimeTimeStamp = 636728970489981506L;
    private const string PanelRuntimeFullName = "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";

    /// <summary>
    /// The seventeen numbered methods have identical bodies; each call builds a new array, so no
    /// two callers share one array instance.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports1(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports2(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports3(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports4(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports5(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports6(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports7(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports8(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports9(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports10(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports11(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports12(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports13(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports14(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports15(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports16(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports17(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    /// <summary>
    /// Builds an array with exactly one import definition for the given part. Its description nests
    /// three levels deep: contract name and type identity at the top, then an "Accessors" map, then
    /// one map per accessor entry.
    /// </summary>
    private static ImportDefinition[] CreateCompositionHostImports(ComposablePartDefinition partDefinition)
    {
        // A new array and description are built on every call, and this method keeps nothing
        // between calls. Whatever sharing CreateImportDefinition may do is up to that method.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName", CompositionHostContract,
                "RequiredTypeIdentity", CompositionHostContract,
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663687,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", PanelRuntimeLocation,
                            "TimeStamp", PanelRuntimeTimeStamp,
                            "FullName", PanelRuntimeFullName)),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663688,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", PanelRuntimeLocation,
                            "TimeStamp", PanelRuntimeTimeStamp,
                            "FullName", PanelRuntimeFullName)))))
        };
    }
}
