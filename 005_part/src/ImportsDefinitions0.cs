/*
 * Builds import definitions for composable parts, with one static method for each import
 * description. Each method passes the part definition it receives, unchanged, to
 * CachingStub0.CreateImportDefinition and returns the result as the only element of a new array.
 * The description it passes is a flat run of string keys, each followed directly by its value,
 * covering the contract name, the required type identity and the accessors. The class holds no
 * state, so the methods can be called in any order and any number of times, and each call
 * allocates a fresh array. Seven of the eight methods pass the same description; only bn gives its
 * accessors in a different form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

/// <summary>
/// This file was generated as part of the MEF caching feature.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Returns exactly one import. The contract name and the required type identity are given the
    /// same string, and the accessors are described as two keyed entries rather than a plain list.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bj(ComposablePartDefinition partDefinition)
    {
        // The "Accessors" value nests two entries keyed "0" and "1". Each pairs a metadata token
        // with an assembly described by location, timestamp and full name. The two tokens differ
        // by one, while the assembly description is written out in full in both entries.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931154964689495L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931154964689495L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Takes the same input and passes the same arguments as bj. A change to the shared contract or
    /// accessor values has to be repeated here and in every other method with the same description
    /// to keep them in step.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bk(ComposablePartDefinition partDefinition)
    {
        // The returned array is created anew on each call, so a caller that stores or alters it
        // does not change what later calls return.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931154964689495L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931154964689495L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Another method with the same description as bj; only its name tells it apart from the
    /// others.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bl(ComposablePartDefinition partDefinition)
    {
        // Each key is followed directly by its value, so any added entry must be inserted as a key
        // and value together to keep the alternation intact.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931154964689495L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931154964689495L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Matches bj in every argument, so the import it yields carries the same contract and accessor
    /// details for whatever part definition it is given.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bm(ComposablePartDefinition partDefinition)
    {
        // The outer call gets three keys. Each nested accessor entry gets two keys,
        // "MetadataToken" and "Assembly", and the assembly is described by three more keys.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931154964689495L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931154964689495L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Unlike the other seven methods, this one gives the accessors as a bare int array of two
    /// values instead of keyed entries with assembly details. As a result, the "Accessors" value
    /// here has a different type and shape from the others.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bn(ComposablePartDefinition partDefinition)
    {
        // The array holds two values, the same count as the accessor entries elsewhere, but it
        // carries no assembly location, timestamp or full name.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100663939, 100663940 })) };
    }

    /// <summary>
    /// Same description as bj. Only bn in this class departs from that shared set of arguments.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bo(ComposablePartDefinition partDefinition)
    {
        // The timestamp is passed as a long literal and the token as an int, so the argument list
        // mixes string, int and long values that must keep their types.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931154964689495L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931154964689495L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Same description as bj, taking the part definition as its only input and returning a single
    /// import built from it.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bp(ComposablePartDefinition partDefinition)
    {
        // Nothing here checks partDefinition, so a null argument reaches CreateImportDefinition as
        // it is.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931154964689495L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931154964689495L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// The last method with the shared description. Like the others, it is a static method with
    /// internal access, so it can be reached from anywhere in the same assembly.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bq(ComposablePartDefinition partDefinition)
    {
        // The result is an array exposed as IEnumerable<ImportDefinition>, so enumerating it more
        // than once yields the same single element without calling CreateImportDefinition again.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931154964689495L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-de\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931154964689495L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
}
