/*
 * Builds MEF import definitions for composable parts from descriptions written out literally in
 * the code. Each static method of ImportsDefinitions0 takes the caller's part definition, passes
 * it with a nested key/value description to CachingStub0.CreateImportDefinition, and returns the
 * single result in a new array. All eight descriptions request the same contract name and required
 * type identity, and each lists two accessors, keyed "0" and "1", that refer to token values in
 * one referenced assembly. No state is shared between calls, so the methods can be called in any
 * order and any number of times. EntryPoint returns a fixed string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;
using System.Reflection;

#pragma warning disable 1591


/// <summary>
/// Holds eight parallel import factories, bj through bq. Each has the same signature and returns
/// exactly one import. They differ only in name and, for bl, in the accessor tokens, so each method
/// has to be edited on its own when a description changes.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Produces the import for the part passed in. The accessor pair uses token values 100681097
    /// and 100681098, which is the pair shared by every method except bl.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bj(ComposablePartDefinition definition)
    {
        // A new one-element array is allocated on every call, so a caller that keeps or changes
        // the returned array does not affect any later call. The description is built inside the
        // expression. Its keys and values alternate in the order ContractName,
        // RequiredTypeIdentity and Accessors. ContractName and RequiredTypeIdentity carry the same
        // string.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100681097, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100681098, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }
    /// <summary>
    /// Carries the same literal description as bj, token for token. Editing one method does not
    /// update the other, because each holds its own copy.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bk(ComposablePartDefinition definition)
    {
        // The accessor entries are keyed by the strings "0" and "1", not by integers. Each entry
        // pairs a MetadataToken value with an Assembly description made of Location, TimeStamp and
        // FullName.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100681097, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100681098, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }
    /// <summary>
    /// This is the only method in the class whose accessor tokens differ, at 100683169 and
    /// 100683170. Its contract name, required type identity and assembly entries match the other
    /// methods exactly.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bl(ComposablePartDefinition definition)
    {
        // Both accessors point at the same assembly description, so the two entries differ only by
        // their token value and their key.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100683169, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100683170, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }
    /// <summary>
    /// Same description as bj. The part definition argument is passed through unchanged and is the
    /// only input that varies between calls.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bm(ComposablePartDefinition definition)
    {
        // The TimeStamp value is written as a long literal (L suffix), so it keeps a 64-bit type
        // inside the description.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100681097, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100681098, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }
    /// <summary>
    /// Same description as bj. The returned sequence always contains exactly one ImportDefinition
    /// and is never empty.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bn(ComposablePartDefinition definition)
    {
        // Whatever CachingStub0.CreateImportDefinition throws for an unusable definition
        // propagates to the caller, because nothing here catches it.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100681097, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100681098, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }
    /// <summary>
    /// Same description as bj, returned as a fresh one-element array on each call.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bo(ComposablePartDefinition definition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100681097, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100681098, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }
    /// <summary>
    /// Same description as bj. Any part definition given to this method gets the same contract
    /// requirement as the parts handled by bj, bk, bm, bn, bo and bq.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bp(ComposablePartDefinition definition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100681097, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100681098, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }
    /// <summary>
    /// Same description as bj. This is the last of the eight factories. A new factory would follow
    /// the same shape: one CreateImportDefinition call inside a new array.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bq(ComposablePartDefinition definition)
    {
        // FullName is a complete assembly identity string and is written out in full in each
        // accessor entry.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100681097, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100681098, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\5.3.2\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636675329838947427L, "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }
}

/// <summary>
/// Exposes a single fixed value and holds no state of its own.
/// </summary>
public static class EntryPoint
{
    /// <summary>
    /// Returns the constant string "0" on every call, with no lookup, branching or side effects.
    /// </summary>
    public static string GetRootStub()
    {
        return "0";
    }
}
