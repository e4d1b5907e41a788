/*
 * Supplies MEF import definitions for composable parts. Each of the six methods of
 * ImportsDefinitions0 takes a ComposablePartDefinition and returns a one-element array holding the
 * ImportDefinition that CachingStub0.CreateImportDefinition builds from that part and a nested set
 * of keyed values. Every import here names ICompositionHost as both its contract name and its
 * required type identity, so a part described through any of these methods gets exactly one
 * dependency on that host. The methods share no state: each call builds its arguments afresh, and
 * they differ only in the pair of MetadataToken values under the "Accessors" entries "0" and "1".
 * EntryPoint separately exposes a constant string through GetRootStub.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
/// <summary>
/// Groups the import factories by their token pairs. br and bu pass 100686051 and 100686052, while
/// bs, bt, bv and bw pass 100682653 and 100682654. Within each group the arguments are equal value
/// for value, so the resulting definitions differ only by the partDefinition supplied.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// The arguments to StandardDictionaryGeneratorStub.d and StandardDictionaryGeneratorStub.c are
    /// written in alternating key, value order, for example "ContractName" followed by its value.
    /// When editing, keep each value directly after its key. The "Accessors" value nests entries
    /// keyed "0" and "1". Each of those carries a MetadataToken and an "Assembly" entry with
    /// Location, TimeStamp and FullName for the PlatformFramework assembly.
    /// </summary>
    internal static IEnumerable<ImportDefinition> br(ComposablePartDefinition partDefinition)
    {
        // The result is a concrete array rather than a deferred sequence. A caller can enumerate
        // it repeatedly and always sees the single ImportDefinition created by this one call,
        // instead of triggering a new CreateImportDefinition each time.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686051, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636728968437868152L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686052, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636728968437868152L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
    /// <summary>
    /// Same shape as br, but accessor "0" carries MetadataToken 100682653 and accessor "1" carries
    /// 100682654. These are the exact values repeated by bt, bv and bw.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bs(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682653, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636728968437868152L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682654, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636728968437868152L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
    /// <summary>
    /// Argument for argument identical to bs. Any difference between the definitions these two
    /// return can only come from the partDefinition handed to CachingStub0.CreateImportDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bt(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682653, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636728968437868152L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682654, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636728968437868152L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
    /// <summary>
    /// Matches br token for token, using 100686051 and 100686052. Changing the accessor tokens or
    /// assembly details in only one of br and bu makes the two diverge.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bu(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686051, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636728968437868152L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100686052, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636728968437868152L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
    /// <summary>
    /// Repeats the bs arguments, with tokens 100682653 and 100682654 and the same ICompositionHost
    /// contract. The returned array holds one element.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bv(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682653, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636728968437868152L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682654, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636728968437868152L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
    /// <summary>
    /// Also repeats the bs arguments unchanged. Like every method in this class, it passes
    /// partDefinition straight through as the first argument to
    /// CachingStub0.CreateImportDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bw(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682653, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636728968437868152L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100682654, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636728968437868152L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
}
/// <summary>
/// Declared public while ImportsDefinitions0 is internal, so of the two classes only EntryPoint and
/// its GetRootStub method are reachable from outside the assembly.
/// </summary>
public static class EntryPoint
{
    /// <summary>
    /// Takes no arguments and reads no state, so every call returns the same result.
    /// </summary>
    public static string GetRootStub()
    {
        // The literal "0" is returned on every call. Because the return type is a string, callers
        // compare it as text rather than as a number.
        return "0";
    }
}
