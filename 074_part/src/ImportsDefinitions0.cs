/*
 * Produces MEF import definitions for composable parts. Each static method passes the caller's
 * ComposablePartDefinition, together with a nested description of one import, to
 * CachingStub0.CreateImportDefinition, and returns the result as the only element of a new array.
 * The description is assembled by calling StandardDictionaryGeneratorStub.d and .c with
 * alternating string keys and values, and the innermost calls are evaluated first. The methods
 * share no state and need no call order. They ask for the same contract under both ContractName
 * and RequiredTypeIdentity and repeat the same Assembly values, differing only in the
 * MetadataToken pair under the accessor keys "0" and "1".
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The class has no fields, so nothing carries over between calls. What each method produces
/// depends only on partDefinition, the literals written here and what the two helper classes
/// return. The members are internal, so only code in the same assembly can call them.
/// </summary>
static class ImportsDefinitions0
{
    /// <summary>
    /// Builds one import whose accessor entries "0" and "1" hold MetadataToken 100695529 and
    /// 100695530. bw, bz and ca write the same pair, so all four pass identical literal content.
    /// bu, bv, bx, cc, cd and ce use 100699047 and 100699048 instead, and cb uses 100676545 and
    /// 100676546.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // A new array is allocated on every call, so a caller that changes it does not affect
        // later results. It holds exactly one element, so enumerating the return value always
        // yields one item, whatever CreateImportDefinition gives back.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100695529,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100695530,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Same shape as bt but with the MetadataToken pair 100699047 and 100699048, which bv, bx, cc,
    /// cd and ce also use. Editing a token here changes only this method's import, since no value
    /// is shared through a field.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The MetadataToken literals are cast to object, which boxes them as int, while the
        // TimeStamp literal carries the L suffix and boxes as long. Code that later unboxes them
        // must use exactly those types, because unboxing a boxed int as long, or the reverse,
        // throws InvalidCastException.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100699047,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100699048,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Every literal matches bu, so for the same partDefinition both methods pass equal key and
    /// value sequences to the helpers. Any difference between their results can come only from
    /// CreateImportDefinition or the helpers, not from this code.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // C# evaluates arguments left to right and inner calls before outer ones. partDefinition
        // is read first, then each Assembly description is built before the entry that holds it,
        // both entries before the Accessors value, and all of that before CreateImportDefinition
        // runs.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100699047,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100699048,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Writes the same token pair as bt, 100695529 and 100695530, along with the same contract,
    /// Location, TimeStamp and FullName, so its literal content matches bt exactly.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The accessor entries are keyed by the strings "0" and "1", not by integers, so a lookup
        // by position has to use those strings. Each entry pairs a MetadataToken with an Assembly
        // description built from the same three keys: Location, TimeStamp and FullName.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100695529,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100695530,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Carries the pair 100699047 and 100699048, as bu, bv, cc, cd and ce do. Together with bt's
    /// group of four and the single cb, that gives three distinct token pairs across the eleven
    /// methods.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The keys ContractName and RequiredTypeIdentity share their names with properties of
        // MEF's ContractBasedImportDefinition. Here both keys receive the same interface name
        // string, so changing the contract means editing two literals in each method.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100699047,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100699048,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Uses the 100695529 and 100695530 pair, like bt, bw and ca. Editing one of these four does
    /// not update the others, because each one repeats its literals in full.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> bz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // partDefinition is passed on without a check, so a null argument reaches
        // CreateImportDefinition unchanged, and what happens then depends on that method. If it or
        // either helper throws, this method returns no array and the exception goes to the caller.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100695529,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100695530,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The last of the four methods with tokens 100695529 and 100695530. Its literal content is the
    /// same as that of bt, bw and bz.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ca(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Within each accessor entry, the Assembly value repeats Location, TimeStamp and FullName
        // word for word. Entries "0" and "1" differ only in their MetadataToken, and the value
        // under "1" is always one greater: here 100695529 under "0" and 100695530 under "1".
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100695529,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100695530,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The only method with the pair 100676545 and 100676546. Apart from these two tokens, it
    /// writes the same contract and Assembly values as every other method here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The outer d call receives three key and value pairs, six arguments in all, with
        // Accessors last. Its nested accessor value is therefore fully built before that call
        // begins, and the two contract strings are evaluated before it.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100676545,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100676546,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Uses 100699047 and 100699048, matching bu, bv, bx, cd and ce, so its literal content is the
    /// same as those five methods.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // FullName holds an assembly identity string with name, Version, Culture and
        // PublicKeyToken parts, and TimeStamp holds a boxed long. Both are identical in every
        // accessor entry of every method, so a change to either must be repeated in all twenty-two
        // entries.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100699047,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100699048,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Same literals as bu, bv, bx, cc and ce. Its result differs from theirs only if
    /// CreateImportDefinition or the helpers make it so, for example by depending on
    /// partDefinition.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The Location and FullName strings are verbatim literals, so their backslashes are kept
        // as written rather than read as escape sequences, and a copy placed into a regular string
        // literal would need each backslash doubled.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100699047,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100699048,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The last method of the group using 100699047 and 100699048. Like the rest, it is written out
    /// in full rather than calling a shared builder, so a change to the common Assembly values must
    /// be made in each of the eleven methods.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ce(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // As in every method, the runtime object is an ImportDefinition array of length one, but
        // the return type exposes it only as IEnumerable<ImportDefinition>, so callers see just
        // enumeration unless they cast it back.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100699047,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                                (object)100699048,
                            "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                        @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ja\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL",
                                    "TimeStamp",
                                        (object)636931161203918342L,
                                    "FullName",
                                        @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
}
