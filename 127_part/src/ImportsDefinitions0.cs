/*
 * Builds MEF import definitions for composable parts. Each of the 31 static methods takes a
 * ComposablePartDefinition and returns a one-element ImportDefinition array whose element comes
 * from CachingStub0.CreateImportDefinition. That call gets the part definition unchanged, plus a
 * nested argument built from alternating key/value pairs passed to
 * StandardDictionaryGeneratorStub.d and .c. Every method passes the same ContractName and
 * RequiredTypeIdentity string and differs only in its Accessors entry. Twenty-nine methods
 * describe two numbered accessors, "0" and "1", each with a MetadataToken integer and an Assembly
 * entry holding one shared Location, TimeStamp and FullName; fn and fo pass a plain two-integer
 * array instead. The class holds no fields, and no method here depends on another having been
 * called first.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel.Composition;

/// <summary>
/// A static class with no fields, so each call works only from its argument and the literals in its
/// body. The two-letter method names run alphabetically from fh to gl without gaps, nineteen
/// starting with f and twelve with g, and every one has the same signature and return type.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Uses the token pair 100699047 and 100699048, which most methods here share: fi, fj, fk, fl,
    /// fp through fw, fz, gb through gf and gi all build exactly the same argument. Each method
    /// writes out its own literals, so changing the pair here affects only fh.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fh(ComposablePartDefinition definition)
    { 
        // The array literal has exactly one element, so enumerating the result yields one
        // ImportDefinition, and a new array is created on every call. The outer d call takes three
        // pairs: ContractName, RequiredTypeIdentity and Accessors. The first two keys share their
        // names with properties of MEF's ContractBasedImportDefinition.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Gives the same contract and the same accessor pair as fh, 100699047 then 100699048. In every
    /// pair in this class, the second token is the first plus one: 100699047 + 1 = 100699048.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fi(ComposablePartDefinition definition)
    { 
        // The definition argument goes straight to CachingStub0.CreateImportDefinition with no
        // null check here. Whatever that method does with a null part is therefore what fi does.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Returns output identical to fh and fi. If this part's accessor tokens change, only the two
    /// MetadataToken literals in this body need editing; the Location, TimeStamp and FullName
    /// values are the same three that every nested entry in the class uses.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fj(ComposablePartDefinition definition)
    { 
        // Inside Accessors, the keys "0" and "1" are string literals, not integers. Each labels
        // one accessor entry built with c.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Builds the same import as fh, fi and fj. The methods share no helper for their argument. A
    /// change to the shared assembly values must be made in each of the twenty methods that use the
    /// 100699047 pair, or those methods will pass different values.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fk(ComposablePartDefinition definition)
    { 
        // The MetadataToken literals are int values, while TimeStamp carries the L suffix.
        // 636883046783965091 is far above int.MaxValue (2,147,483,647), so it is a long literal;
        // the language would make it long even without the suffix.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// The fifth method in a row to use the 100699047/100699048 pair. The next method, fm, is the
    /// first to use a different pair.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fl(ComposablePartDefinition definition)
    { 
        // Location is a verbatim string literal, so its backslashes are kept as written and not
        // read as escape sequences. Dropping the @ would make the compiler treat each backslash as
        // the start of an escape.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Uses the token pair 100695529 and 100695530 instead of the common pair. fx, ga and gl build
    /// exactly the same argument, so these four methods form their own group.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fm(ComposablePartDefinition definition)
    { 
        // Only the two MetadataToken values differ from fh. The ContractName, RequiredTypeIdentity
        // and every Assembly value are unchanged from fh.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100695529, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100695530, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// One of two methods, with fo, whose Accessors value is a flat array of two integers,
    /// 100663644 and 100663645, rather than nested entries. It carries no Assembly, Location,
    /// TimeStamp or FullName values at all.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fn(ComposablePartDefinition definition)
    { 
        // new[]{...} with two int literals makes the compiler infer int[]. Accessors here is
        // therefore an int array, not the nested result of c used elsewhere, so the same key holds
        // two different shapes across this class.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", new[]{100663644, 100663645})
            )
        }; 
    }

    /// <summary>
    /// Uses the flat-array form like fn, with the pair 100663684 and 100663685. Its first value is
    /// 40 above fn's: 100663644 + 40 = 100663684.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fo(ComposablePartDefinition definition)
    { 
        // 100663684 sits at index 0 and 100663685 at index 1, the same order the nested form uses
        // for entries "0" and "1". Swapping the two literals changes the argument passed on.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", new[]{100663684, 100663685})
            )
        }; 
    }

    /// <summary>
    /// Returns to the common pair 100699047/100699048 after the fm, fn and fo variants. From fp
    /// through fw, eight methods in a row build this same argument.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fp(ComposablePartDefinition definition)
    { 
        // The nesting runs four levels deep: the outer d call, the Accessors c call, one c call
        // per numbered accessor, and a d call inside each accessor for its Assembly entry.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Builds the same argument as fp. The only input that varies per call is the part definition;
    /// nothing else in the method reads runtime state.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fq(ComposablePartDefinition definition)
    { 
        // The two Assembly entries inside Accessors repeat the same Location, TimeStamp and
        // FullName. Each accessor thus carries its own copy of the assembly values, even though
        // the two copies are equal here.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// The third method of the fp–fw run. Its ContractName and RequiredTypeIdentity strings are
    /// identical, as they are in all thirty-one methods in the class.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fr(ComposablePartDefinition definition)
    { 
        // Each d and c call receives its arguments as alternating key, value pairs. Dropping one
        // argument would move every later key into the position that a value holds.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Builds the common-pair import. Unlike fn and fo, each accessor entry here carries an
    /// Assembly entry next to its MetadataToken.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fs(ComposablePartDefinition definition)
    { 
        // The ImportDefinition[] is created fresh on each call and returned as
        // IEnumerable<ImportDefinition>. The method never stores it, so two calls give two
        // separate arrays.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Builds the common-pair argument. To give this part the fm group's argument instead,
    /// replacing 100699047 and 100699048 with 100695529 and 100695530 is the only edit needed,
    /// since every other value already matches.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ft(ComposablePartDefinition definition)
    { 
        // In the nested form, MetadataToken is the first key of each accessor and Assembly the
        // second. The outer argument likewise lists ContractName, RequiredTypeIdentity and then
        // Accessors.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// The sixth method of the fp–fw run. fu produces an argument identical to fh's and differs
    /// from it only in its name.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fu(ComposablePartDefinition definition)
    { 
        // The keys "0" and "1" appear in ascending order. The entry under "0" holds the lower
        // token, 100699047, and the entry under "1" the higher, 100699048; every nested method
        // here keeps that ordering.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Builds the common-pair import again. CreateImportDefinition is the only call that receives
    /// the part definition, and its result becomes the sole array element.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fv(ComposablePartDefinition definition)
    { 
        // Any exception thrown by CachingStub0.CreateImportDefinition, or by the d and c calls,
        // propagates out of fv. The method has no try block and no other return path.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// The last of the eight-method fp–fw run that shares the common pair. The next method, fx,
    /// switches to the fm group's pair.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fw(ComposablePartDefinition definition)
    { 
        // The argument tree is rebuilt from literals on every call, including all the Assembly
        // string and number values. Nothing is read from a shared field.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// The second member of the 100695529/100695530 group, after fm and before ga and gl. Its
    /// argument matches fm's exactly.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fx(ComposablePartDefinition definition)
    { 
        // Apart from the two MetadataToken lines, this body matches fh's character for character.
        // Comparing it with fh isolates the two token values that set this group apart.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100695529, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100695530, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// The only method that uses the pair 100668010 and 100668011. No other method in the class
    /// builds this argument.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fy(ComposablePartDefinition definition)
    { 
        // Like the other nested methods, fy keeps the same assembly values in both entries, so
        // only its two token integers set it apart.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100668010, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100668011, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Back to the common pair 100699047/100699048. fz stands alone between fy and ga, each of
    /// which uses a different pair.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fz(ComposablePartDefinition definition)
    { 
        // The TimeStamp value 636883046783965091 is the same in all fifty-eight Assembly entries
        // of the class. Changing it in one place leaves every other entry on the old value.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// The third member of the 100695529/100695530 group, after fm and fx; gl is the fourth.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ga(ComposablePartDefinition definition)
    { 
        // The outer d call gets six arguments, three key/value pairs, with the whole Accessors
        // tree as the last value. CreateImportDefinition then receives two arguments: the part and
        // the result of that d call.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100695529, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100695530, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Starts a five-method run, gb through gf, that again uses the common pair
    /// 100699047/100699048.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gb(ComposablePartDefinition definition)
    { 
        // FullName holds a .NET assembly display name with name, Version, Culture and
        // PublicKeyToken parts. It is the same string in every Assembly entry, so every entry in
        // the class names the same assembly.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// The second method of the gb–gf run, with the same argument as gb. Only the method name tells
    /// gc apart from the other nineteen common-pair methods.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gc(ComposablePartDefinition definition)
    { 
        // Each nested accessor is built by c from just two pairs, MetadataToken and Assembly,
        // while each Assembly value is built by d from three pairs. The flat form in fn and fo
        // skips both of these levels.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// The third method of the gb–gf run, building the common-pair argument. Its result does not
    /// depend on any earlier call to another method here, so it can be called on its own.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gd(ComposablePartDefinition definition)
    { 
        // The closing ")))" after the second FullName ends, in order, the second Assembly d call,
        // the "1" accessor c call and the Accessors c call. The "))" on the next line then ends
        // the outer d call and CreateImportDefinition.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// The fourth method of the gb–gf run. Of the thirty-one methods, twenty, ge among them, build
    /// this exact argument.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ge(ComposablePartDefinition definition)
    { 
        // Location, TimeStamp and FullName appear in that order in every Assembly entry. The first
        // and last are strings, and TimeStamp is the only long literal in the class.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Ends the gb–gf run. The next method, gg, switches to the 100676545/100676546 pair.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gf(ComposablePartDefinition definition)
    { 
        // No value here is computed; every number and string is a literal. What gf passes on is
        // therefore fixed, apart from the part definition given to it.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Uses the pair 100676545 and 100676546, which only gj shares. The two methods build the same
    /// argument.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gg(ComposablePartDefinition definition)
    { 
        // Compared with fh, only the MetadataToken values on the "0" and "1" entries change, and
        // the accessor count stays at two.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100676545, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100676546, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Uses the pair 100679238 and 100679239, which only gk shares.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gh(ComposablePartDefinition definition)
    { 
        // gh and gg sit next to each other but use different pairs. gj and gk repeat the same
        // order of the two pairs: gg's pair first, then gh's.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100679238, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100679239, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// The last method to use the common pair 100699047/100699048. It sits between the gh and gj
    /// variants.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gi(ComposablePartDefinition definition)
    { 
        // The return type is IEnumerable<ImportDefinition>, so callers see the count only by
        // enumerating or casting. The array built here always holds one element.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699047, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100699048, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Repeats gg's pair, 100676545 and 100676546, so gj and gg pass arguments with identical
    /// contents.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gj(ComposablePartDefinition definition)
    { 
        // The second token, 100676546, is stored under key "1" with its own Assembly entry, not
        // next to the first token. Each token therefore carries its assembly values separately.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100676545, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100676546, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// Repeats gh's pair, 100679238 and 100679239, and passes the same argument as gh.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gk(ComposablePartDefinition definition)
    { 
        // Every value passed into d and c here is a string or number literal. None comes from the
        // definition parameter, which reaches only CreateImportDefinition.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100679238, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100679239, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }

    /// <summary>
    /// The last method in the class and the fourth member of the 100695529/100695530 group, with
    /// fm, fx and ga.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gl(ComposablePartDefinition definition)
    { 
        // As in every nested method, the two accessors hold the same assembly values. The pair
        // 100695529 and 100695530 is recorded with the same Location, TimeStamp and FullName as
        // the common pair.
        return new ImportDefinition[]{
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost", 
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", 
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100695529, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100695530, 
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", 
                            "TimeStamp", 636883046783965091L, 
                            "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))
                ))
        }; 
    }
}
