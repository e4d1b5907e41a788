/*
 * Builds import definitions for the System.ComponentModel.Composition library: each of the
 * seventeen static methods takes a part definition and returns a new one-element array holding
 * whatever CachingStub0.CreateImportDefinition gives for that part and one nested argument tree.
 * That tree is written as name and value pairs passed through StandardDictionaryGeneratorStub.d
 * and StandardDictionaryGeneratorStub.c. Every method passes the same tree: one interface name
 * string used as both ContractName and RequiredTypeIdentity, and an Accessors entry holding two
 * member tokens, keyed "0" and "1", that share one assembly description. No field is read or
 * written here, so the methods may be called in any order, and each call builds its arguments
 * afresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// The part definition p is handed to CreateImportDefinition together with the argument tree.
    /// The tree has three top-level names. ContractName and RequiredTypeIdentity carry the same
    /// string. Accessors holds two entries, "0" and "1", and each entry pairs a MetadataToken with
    /// an Assembly description made of Location, TimeStamp and FullName.
    /// </summary>
    internal static IEnumerable<ImportDefinition> nm(ComposablePartDefinition p)
    {
        // The array literal is built anew on every call, so two calls to nm return two distinct
        // arrays, and each element is whatever that call to CreateImportDefinition produced.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// nn passes exactly the same arguments as nm. Its result is still a separate array from a
    /// separate call, so whether the two elements count as equal depends on how the returned
    /// ImportDefinition type defines equality, not on anything in this file.
    /// </summary>
    internal static IEnumerable<ImportDefinition> nn(ComposablePartDefinition p)
    {
        // The inferred element type of this array is CreateImportDefinition's return type. For the
        // method to compile, that type must be ImportDefinition or a type derived from it, because
        // array covariance then lets the array convert to IEnumerable<ImportDefinition>.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// ContractName and RequiredTypeIdentity hold the identical literal here. If only one of them
    /// is edited, the two no longer agree, and this method would then describe something different
    /// from the other sixteen methods in this class.
    /// </summary>
    internal static IEnumerable<ImportDefinition> no(ComposablePartDefinition p)
    {
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The Accessors keys are the strings "0" and "1", not integers. Their MetadataToken values,
    /// 100663930 and 100663931, differ by exactly one. Each token is an int literal and sits beside
    /// its own copy of the Assembly description.
    /// </summary>
    internal static IEnumerable<ImportDefinition> np(ComposablePartDefinition p)
    {
        // Exactly one definition is produced, so anything that enumerates the result sees a single
        // element. A caller that casts the result back to an array and overwrites the slot changes
        // only the array from that one call.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The Assembly description appears twice inside Accessors, once under "0" and once under "1",
    /// with identical Location, TimeStamp and FullName values. Changing the assembly for one
    /// accessor therefore leaves the other unchanged, unless both copies are edited.
    /// </summary>
    internal static IEnumerable<ImportDefinition> nq(ComposablePartDefinition p)
    {
        // Nothing produced here is stored: the argument tree and the array are both rebuilt each
        // time nq runs. Repeated calls therefore cost one CreateImportDefinition call and a full
        // set of d and c calls every time.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// p is the only input, and it is passed straight through without inspection. There is no null
    /// check in this method, so what happens for a null part definition is decided entirely inside
    /// CreateImportDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> nr(ComposablePartDefinition p)
    {
        // TimeStamp carries the L suffix, so it is passed as a long, while MetadataToken is passed
        // as an int. Each boxed value keeps its own type, so dropping the suffix would pass an int
        // in place of the long.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The arguments are written as name, value, name, value in strict alternation at every level
    /// of nesting. To add an entry, insert both the name and its value side by side, or every later
    /// pair shifts by one position.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ns(ComposablePartDefinition p)
    {
        // C# evaluates arguments left to right, and each inner call finishes before the call that
        // encloses it. The Assembly description for "0" is therefore built first, then its
        // accessor entry, then the "1" branch, then Accessors, then the outer tree, and finally
        // CreateImportDefinition runs.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Location is a regular string literal, so each backslash in the path is doubled. A verbatim
    /// @"..." literal would need single backslashes. Mixing the two forms by mistake would change
    /// the path text that is passed on.
    /// </summary>
    internal static IEnumerable<ImportDefinition> nt(ComposablePartDefinition p)
    {
        // No try block surrounds the call. Any exception thrown by d, c or CreateImportDefinition
        // leaves nt at once, and no partial array is returned.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// nu reads no static or instance state and writes none. Calling it from several threads at
    /// once shares nothing within this class; any sharing would have to come from the methods it
    /// calls.
    /// </summary>
    internal static IEnumerable<ImportDefinition> nu(ComposablePartDefinition p)
    {
        // The array holds one element. Returning Array.Empty or an empty array in its place would
        // give the part no import from this method at all.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// FullName is a single string that carries the assembly's display name. It is passed as one
    /// value, not as separate parts, so whatever reads it receives the full text exactly as written
    /// here.
    /// </summary>
    internal static IEnumerable<ImportDefinition> nv(ComposablePartDefinition p)
    {
        // This method's body is character-for-character the same as every other method in this
        // class. Its result therefore differs from theirs only in being a different object.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The method is internal and static, so only code in the same assembly can call it, and no
    /// instance of ImportsDefinitions0 is needed. The class is static as well, so no instance can
    /// be created.
    /// </summary>
    internal static IEnumerable<ImportDefinition> nw(ComposablePartDefinition p)
    {
        // The argument tree is nested four levels deep: the outer tree, Accessors, each accessor
        // entry, and each Assembly description. Only the outer tree and the Assembly descriptions
        // go through d; Accessors and the accessor entries go through c.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Editing the shared contract name or assembly details means changing all seventeen methods,
    /// and both accessor entries in each. Any method left unchanged still passes the earlier
    /// values.
    /// </summary>
    internal static IEnumerable<ImportDefinition> nx(ComposablePartDefinition p)
    {
        // The lone array element is fixed when the method returns. Enumerating the returned
        // sequence more than once does not call CreateImportDefinition again, because the array
        // already holds the result.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The method's return type is IEnumerable&lt;ImportDefinition&gt;, not an array. Callers that
    /// stick to that interface can be left unchanged if a different sequence type is returned here.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ny(ComposablePartDefinition p)
    {
        // p reaches CreateImportDefinition as its first argument, and the tree comes second.
        // Swapping them would fail to compile only if the parameter types differ, and those types
        // are not given here.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The string values inside Accessors are literals embedded in the method body. Nothing is
    /// looked up at run time before CreateImportDefinition is called.
    /// </summary>
    internal static IEnumerable<ImportDefinition> nz(ComposablePartDefinition p)
    {
        // Each call to nz produces one new ImportDefinition. A caller that wants the same object
        // across calls must keep the returned sequence itself, because this method never hands
        // back an earlier result.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// oa follows the same pattern. Its name is the only thing that distinguishes it from the other
    /// methods with the same signature and body.
    /// </summary>
    internal static IEnumerable<ImportDefinition> oa(ComposablePartDefinition p)
    {
        // The keys "ContractName", "RequiredTypeIdentity", "Accessors", "MetadataToken",
        // "Assembly", "Location", "TimeStamp" and "FullName" are plain string literals. A
        // misspelling would still compile, so a typo shows up only in how the callee treats the
        // tree.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Like its neighbours, ob accepts any ComposablePartDefinition instance. No check here ties
    /// the tokens or the assembly description to the part that is passed in.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ob(ComposablePartDefinition p)
    {
        // The two accessor entries stay in the order "0" then "1" in the source. Whether that
        // order is kept or used after the call depends on what d, c and CreateImportDefinition do
        // with their arguments.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// oc closes the class with the same single import as the others. Adding another import to this
    /// method means adding another CreateImportDefinition call inside the array literal, with its
    /// own argument tree.
    /// </summary>
    internal static IEnumerable<ImportDefinition> oc(ComposablePartDefinition p)
    {
        // The array initializer has room for further elements separated by commas. The sequence
        // from oc would then yield them in the order they are written.
        return new []
        {
            CachingStub0.CreateImportDefinition(p, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
}
