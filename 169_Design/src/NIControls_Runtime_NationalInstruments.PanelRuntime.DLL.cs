/*
 * Provides seventeen entry points, CompositionHostImports0 through CompositionHostImports16, that
 * behave identically: each hands the given part definition to one shared builder and returns its
 * result. The builder packs the import's description into nested arguments for
 * CachingStub0.CreateImportDefinition. That description is a contract name, a required type
 * identity and two accessor entries tied to the same assembly. The entry points keep no state and
 * need no call order, so any of them can be called repeatedly with any part.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Used for both ContractName and RequiredTypeIdentity, so the import's contract and its
    /// required type identity always match; editing this value changes both at once.
    /// </summary>
    private const string CompositionHostContractName = "NationalInstruments.Composition.ICompositionHost";
    /// <summary>
    /// This location, the time stamp and the full name below are shared by both accessor entries,
    /// so both always describe the same assembly, and changing one constant changes it for both.
    /// </summary>
    private const string PanelRuntimeLocation = "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL";
    private const long PanelRuntimeTimeStamp = 636754266454718722L;
    private const string PanelRuntimeFullName = "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";

    /// <summary>
    /// The result is the same as that of every other numbered method in this class, because all
    /// seventeen pass part unchanged to CreateCompositionHostImports.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports0(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports1(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports2(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports3(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports4(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports5(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports6(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports7(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports8(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports9(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports10(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports11(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports12(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports13(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports14(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    internal static IEnumerable<ImportDefinition> CompositionHostImports15(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    /// <summary>
    /// The last numbered entry point; another one would only need to forward part to
    /// CreateCompositionHostImports in the same way.
    /// </summary>
    internal static IEnumerable<ImportDefinition> CompositionHostImports16(ComposablePartDefinition part)
    {
        return CreateCompositionHostImports(part);
    }

    /// <summary>
    /// Builds a new one-element array on every call, so callers never share an array instance; part
    /// is passed through without being inspected, and nothing here checks it for null.
    /// </summary>
    private static IEnumerable<ImportDefinition> CreateCompositionHostImports(ComposablePartDefinition part)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName", CompositionHostContractName,
                "RequiredTypeIdentity", CompositionHostContractName,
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
