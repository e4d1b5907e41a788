/*
 * Produces import definitions for Managed Extensibility Framework composable part definitions.
 * Every method takes a ComposablePartDefinition and returns a new one-element array holding the
 * ImportDefinition that CachingStub0.CreateImportDefinition builds from that definition and a
 * nested tree of literal key/value arguments. The tree gives a contract name and a required type
 * identity. Under Accessors it lists two entries keyed "0" and "1", each pairing a MetadataToken
 * with an Assembly record of Location, TimeStamp and FullName. The class has no fields, so the
 * methods share no state and can be called in any order and any number of times; each call
 * rebuilds the whole argument tree.
 */
using System;
using System.Resources;
using System.Reflection;

using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Returns the imports for partDefinition as a one-element sequence. The parameter is not read
    /// here; it is only forwarded as the first argument to CachingStub0.CreateImportDefinition, and
    /// this method adds no null check of its own. Every other argument is a compile-time literal,
    /// so the result depends on partDefinition only through that call.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> jz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The arguments are evaluated inside out: first the Assembly records, then the two
        // accessor entries, then the Accessors value, then the top-level list, and only then
        // CreateImportDefinition. Its return value becomes the single array element. Each list is
        // written as alternating string keys and values, so when editing, add or remove a key
        // together with its value.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// Returns the same shape of result as jz. A new array is created on every call, so two calls
    /// never return the same array instance, and a result a caller keeps is not touched by later
    /// calls.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ka(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors holds two entries keyed by the strings "0" and "1", not by integers, and they
        // appear in that order. The entries differ only in their MetadataToken literal, 100663687
        // under "0" and 100663688 under "1", one apart. Both carry identical Assembly records.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// The declared return type is IEnumerable&lt;ImportDefinition&gt;, but the value is an array
    /// of length one, so a caller that enumerates it sees exactly one ImportDefinition. Adding
    /// elements to the initializer would change that count for every caller of kb.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> kb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // ContractName and RequiredTypeIdentity are given the same string here. Nothing in this
        // method ties the two together, so editing one without the other makes them differ.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// Takes no state from the class, which has no fields. For a given partDefinition, the output
    /// is fixed by the literals below and by what CreateImportDefinition does with them.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> kc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // TimeStamp has an L suffix, so it is a long literal. Its value is far above int.MaxValue
        // (2,147,483,647), so it could not be written as an int. The MetadataToken values have no
        // suffix and are int literals, so MetadataToken and TimeStamp have different literal
        // types.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// Builds one import for partDefinition with a single call to
    /// CachingStub0.CreateImportDefinition. Any exception that call or the nested helper calls
    /// throw passes straight out of kd, since nothing here catches it.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> kd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The Location strings are regular, not verbatim, literals, so each doubled backslash
        // stands for one backslash in the runtime string. Removing one of a pair would make it an
        // escape sequence with the following character, which either changes the value or fails to
        // compile.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// Rebuilds the whole nested argument tree on every call instead of reusing a stored one. The
    /// class keeps no copy, so calling ke in a loop repeats every helper call each time.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ke(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Each FullName is an assembly display name made of name, version, culture and public key
        // token. Location, TimeStamp and FullName are repeated word for word in both accessor
        // entries, so changing one record without the other makes entries "0" and "1" carry
        // different assembly data.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// The array holds the value from CreateImportDefinition unchanged; kf does no filtering. If
    /// that call returned null, the sequence would still have one element, and that element would
    /// be null.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> kf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The top-level list has three keys: ContractName, RequiredTypeIdentity and Accessors,
        // with Accessors last. Only Accessors nests further, through its two entries down to their
        // Assembly records.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// Static, with a single parameter and no hidden inputs, so kg can be passed as a
    /// Func&lt;ComposablePartDefinition, IEnumerable&lt;ImportDefinition&gt;&gt; method group. Its
    /// signature matches every other method in the class, so any of them fits the same delegate
    /// type.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> kg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The top-level list and each Assembly record go through d, while the Accessors value and
        // its two entries go through c. Swapping one helper for the other at any level changes
        // which helper receives those pairs.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// Passing the same definition twice yields two separate arrays. Whether their single elements
    /// are equal or the same instance is decided by CreateImportDefinition, not here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> kh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // In each accessor entry MetadataToken comes first and Assembly second; in each Assembly
        // record the order is Location, TimeStamp, FullName. Every method in the class keeps this
        // same order, so the bodies can be compared line by line when one is edited.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// Calls no other method of this class, and none of them calls ki, so changing its literals
    /// affects only callers of ki.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ki(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The array initializer has exactly one element. A second CreateImportDefinition call
        // added here would give callers of ki two imports for the same partDefinition.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// Internal like the class itself, so only code in the same assembly can call it. The class is
    /// declared partial, so other files may add members to ImportsDefinitions0.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> kj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Every value in the tree is a literal. Any difference between two calls can therefore
        // come only from partDefinition or from the called helpers, never from this method's own
        // code.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// A null partDefinition is not rejected here. It is handed on as-is, and how it is treated is
    /// left to CreateImportDefinition.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> kk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The whole expression is evaluated before the array is created. If any nested helper
        // throws, no array is produced and the exception leaves kk.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// The imports for a given partDefinition are built from the same literals on every call. A
    /// caller that needs them repeatedly can keep one result instead of calling kl again.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> kl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The MetadataToken values 100663687 and 100663688 appear in that order, under keys "0"
        // and "1". Swapping them changes which entry carries which token.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// Has the same signature and body shape as the methods around it. The literals are written out
    /// in each method and not routed through one place, so a change to a shared value must be made
    /// in every method that should carry it.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> km(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The Location path is a fixed absolute path literal. It is not computed from the running
        // program, so it is the same wherever the code runs.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// Returns the array typed as the interface. A caller that casts the result back to an array
    /// can overwrite its single slot, but that affects only that caller's array, since each call
    /// builds a new one.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> kn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The Accessors entries are keyed "0" and "1", counting up from zero, matching the two
        // entries written there. An added entry would need its own key string, written by hand.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// Builds its import in a single expression with no locals or branches, so there is no path on
    /// which it returns an empty sequence.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ko(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Each key is written once per list here. A duplicated key in one list, such as a second
        // Location, would be passed to the helper exactly as written, since nothing in this method
        // checks for it.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
    /// <summary>
    /// Last method of the class, with the same shape as jz. The seventeen methods from jz to kp are
    /// all the members this file adds to ImportsDefinitions0.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> kp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The Accessors value is one c call wrapping a c call per entry. The number of entries is
        // fixed by the key/value pairs written there, two in this method, and each entry's
        // Assembly record is a separate d call with its own copies of the same literals.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] { 
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663687,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663688,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636754266454718722L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };

    }
}
