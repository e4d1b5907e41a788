/*
 * Builds MEF import definitions for a single composition-host contract, with metadata that
 * identifies two members of one assembly. Seventeen numbered entry points all hand the owning part
 * to one shared builder, so every one of them yields the same import shape. The builder assembles
 * a metadata dictionary, asks a nested helper to build an accessor entry for each member, and
 * wraps the resulting import in a one-element array. No state is kept between calls.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// The same string fills both the ContractName and RequiredTypeIdentity metadata entries, so
    /// the contract name and the required type identity always match.
    /// </summary>
    private const string CompositionHostContractName = "NationalInstruments.Composition.ICompositionHost";
    /// <summary>
    /// These three assembly values are copied into the Assembly entry of every accessor, so both
    /// accessors describe members of the same assembly.
    /// </summary>
    private const string PanelRuntimeLocation = "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL";
    private const long PanelRuntimeTimeStamp = 636883049941875777L;
    private const string PanelRuntimeFullName = "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";

    /// <summary>
    /// Each numbered method below has the same body, so a change to
    /// CreateCompositionHostImportDefinitions affects all seventeen at once.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetCompositionHostImports1(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports2(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports3(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports4(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports5(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports6(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports7(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports8(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports9(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports10(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports11(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports12(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports13(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports14(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports15(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports16(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    internal static IEnumerable<ImportDefinition> GetCompositionHostImports17(ComposablePartDefinition owningPart)
    {
        return CreateCompositionHostImportDefinitions(owningPart);
    }

    /// <summary>
    /// Produces exactly one import definition per call, tied to the given owning part.
    /// </summary>
    private static IEnumerable<ImportDefinition> CreateCompositionHostImportDefinitions(ComposablePartDefinition owningPart)
    {
        // The Accessors entry holds two accessor dictionaries keyed "0" and "1", which differ only
        // in their metadata token.
        var metadata = StandardDictionaryGeneratorStub.d(
            "ContractName", CompositionHostContractName,
            "RequiredTypeIdentity", CompositionHostContractName,
            "Accessors", StandardDictionaryGeneratorStub.c(
                "0", CreatePanelRuntimeAccessor(100663930),
                "1", CreatePanelRuntimeAccessor(100663931)));
        // A new array is created on each call, so separate callers never share one array instance.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(owningPart, metadata) };
    }

    /// <summary>
    /// Nests the assembly identity under "Assembly" next to the token. For example, token 100663930
    /// yields MetadataToken 100663930 with the shared Location, TimeStamp and FullName values.
    /// </summary>
    private static object CreatePanelRuntimeAccessor(int metadataToken)
    {
        return StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)metadataToken,
            "Assembly", StandardDictionaryGeneratorStub.d(
                "Location", PanelRuntimeLocation,
                "TimeStamp", (object)PanelRuntimeTimeStamp,
                "FullName", PanelRuntimeFullName));
    }
}
