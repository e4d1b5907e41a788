/*
 * Builds the import definitions that composition parts declare, using the types from
 * System.ComponentModel.Composition.Primitives. Each internal method takes the part being
 * described and returns a fresh array of import definitions for it. All of them except ec return
 * one composition host import, and these differ only in their first accessor token. ec returns two
 * imports whose contracts come from another assembly. CreateImport is the shared builder and hands
 * each finished description to CachingStub0.CreateImportDefinition. The class holds no mutable
 * state, so the methods are independent and can be called in any order.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static class ImportsDefinitions0
{
    /// <summary>
    /// Each contract string is used both as the contract name and as the required type identity of
    /// an import, so one constant names one type.
    /// </summary>
    private const string CompositionHostContract = "NationalInstruments.Composition.ICompositionHost";
    private const string ScheduledActivityManagerContract = "NationalInstruments.Core.IScheduledActivityManager";
    private const string MessageDescriptorTranslatorContract = "NationalInstruments.SourceModel.IMessageDescriptorTranslator";

    /// <summary>
    /// Location, timestamp and full name together describe one assembly. CreateImport copies all
    /// three into each accessor, so keep them as a matched set per assembly.
    /// </summary>
    private const string PlatformFrameworkLocation = "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL";
    private const long PlatformFrameworkTimeStamp = 636883049943675050L;
    private const string PlatformFrameworkFullName = "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";

    private const string ComponentEditorLocation = "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.ComponentEditor.DLL";
    private const long ComponentEditorTimeStamp = 636883049932710362L;
    private const string ComponentEditorFullName = "NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";

    /// <summary>Creates the definition of an import whose two accessors have consecutive metadata tokens.</summary>
    private static ImportDefinition CreateImport(ComposablePartDefinition part, string contractName, int firstMetadataToken, string location, long timeStamp, string fullName)
    {
        // Every import gets exactly two accessors, keyed "0" and "1", that point into the same
        // assembly. The second token is derived by adding one, so passing 100695529 yields
        // accessors with tokens 100695529 and 100695530.
        return CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
            "ContractName", contractName,
            "RequiredTypeIdentity", contractName,
            "Accessors", StandardDictionaryGeneratorStub.c(
                "0", StandardDictionaryGeneratorStub.c(
                    "MetadataToken", (object)firstMetadataToken,
                    "Assembly", StandardDictionaryGeneratorStub.d("Location", location, "TimeStamp", (object)timeStamp, "FullName", fullName)),
                "1", StandardDictionaryGeneratorStub.c(
                    "MetadataToken", (object)(firstMetadataToken + 1),
                    "Assembly", StandardDictionaryGeneratorStub.d("Location", location, "TimeStamp", (object)timeStamp, "FullName", fullName)))));
    }

    /// <summary>Creates the definition of a composition host import from the platform framework.</summary>
    private static ImportDefinition[] CompositionHostImport(ComposablePartDefinition part, int firstMetadataToken)
    {
        // The single-element array is returned through IEnumerable, so callers only enumerate it.
        // Each call allocates a new array.
        return new ImportDefinition[]
        {
            CreateImport(part, CompositionHostContract, firstMetadataToken, PlatformFrameworkLocation, PlatformFrameworkTimeStamp, PlatformFrameworkFullName)
        };
    }

    /// <summary>
    /// dp and du both pass 100695529, so they produce matching import descriptions for a given
    /// part.
    /// </summary>
    internal static IEnumerable<ImportDefinition> dp(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100695529);
    }

    internal static IEnumerable<ImportDefinition> dq(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100676545);
    }

    internal static IEnumerable<ImportDefinition> dr(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100679238);
    }

    internal static IEnumerable<ImportDefinition> ds(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100699047);
    }

    /// <summary>
    /// Several methods pass the same first token, 100699047, and therefore yield equal import
    /// descriptions, each in a separate array.
    /// </summary>
    internal static IEnumerable<ImportDefinition> dt(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100699047);
    }

    internal static IEnumerable<ImportDefinition> du(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100695529);
    }

    internal static IEnumerable<ImportDefinition> dv(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100699047);
    }

    internal static IEnumerable<ImportDefinition> dw(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100699047);
    }

    internal static IEnumerable<ImportDefinition> dx(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100699047);
    }

    internal static IEnumerable<ImportDefinition> dy(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100699047);
    }

    internal static IEnumerable<ImportDefinition> dz(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100699047);
    }

    internal static IEnumerable<ImportDefinition> ea(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100699047);
    }

    internal static IEnumerable<ImportDefinition> eb(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100699047);
    }

    internal static IEnumerable<ImportDefinition> ec(ComposablePartDefinition part)
    {
        // Both imports use the second assembly's identity. Their first tokens are two apart, so
        // the first import's accessors take 100668452 and 100668453 and the second's take
        // 100668454 and 100668455, without overlap. The imports appear in the array in the order
        // written here.
        return new ImportDefinition[]
        {
            CreateImport(part, ScheduledActivityManagerContract, 100668452, ComponentEditorLocation, ComponentEditorTimeStamp, ComponentEditorFullName),
            CreateImport(part, MessageDescriptorTranslatorContract, 100668454, ComponentEditorLocation, ComponentEditorTimeStamp, ComponentEditorFullName)
        };
    }

    internal static IEnumerable<ImportDefinition> ed(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100699047);
    }

    internal static IEnumerable<ImportDefinition> ee(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100699047);
    }

    internal static IEnumerable<ImportDefinition> ef(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100699047);
    }

    internal static IEnumerable<ImportDefinition> eg(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100699047);
    }

    internal static IEnumerable<ImportDefinition> eh(ComposablePartDefinition part)
    {
        return CompositionHostImport(part, 100699047);
    }

    internal static IEnumerable<ImportDefinition> ei(ComposablePartDefinition part)
    {
        // As with the other single-import methods, the result depends only on the part passed in
        // and the fixed token.
        return CompositionHostImport(part, 100699047);
    }
}
