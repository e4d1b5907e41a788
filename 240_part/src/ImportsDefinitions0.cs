/*
 * Builds arrays of System.ComponentModel.Composition ImportDefinition objects for a given
 * ComposablePartDefinition, with one static method for each set of imports. Each method passes the
 * owner to CachingStub0.CreateImportDefinition, together with the value
 * StandardDictionaryGeneratorStub returns for a list of alternating string keys and values. Those
 * keys give a contract name, a required type identity, sometimes a cardinality or required
 * metadata, and an Accessors value. Accessors is either a pair of ints or a nested "0"/"1"
 * structure, and each entry in that structure carries a MetadataToken and an Assembly built from
 * the two private constants. No state is kept between calls, so the methods may be called in any
 * order.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Holds only const fields and static methods, so nothing here changes between calls. Each method
/// builds its array with a new-array expression, so every call returns a fresh array, and a caller
/// that edits one result does not affect later calls.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Used only as the Location value inside the Assembly entries of the nested Accessors form,
    /// next to PlatformFrameworkTimeStamp. Because it is a const, the compiler embeds the string at
    /// each use, so editing it here changes every such entry at once.
    /// </summary>
    private const string PlatformFrameworkLocation = "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL";
    /// <summary>
    /// Paired with PlatformFrameworkLocation as the TimeStamp value in every Assembly entry. The
    /// FullName string beside it is repeated as an inline literal rather than a constant, so a
    /// change to that assembly identity has to be made at each occurrence as well as here.
    /// </summary>
    private const long PlatformFrameworkTimeStamp = 636931161203918342L;

    /// <summary>
    /// Returns one import for the ICompositionHost contract. It passes the same string as
    /// ContractName and as RequiredTypeIdentity, and gives Accessors as a plain two-element int
    /// array of consecutive values instead of the nested token form. The owner argument is
    /// forwarded unchanged and is not checked here.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> cc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        // Three key/value pairs go to StandardDictionaryGeneratorStub.d in key-then-value order:
        // ContractName, RequiredTypeIdentity, then Accessors. Adding an entry means adding both
        // its key and its value in that order.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100663311, 100663312})),
        };
    }

    /// <summary>
    /// Same shape as cc and differs only in the two Accessors ints, 100663317 and 100663318, which
    /// are again consecutive and in ascending order.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> cd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100663317, 100663318})),
        };
    }

    /// <summary>
    /// Returns one ICompositionHost import whose Accessors is built with
    /// StandardDictionaryGeneratorStub.c from the keys "0" and "1". Each of those keys maps to a
    /// MetadataToken and to an Assembly described by Location, TimeStamp and FullName. Two
    /// consecutive tokens from the same assembly thus take the place of the two-int array used by
    /// cc.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ce(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        // C# evaluates arguments left to right with inner calls first, so the innermost d calls
        // for Assembly run before the c calls that hold them. The outer d call receives an
        // Accessors value that is already built.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Has the same body as ce, including tokens 100699047 and 100699048, so the two methods yield
    /// equal import data. A change meant for both has to be made in each method separately.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> cf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Uses the same nested Accessors layout as ce, but with tokens 100679153 and 100679154 under
    /// keys "0" and "1". Those two numbers are the only difference from ce.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> cg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100679153, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100679154, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Returns one import for IDataIOProvider with ImportCardinality.ZeroOrMore, which in MEF lets
    /// any number of exports satisfy it, including none. RequiredMetadataKeys and
    /// RequiredMetadataTypes are parallel arrays. Index 0 pairs "Typeset" with "string" and index 1
    /// pairs "Weight" with "double", so reordering one array without the other would pair each key
    /// with the wrong type name.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ch(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        // Six key/value pairs, twelve arguments in all, go to StandardDictionaryGeneratorStub.g in
        // strict key-then-value order. Cardinality sits after the metadata arrays and before
        // Accessors, which here is the plain int pair 100663720 and 100663721.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.g("ContractName", "NationalInstruments.DataManagement.IO.IDataIOProvider", "RequiredTypeIdentity", "NationalInstruments.DataManagement.IO.IDataIOProvider", "RequiredMetadataKeys", new string[]{"Typeset", "Weight"}, "RequiredMetadataTypes", new string[]{"string", "double"}, "Cardinality", global::System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[]{100663720, 100663721})),
        };
    }

    /// <summary>
    /// Builds the same import as ce and cf: one ICompositionHost entry with nested Accessors tokens
    /// 100699047 and 100699048 from the PlatformFramework assembly entry.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ci(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        // Inside Accessors, the keys "0" and "1" are string literals, not ints. The ordering of
        // the two token entries rests on those key strings as well as on their position in the
        // argument list.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Another body identical to ce. Only the method name tells it apart from ci, ck, cl and cm,
    /// which hold the same tokens and assembly values.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> cj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        // Each of the two Accessors entries repeats the full Assembly description rather than
        // sharing one value. The Location, TimeStamp and FullName given under "0" must match those
        // under "1" if an edit is to keep them the same.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Same import data as ce. Like every nested-form method here, it reads Location and TimeStamp
    /// from the class constants, so only the inline FullName literal would need editing per method.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ck(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Yields the same single ICompositionHost import as ce, with tokens 100699047 and 100699048.
    /// The owner argument is passed through to CreateImportDefinition without being read here.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> cl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Last of the run of methods identical to ce. Its returned array holds exactly one element,
    /// built from the same three pairs as ce.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> cm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        // The Accessors tokens here are one apart, 100699047 then 100699048, under "0" then "1",
        // as in every other nested-form method in this file.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Differs from the others by returning two imports in one array. The first is ICompositionHost
    /// with int Accessors 100665603 and 100665604. The second is IDataCaptureTypeTransform with
    /// ZeroOrMore cardinality, and its accessor ints continue the sequence with 100665605 and
    /// 100665606. Array initializer elements are evaluated in order, so the ICompositionHost
    /// definition is created first and comes first in the result.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> cn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        // The first entry passes three pairs to StandardDictionaryGeneratorStub.d. The second
        // passes four to StandardDictionaryGeneratorStub.e, with the Cardinality pair between
        // RequiredTypeIdentity and Accessors.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100665603, 100665604})),
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform", "RequiredTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform", "Cardinality", global::System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[]{100665605, 100665606})),
        };
    }

    /// <summary>
    /// Uses the nested Accessors form with tokens 100679238 and 100679239 and the same assembly
    /// description as the other nested methods.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> co(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        // As in cg, only the two MetadataToken values set this import apart from ce. The contract,
        // type identity and assembly entries are unchanged.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100679238, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100679239, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Uses the nested Accessors form with tokens 100677809 and 100677810.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> cp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        // The tokens in this body match those of cq exactly, so cp and cq return equal import
        // data.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100677809, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100677810, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Has the same body as cp, tokens 100677809 and 100677810 included. Each method still needs
    /// its own edit.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> cq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        // Returns a single-element array, with the ICompositionHost name used for both
        // ContractName and RequiredTypeIdentity.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100677809, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100677810, "Assembly", StandardDictionaryGeneratorStub.d("Location", PlatformFrameworkLocation, "TimeStamp", PlatformFrameworkTimeStamp, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Returns one ICompositionHost import using the plain int-array Accessors form, with the
    /// consecutive values 100665742 and 100665743.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> cr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        // No Cardinality key is passed here, so this call goes to d with three pairs, as in cc, cd
        // and cs.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100665742, 100665743})),
        };
    }

    /// <summary>
    /// Returns one ICompositionHost import with int Accessors 100665923 and 100665924, in the same
    /// form as cr.
    /// </summary>
    internal static IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> cs(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition owner)
    {
        // Builds a new one-element array on every call. Nothing is cached in this class, so
        // repeated calls with the same owner each invoke CreateImportDefinition again.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(owner, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100665923, 100665924})),
        };
    }
}
