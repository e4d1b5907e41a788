/*
 * Supplies Managed Extensibility Framework import definitions for composable parts. Seventeen
 * internal entry points each pass their part definition unchanged to one private builder, so all
 * of them produce the same import description. The builder assembles a nested key-value
 * description of a single import. It names the composition host contract as both the contract and
 * the required type identity, and lists two accessors, each identified by a metadata token within
 * one assembly. No state is kept between calls: the constants are the only shared data, and the
 * part definition goes straight through to the import factory.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Serves as both the contract name and the required type identity, so those two keys in the
    /// description always hold the same string.
    /// </summary>
    private const string CompositionHostContract = "NationalInstruments.Composition.ICompositionHost";
    /// <summary>
    /// Location, timestamp and full name together identify the assembly that holds both accessors;
    /// the builder repeats all three under each accessor entry instead of sharing one nested
    /// dictionary.
    /// </summary>
    private const string PanelRuntimeLocation = "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL";
    private const long PanelRuntimeTimeStamp = 636931158113700368L;
    private const string PanelRuntimeFullName = "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
    /// <summary>
    /// Metadata tokens of the two accessors, stored under the keys "0" and "1" in that order; a
    /// token only has meaning within its assembly, so these must change together with the assembly
    /// identity above.
    /// </summary>
    private const int FirstAccessorToken = 100663930;
    private const int SecondAccessorToken = 100663931;

    /// <summary>
    /// Like every sibling below, it only forwards to the shared builder, so a change to that
    /// builder changes the result of all seventeen entry points at once.
    /// </summary>
    internal static IEnumerable<ImportDefinition> nm(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> nn(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> no(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> np(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> nq(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> nr(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> ns(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> nt(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> nu(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> nv(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> nw(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> nx(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> ny(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> nz(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> oa(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> ob(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> oc(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    // Each call builds a fresh import definition for the composition host contract,
    // with two accessors located in the panel runtime assembly.
    private static IEnumerable<ImportDefinition> CreateCompositionHostImports(ComposablePartDefinition partDefinition)
    {
        // A one-element array, so every caller receives exactly one import definition. Accessor
        // keys are the strings "0" and "1", not integers. The tokens and timestamp are cast to
        // object so they fit the same argument lists as the string values.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName", CompositionHostContract,
                "RequiredTypeIdentity", CompositionHostContract,
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", (object)FirstAccessorToken,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", PanelRuntimeLocation,
                            "TimeStamp", (object)PanelRuntimeTimeStamp,
                            "FullName", PanelRuntimeFullName)),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", (object)SecondAccessorToken,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", PanelRuntimeLocation,
                            "TimeStamp", (object)PanelRuntimeTimeStamp,
                            "FullName", PanelRuntimeFullName)))))
        };
    }
}
