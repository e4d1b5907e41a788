/*
 * Builds MEF import definitions for composable parts. Each method takes a ComposablePartDefinition
 * and returns a newly allocated array of ImportDefinition values, one for each import listed in
 * its body. Every entry comes from CachingStub0.CreateImportDefinition, which receives the part
 * and a nested set of key/value arguments. These arguments name a contract, a required type
 * identity and two accessors, and tie each accessor to an assembly by full name, location and
 * timestamp. The methods share no state and may be called in any order or repeatedly, since each
 * call rebuilds all of its literals. Most methods declare a single ICompositionHost import; gt and
 * gu declare three imports each.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
/// <summary>
/// The class has only static methods and no fields, so nothing carries over between calls.
/// System.Collections.Generic supplies IEnumerable, and the Primitives namespace supplies the MEF
/// definition types used in every signature.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Returns one ICompositionHost import whose two accessors sit in an assembly that no other
    /// method here uses. Their MetadataToken values, 100665686 and 100665687, are consecutive,
    /// which is also true of the two tokens in every accessor pair in this class.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fz(ComposablePartDefinition partDefinition)
    {
        // new[] takes its element type from CreateImportDefinition's return type, and the array
        // converts to IEnumerable<ImportDefinition>. The top-level call passes the keys
        // ContractName, RequiredTypeIdentity and Accessors, each followed by its value.
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100665686, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.MocCommon.dll", "TimeStamp", 636931067403624850L, "FullName", @"NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100665687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.MocCommon.dll", "TimeStamp", 636931067403624850L, "FullName", @"NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Returns a single ICompositionHost import with accessor tokens 100699047 and 100699048. ga,
    /// gd, ge, gf, gg, gh, gi, gj, gk, gl, gn, gr, gv and gx all pass exactly these arguments,
    /// fourteen methods in all. They share no constant, so a change meant for the whole group has
    /// to be repeated in each body.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ga(ComposablePartDefinition partDefinition)
    {
        // Location and FullName are verbatim strings, so backslashes in the path are taken
        // literally. Without the @ prefix, sequences such as a backslash followed by a letter
        // would be read as escapes, and some of them would not compile.
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Returns one ICompositionHost import from the same assembly as ga, but with tokens 100695529
    /// and 100695530. gb, gc and gw pass identical arguments, and they differ from the ga group
    /// only in these two tokens.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gb(ComposablePartDefinition partDefinition)
    {
        // TimeStamp literals carry the L suffix because their values exceed the int range.
        // Dropping the suffix would not compile, and it keeps the value a long wherever it is
        // handed on.
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Has the same body as gb and gw. Because it is a separate method, editing gb leaves gc's
    /// output unchanged, and the reverse is also true.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gc(ComposablePartDefinition partDefinition)
    {
        // Every call here lists its arguments as a string key followed by its value, so each
        // argument list has even length. Moving a key without its value breaks that alternation
        // for every pair after it.
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Repeats ga's arguments exactly. Accessors "0" and "1" name the same assembly with identical
    /// Location, TimeStamp and FullName, and this holds for every import in this class.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gd(ComposablePartDefinition partDefinition)
    {
        // The arguments nest four levels deep. The outer d call holds the two contract strings and
        // the Accessors entry. That entry is a c call keyed "0" and "1". Each accessor is a c call
        // with MetadataToken and Assembly, and Assembly is a d call with Location, TimeStamp and
        // FullName.
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Same arguments as ga. ContractName and RequiredTypeIdentity hold the same string here, as in
    /// every import in this class, so changing the contract means editing both values.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ge(ComposablePartDefinition partDefinition)
    {
        // FullName uses the .NET assembly display-name form with Version, Culture and
        // PublicKeyToken fields. Location and FullName are written out separately, so editing one
        // does not update the other.
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Same arguments as ga. Each call allocates a fresh array and rebuilds the nested arguments,
    /// so two calls return distinct array objects even though the arguments they pass are equal.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gf(ComposablePartDefinition partDefinition)
    {
        // partDefinition is passed unchanged as the first argument of each CreateImportDefinition
        // call. Nothing in this class reads or checks it, so any handling of null is left to that
        // call.
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Same arguments as ga. The accessor keys are the strings "0" and "1", not numbers, and the
    /// same two keys appear in every import.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gg(ComposablePartDefinition partDefinition)
    {
        // MetadataToken literals carry no suffix, so they are int values. All of them fit in that
        // range, unlike the TimeStamp values beside them.
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Same arguments as ga. The array holds exactly one element, so enumerating the result yields
    /// a single ImportDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gh(ComposablePartDefinition partDefinition)
    {
        // Trace for this method: the part goes to one CreateImportDefinition call with contract
        // ICompositionHost and accessors "0" at 100699047 and "1" at 100699048. The result is a
        // one-element array.
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Same arguments as ga. Returning an array rather than a lazy sequence means every argument is
    /// evaluated at once, when the method is called.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gi(ComposablePartDefinition partDefinition)
    {
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Same arguments as ga. To move this method into another group, change both accessor tokens,
    /// keeping the second one greater than the first by one as every pair here does.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gj(ComposablePartDefinition partDefinition)
    {
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Same arguments as ga. Only the tokens and the assembly fields tell the single-import methods
    /// apart, because the contract strings match throughout.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gk(ComposablePartDefinition partDefinition)
    {
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Same arguments as ga, making it the last member of that group before gm.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gl(ComposablePartDefinition partDefinition)
    {
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Returns one ICompositionHost import from the same assembly as ga, with tokens 100679153 and
    /// 100679154. No other method here uses this pair.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gm(ComposablePartDefinition partDefinition)
    {
        // Apart from the two MetadataToken values, every argument here is identical to those in
        // the ga group.
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100679153, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100679154, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Same arguments as ga, despite sitting between methods that use different token pairs.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gn(ComposablePartDefinition partDefinition)
    {
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Returns one ICompositionHost import whose accessors, at tokens 100663754 and 100663755,
    /// belong to an assembly used by no other method here. That is why Location, TimeStamp and
    /// FullName all differ from the ga group.
    /// </summary>
    internal static IEnumerable<ImportDefinition> go(ComposablePartDefinition partDefinition)
    {
        // Both accessors repeat the same three assembly fields. A change to this assembly's
        // location or name has to be made in both places so the two accessors stay consistent.
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663754, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.VI.dll", "TimeStamp", 636931068831164020L, "FullName", @"NationalInstruments.VI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663755, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.VI.dll", "TimeStamp", 636931068831164020L, "FullName", @"NationalInstruments.VI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Returns one ICompositionHost import from the ga group's assembly, with its own token pair
    /// 100679238 and 100679239.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gp(ComposablePartDefinition partDefinition)
    {
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100679238, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100679239, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Returns one ICompositionHost import from the ga group's assembly, with its own token pair
    /// 100677809 and 100677810.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gq(ComposablePartDefinition partDefinition)
    {
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100677809, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100677810, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Same arguments as ga.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gr(ComposablePartDefinition partDefinition)
    {
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Returns one ICompositionHost import from the ga group's assembly, with its own token pair
    /// 100683909 and 100683910.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gs(ComposablePartDefinition partDefinition)
    {
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100683909, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100683910, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Returns three imports, all with accessors in one assembly that no single-import method uses:
    /// LocalPaletteSearchProvider at tokens 100663304 and 100663305, ICompositionHost at 100663442
    /// and 100663443, and TriggerControllerFactory at 100663444 and 100663445. The second and third
    /// pairs run on without a gap, while the first pair stands apart.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gt(ComposablePartDefinition partDefinition)
    {
        // Commas separate the three elements, and the array keeps the order in which they are
        // listed. Enumerating the result yields the search provider import first and the trigger
        // factory import last.
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider", "RequiredTypeIdentity", @"NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663304, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\NationalInstruments.Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll", "TimeStamp", 636931066382082460L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663305, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\NationalInstruments.Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll", "TimeStamp", 636931066382082460L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))), 
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663442, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\NationalInstruments.Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll", "TimeStamp", 636931066382082460L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663443, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\NationalInstruments.Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll", "TimeStamp", 636931066382082460L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))), 
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.HelpServer.Triggers.TriggerControllerFactory", "RequiredTypeIdentity", @"NationalInstruments.HelpServer.Triggers.TriggerControllerFactory", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663444, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\NationalInstruments.Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll", "TimeStamp", 636931066382082460L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663445, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\NationalInstruments.Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll", "TimeStamp", 636931066382082460L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Returns three imports whose accessors sit in the same assembly as gt's: ICompositionHost,
    /// PaletteController and QuickDropModel. Their tokens run unbroken from 100663320 to 100663325,
    /// two for each import in listed order.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gu(ComposablePartDefinition partDefinition)
    {
        // Each element passes its own ContractName and RequiredTypeIdentity, so removing one
        // import means deleting its whole CreateImportDefinition call together with its comma.
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663320, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\NationalInstruments.Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll", "TimeStamp", 636931066382082460L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663321, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\NationalInstruments.Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll", "TimeStamp", 636931066382082460L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))), 
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Core.PaletteController", "RequiredTypeIdentity", @"NationalInstruments.Core.PaletteController", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663322, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\NationalInstruments.Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll", "TimeStamp", 636931066382082460L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663323, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\NationalInstruments.Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll", "TimeStamp", 636931066382082460L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))), 
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel", "RequiredTypeIdentity", @"NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663324, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\NationalInstruments.Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll", "TimeStamp", 636931066382082460L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663325, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\NationalInstruments.Search.Plugins\Distribution\NationalInstruments.Search.Plugins.dll", "TimeStamp", 636931066382082460L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Same arguments as ga.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gv(ComposablePartDefinition partDefinition)
    {
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Same arguments as gb and gc, with tokens 100695529 and 100695530.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gw(ComposablePartDefinition partDefinition)
    {
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Same arguments as ga, and the last method in the class.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gx(ComposablePartDefinition partDefinition)
    {
        return new[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636931066044200000L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
}
