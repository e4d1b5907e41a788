/*
 * Supplies the import definitions for composable parts through eight static methods. Each takes a
 * ComposablePartDefinition and returns a new one-element ImportDefinition array built by
 * CachingStub0.CreateImportDefinition. The class holds no fields, so nothing is shared between
 * calls, and every call rebuilds its array and argument values from constants. Seven methods pass
 * the same argument tree, which names one contract type and describes two accessors by metadata
 * token, each with an Assembly entry. The eighth, bn, passes the same contract but gives its
 * accessors as a bare int array of two tokens. No method depends on any other or on call order.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Provides the cached import definitions of the composable parts.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Returns the single import of the given part. partDefinition is handed through untouched as
    /// the first argument to CachingStub0.CreateImportDefinition, so what happens on null is
    /// decided there, not here. The second argument is written as alternating name strings and
    /// values: ContractName and RequiredTypeIdentity carry the same type name, and Accessors nests
    /// entries "0" and "1".
    /// </summary>
    internal static IEnumerable<ImportDefinition> bj(ComposablePartDefinition partDefinition)
    {
        // A fresh array is built on every call, so the element count is always one and no two
        // calls return the same array instance. Entry "0" uses MetadataToken 100699047 and entry
        // "1" uses the next token, 100699048. Both carry identical Location, TimeStamp and
        // FullName values under Assembly, so the two accessors differ only in their token.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp", 636883056249386820L,
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp", 636883056249386820L,
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Builds the same import arguments as bj, with an identical contract name, required type
    /// identity and accessor tree. Neither method calls the other, so a change to the shared
    /// constants has to be made in each copy.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bk(ComposablePartDefinition partDefinition)
    {
        // As in bj, a new one-element array is returned each time, and partDefinition passes
        // straight to CachingStub0.CreateImportDefinition.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp", 636883056249386820L,
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp", 636883056249386820L,
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Passes exactly the arguments bj and bk pass, so for a given partDefinition the three methods
    /// hand CachingStub0.CreateImportDefinition equal inputs, and any difference in their results
    /// can come only from the part definition supplied.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bl(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp", 636883056249386820L,
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp", 636883056249386820L,
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Same argument tree as bj: both accessors share one Assembly entry and differ only in
    /// MetadataToken, 100699047 for "0" and 100699048 for "1".
    /// </summary>
    internal static IEnumerable<ImportDefinition> bm(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp", 636883056249386820L,
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp", 636883056249386820L,
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Names the same contract type as the other methods, but it is the only one whose Accessors
    /// value is a plain int array instead of a nested structure keyed "0" and "1".
    /// </summary>
    internal static IEnumerable<ImportDefinition> bn(ComposablePartDefinition partDefinition)
    {
        // The array holds the two consecutive tokens 100663939 and 100663940 in that order, with
        // no Location, TimeStamp or FullName beside them. CachingStub0.CreateImportDefinition
        // therefore receives this shape here and the nested shape from the other seven methods.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", new int[] { 100663939, 100663940 }))
        };
    }

    /// <summary>
    /// Repeats the bj argument tree unchanged: the contract name doubles as the required type
    /// identity, and accessors "0" and "1" carry tokens 100699047 and 100699048.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bo(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp", 636883056249386820L,
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp", 636883056249386820L,
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Identical in body to bo and bj. The TimeStamp value is written as a long literal with the L
    /// suffix, because 636883056249386820 exceeds the int range and would not compile as an int.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bp(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp", 636883056249386820L,
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp", 636883056249386820L,
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Last of the seven methods that pass the nested accessor form, with the same constants as bj.
    /// It reads nothing from partDefinition itself and only forwards it.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bq(ComposablePartDefinition partDefinition)
    {
        // Returning the array as IEnumerable<ImportDefinition> still lets a caller cast it back to
        // ImportDefinition[] and replace its one element. That change affects only that caller's
        // copy, because the next call builds a new array.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp", 636883056249386820L,
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp", 636883056249386820L,
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
}
