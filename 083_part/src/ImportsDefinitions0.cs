/*
 * Builds import descriptions for composable parts. Each static method takes a part definition and
 * returns a new one-element array. That array holds the ImportDefinition produced by
 * CachingStub0.CreateImportDefinition from the part and a nested set of labeled arguments. The
 * part definition is passed through unchanged, and the class holds no fields, so nothing is shared
 * between calls within it. Every method gives the same contract name and required type identity.
 * Seven of the eight pass the same two-entry accessor description, while bn passes two bare
 * integers instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Static holder with no fields; the class and all its members are internal, so only code in the
/// same assembly can call them.
/// </summary>
static class ImportsDefinitions0 {
    /// <summary>
    /// Returns a concrete array rather than a lazy iterator, so the import is built eagerly on each
    /// call and the caller gets a fresh array every time. The arguments label ContractName and
    /// RequiredTypeIdentity with the same interface name and describe two accessors keyed "0" and
    /// "1".
    /// </summary>
    internal static IEnumerable<ImportDefinition> bj(ComposablePartDefinition partDefinition) {
        // Each accessor entry pairs a MetadataToken with an assembly description made of location,
        // timestamp and full name. The two tokens differ by one, 100699047 then 100699048, and
        // both entries carry the same assembly description.
        return new ImportDefinition[] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }

    /// <summary>
    /// Builds its import from exactly the same arguments as bj, differing only in the part
    /// definition the caller supplies. Keeping these copies identical needs an edit in each method,
    /// since none of them calls another.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bk(ComposablePartDefinition partDefinition) {
        // The partDefinition parameter is forwarded as the first argument of
        // CreateImportDefinition without being read or checked here.
        return new ImportDefinition[] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }

    /// <summary>
    /// Same contract, type identity and two-entry accessor description as bj, so the only input
    /// that changes what is passed on is the part definition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bl(ComposablePartDefinition partDefinition) {
        // The assembly description is written out literally inside both accessor entries rather
        // than built once, so each entry gets its own separately constructed location, timestamp
        // and full name.
        return new ImportDefinition[] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }

    /// <summary>
    /// Another copy of bj's argument list, with the same keys "0" and "1" and the same two metadata
    /// tokens.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bm(ComposablePartDefinition partDefinition) {
        // TimeStamp is passed as a long literal (the L suffix), while the MetadataToken values are
        // plain int literals, so the two kinds of value reach the generator with different static
        // types.
        return new ImportDefinition[] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }

    /// <summary>
    /// Unlike the other seven methods, bn gives Accessors as an int array of two values, 100663939
    /// and 100663940. It has no "0" and "1" keys and no assembly description at all.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bn(ComposablePartDefinition partDefinition) {
        // The contract name and required type identity match those of the other methods, so the
        // accessor shape is the only argument that sets this import apart.
        return new ImportDefinition[] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new[] {100663939, 100663940}))};
    }

    /// <summary>
    /// Returns to the keyed accessor form and repeats bj's arguments exactly.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bo(ComposablePartDefinition partDefinition) {
        // The outer d call receives six arguments, three string labels each followed by its value,
        // with Accessors last; a new label would have to keep that label-then-value pairing.
        return new ImportDefinition[] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
    /// <summary>
    /// Also identical to bj in every argument, including both metadata tokens and the shared
    /// assembly full name.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bp(ComposablePartDefinition partDefinition) {
        // The location strings are verbatim literals, so their backslashes are kept as written
        // rather than read as escape sequences.
        return new ImportDefinition[] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
    /// <summary>
    /// The last of the eight builders, again with bj's contract, type identity and two-entry
    /// accessors.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bq(ComposablePartDefinition partDefinition) {
        // The returned array always has exactly one element, so a caller enumerating the result
        // sees a single import for the given part.
        return new ImportDefinition[] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
    
}
