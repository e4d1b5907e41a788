/*
 * Builds the import definitions for a composition part that imports the ICompositionHost contract.
 * CreateCompositionHostImports assembles the import metadata. That metadata holds the contract
 * name, the required type identity and two accessor entries. Each accessor pairs a metadata token
 * with a description of the assembly the token belongs to. The metadata and the part definition go
 * to CachingStub0.CreateImportDefinition, and the result is wrapped in a one-element sequence. All
 * twenty GetHostImportsPart3ItemNN entry points return that same construction for whatever part
 * definition they receive.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// This one string fills both "ContractName" and "RequiredTypeIdentity", so editing it changes
    /// what the import matches on and the type it requires together.
    /// </summary>
    private const string CompositionHostContract = "NationalInstruments.Composition.ICompositionHost";
    /// <summary>
    /// The location, timestamp and full name together describe the single assembly that both
    /// accessor tokens refer to, so they should be kept in step with the token values passed to
    /// CreatePanelRuntimeAccessor.
    /// </summary>
    private const string PanelRuntimeLocation = "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll";
    private const long PanelRuntimeTimeStamp = 637534776741562510L;
    private const string PanelRuntimeFullName = "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null";

    /// <summary>
    /// Returns an accessor entry keyed "MetadataToken" and "Assembly", with the assembly's three
    /// fields nested under the second key. Since a metadata token is only meaningful within its own
    /// assembly, the token and the assembly description are always built together here.
    /// </summary>
    private static object CreatePanelRuntimeAccessor(int metadataToken)
    {
        return StandardDictionaryGeneratorStub.c(
            "MetadataToken", metadataToken,
            "Assembly", StandardDictionaryGeneratorStub.d(
                "Location", PanelRuntimeLocation,
                "TimeStamp", PanelRuntimeTimeStamp,
                "FullName", PanelRuntimeFullName));
    }

    private static IEnumerable<ImportDefinition> CreateCompositionHostImports(ComposablePartDefinition partDefinition)
    {
        // The accessors are keyed by the strings "0" and "1", not by integers, and each is built
        // from its own token through the same helper.
        var importMetadata = StandardDictionaryGeneratorStub.d(
            "ContractName", CompositionHostContract,
            "RequiredTypeIdentity", CompositionHostContract,
            "Accessors", StandardDictionaryGeneratorStub.c(
                "0", CreatePanelRuntimeAccessor(100664103),
                "1", CreatePanelRuntimeAccessor(100664104)));

        // A new array is allocated on every call, so separate callers never share one array
        // instance, and the sequence always holds exactly one import.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, importMetadata) };
    }

    /// <summary>
    /// Item01 through Item20 differ only in name. Each forwards its argument unchanged, so any
    /// change to CreateCompositionHostImports affects all twenty.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item01(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item02(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item03(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item04(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item05(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item06(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item07(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item08(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item09(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item10(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item11(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item12(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item13(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item14(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item15(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item16(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item17(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item18(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item19(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }

    /// <summary>
    /// As with the other entries, the result depends only on the part definition passed in and the
    /// constants above.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetHostImportsPart3Item20(ComposablePartDefinition partDefinition)
    {
        return CreateCompositionHostImports(partDefinition);
    }
}
