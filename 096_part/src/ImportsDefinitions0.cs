/*
 * Builds one MEF import for composable parts, each GetImportsN method handing its part definition
 * and a pair of metadata tokens to a shared builder. The builder describes the import with
 * key/value argument lists passed to StandardDictionaryGeneratorStub helpers and gives them to
 * CachingStub0.CreateImportDefinition. Methods differ only in the token pair, and in every pair
 * the second token is the first plus one.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static class ImportsDefinitions0 {
    /// <summary>
    /// Used for both the ContractName and RequiredTypeIdentity entries, so the two keys always hold
    /// the same interface name.
    /// </summary>
    private const string CompositionHostContract = "NationalInstruments.Composition.ICompositionHost";
    /// <summary>
    /// This and the next two constants make up the one assembly description that every accessor
    /// refers to.
    /// </summary>
    private const string PlatformFrameworkLocation = "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL";
    private const long PlatformFrameworkTimeStamp = 636931161203918342L;
    private const string PlatformFrameworkFullName = "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";

    internal static IEnumerable<ImportDefinition> GetImports0(ComposablePartDefinition partDefinition) {
        // Token pair 100695529/100695530, which GetImports5 also uses.
        return CompositionHostImport(partDefinition, 100695529, 100695530);
    }

    internal static IEnumerable<ImportDefinition> GetImports1(ComposablePartDefinition partDefinition) {
        // Pair 100699047/100699048, which is shared by GetImports1, 2, 3, 4, 6, 7 and 9, so they
        // differ only in the part definition passed in.
        return CompositionHostImport(partDefinition, 100699047, 100699048);
    }

    internal static IEnumerable<ImportDefinition> GetImports2(ComposablePartDefinition partDefinition) {
        return CompositionHostImport(partDefinition, 100699047, 100699048);
    }

    internal static IEnumerable<ImportDefinition> GetImports3(ComposablePartDefinition partDefinition) {
        return CompositionHostImport(partDefinition, 100699047, 100699048);
    }

    internal static IEnumerable<ImportDefinition> GetImports4(ComposablePartDefinition partDefinition) {
        return CompositionHostImport(partDefinition, 100699047, 100699048);
    }

    internal static IEnumerable<ImportDefinition> GetImports5(ComposablePartDefinition partDefinition) {
        return CompositionHostImport(partDefinition, 100695529, 100695530);
    }

    internal static IEnumerable<ImportDefinition> GetImports6(ComposablePartDefinition partDefinition) {
        return CompositionHostImport(partDefinition, 100699047, 100699048);
    }

    internal static IEnumerable<ImportDefinition> GetImports7(ComposablePartDefinition partDefinition) {
        return CompositionHostImport(partDefinition, 100699047, 100699048);
    }

    internal static IEnumerable<ImportDefinition> GetImports8(ComposablePartDefinition partDefinition) {
        // The only method using pair 100683927/100683928.
        return CompositionHostImport(partDefinition, 100683927, 100683928);
    }

    internal static IEnumerable<ImportDefinition> GetImports9(ComposablePartDefinition partDefinition) {
        return CompositionHostImport(partDefinition, 100699047, 100699048);
    }

    internal static IEnumerable<ImportDefinition> GetImports10(ComposablePartDefinition partDefinition) {
        // The only method using pair 100677809/100677810.
        return CompositionHostImport(partDefinition, 100677809, 100677810);
    }

    private static IEnumerable<ImportDefinition> CompositionHostImport(ComposablePartDefinition partDefinition, int firstAccessorToken, int secondAccessorToken) {
        // A single-element array, so each caller gets exactly one import. Keys "0" and "1" keep
        // the first and second tokens in order.
        return new ImportDefinition[] {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName", CompositionHostContract,
                "RequiredTypeIdentity", CompositionHostContract,
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", Accessor(firstAccessorToken),
                    "1", Accessor(secondAccessorToken))))
        };
    }

    private static object Accessor(int metadataToken) {
        // Called twice per import, once for each token, so the assembly description is built again
        // on each call.
        return StandardDictionaryGeneratorStub.c("MetadataToken", metadataToken, "Assembly", PlatformFrameworkAssembly());
    }

    private static object PlatformFrameworkAssembly() {
        // These keys take the three assembly constants, so changing a constant changes every
        // import this class builds.
        return StandardDictionaryGeneratorStub.d(
            "Location", PlatformFrameworkLocation,
            "TimeStamp", PlatformFrameworkTimeStamp,
            "FullName", PlatformFrameworkFullName);
    }
}
