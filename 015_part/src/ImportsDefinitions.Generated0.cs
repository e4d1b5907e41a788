/*
 * Builds import definitions for a composable part, one per method, using the standard composition
 * primitives. Each of the seventeen methods passes the incoming part, together with a fixed nested
 * tree of string keys and constant values, to CachingStub0.CreateImportDefinition, then returns
 * the result in a new one-element array. The class has no fields, so the methods share no state
 * and can be called in any order or repeatedly. Every method passes the same tree, so a value
 * edited in one must be edited in all the others to keep them alike.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Returns an array typed as IEnumerable&lt;ImportDefinition&gt;, not a lazy sequence.
    /// Enumerating the same result twice yields the same element; it does not build a new
    /// definition. Calling qv twice builds two separate arrays, each holding whatever
    /// CreateImportDefinition returned for that call.
    /// </summary>
    internal static IEnumerable<ImportDefinition> qv(ComposablePartDefinition part)
    {
        // Every nested call takes its arguments as key, value, key, value, so each argument count
        // is even. The outer d call has 6 arguments: ContractName, RequiredTypeIdentity and
        // Accessors with their values. The Accessors c call has 4 ("0" and "1" with their
        // entries). Each accessor c call has 4 (MetadataToken, Assembly). Each Assembly d call has
        // 6 (Location, TimeStamp, FullName). In this file, d always gets three pairs and c always
        // gets two.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// C# evaluates arguments from left to right, and a nested call runs before the call that
    /// encloses it. So the tree for accessor "0" is built before the tree for "1", and
    /// CreateImportDefinition runs last. If any inner call throws, CreateImportDefinition is never
    /// reached and no array is created.
    /// </summary>
    internal static IEnumerable<ImportDefinition> qw(ComposablePartDefinition part)
    {
        // The object casts box the literals with their compile-time types. 100663930 fits under
        // int.MaxValue (2147483647), so it boxes as Int32. The TimeStamp literal carries an L
        // suffix and boxes as Int64. It is also too large for int, so it would be typed long even
        // without the suffix. Writing a token as 100663930L would instead box an Int64 and change
        // the runtime type that any reader of the value sees.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// The Accessors keys "0" and "1" are strings, not integers. The two entries differ only in
    /// MetadataToken: 100663930 for "0" and 100663931 for "1", which are one apart. Their Assembly
    /// entries have the same content but come from two separate d calls.
    /// </summary>
    internal static IEnumerable<ImportDefinition> qx(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// The part argument is passed straight through without being read or checked here. A null part
    /// reaches CreateImportDefinition unchanged, and that call alone decides what happens.
    /// </summary>
    internal static IEnumerable<ImportDefinition> qy(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// The declared return type hides the array. A caller that casts the result back to
    /// ImportDefinition[] can overwrite its single element. Because each call makes a fresh array,
    /// such a change affects only that caller's copy, not later calls to ra or its sibling methods.
    /// </summary>
    internal static IEnumerable<ImportDefinition> qz(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// ContractName and RequiredTypeIdentity carry the same string literal. This is true in every
    /// method shown. An edit to one of them has to decide whether the two stay equal, and must be
    /// repeated across all seventeen methods.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ra(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// The Location and FullName strings are identical literals, repeated in both accessor entries
    /// and in every method. The runtime interns string literals, so each distinct literal is a
    /// single string instance here. Repeating it adds no separate string objects at run time, only
    /// longer source text.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rb(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// The array always has length one, so each method contributes exactly one import definition.
    /// Any code that sums imports across these methods counts one per method called.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rc(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Nothing here catches exceptions. Any failure in the d or c calls, or in
    /// CreateImportDefinition, propagates to the caller of rd and leaves nothing partially
    /// returned.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rd(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// rd and its siblings store nothing between calls. Each call rebuilds the entire key and value
    /// tree and a new array. Any reuse of earlier results can only come from inside
    /// CreateImportDefinition, not from this class.
    /// </summary>
    internal static IEnumerable<ImportDefinition> re(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Apart from part, every value passed is a constant. Two calls with the same part therefore
    /// pass equal argument trees, and any difference between their results can come only from the
    /// part or from the called methods.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rf(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Arrays implement IEnumerable&lt;T&gt; directly, so the one-element ImportDefinition array
    /// converts to the declared return type with no wrapping or copying.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rg(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Within each level the keys appear in a fixed order: ContractName, RequiredTypeIdentity,
    /// Accessors; then MetadataToken before Assembly; then Location, TimeStamp, FullName. Any edit
    /// should keep this order the same as in the sibling methods so the argument trees stay
    /// uniform.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rh(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// The TimeStamp value is the same boxed long in both accessor entries. Only MetadataToken
    /// tells "0" apart from "1", so swapping the two token literals would swap which key each token
    /// sits under.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ri(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// The methods are static, so they are called on the class name with no instance. They are
    /// internal, so only code in the same assembly can reach them. The argument tree is four levels
    /// deep: outer pairs, Accessors, each accessor, and each Assembly entry.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rj(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Changing the number of accessor entries means adding or removing a key and value pair in the
    /// Accessors c call. The argument count must stay even, and a new entry should follow the same
    /// MetadataToken and Assembly layout as "0" and "1".
    /// </summary>
    internal static IEnumerable<ImportDefinition> rk(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// As in every method above, the trace runs in this order: build the Assembly tree for "0",
    /// then its accessor entry, then the same for "1", then the Accessors value, then the outer
    /// tree. CreateImportDefinition runs on part and that outer tree, and its result becomes the
    /// only element of the returned array.
    /// </summary>
    internal static IEnumerable<ImportDefinition> rl(ComposablePartDefinition part)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (System.Object)100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (System.Object)636931164296889025L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
}
