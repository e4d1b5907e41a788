/*
 * Each static method takes a ComposablePartDefinition and returns a one-element array holding
 * whatever CachingStub0.CreateImportDefinition gives back for that part. Every method describes
 * the same single import of the ICompositionHost contract: the contract name, an identical
 * required type identity, and an Accessors entry. The methods differ only in which metadata tokens
 * Accessors carries and in the shape of that entry. The names and values are passed to
 * StandardDictionaryGeneratorStub.d and .c as alternating name and value arguments, so argument
 * order alone decides which value belongs to which name. No fields or shared state exist, so the
 * methods can run in any order, and each call builds a new array.
 */
using NationalInstruments;
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
   
/// <summary>
/// Holds thirty static methods with the same signature, and each calls
/// CachingStub0.CreateImportDefinition exactly once. Twenty pass the accessor token pair 100686053
/// and 100686054, and four pass 100682655 and 100682656. Two pass 100692535 and 100692536, and two
/// pass 100695144 and 100695145. The remaining two pass a bare int array instead of the nested
/// group. When adding a method, start from a sibling with the same accessor form so the argument
/// nesting matches.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Returns the imports for partDefinition as a single ImportDefinition. The part definition is
    /// handed on unchanged with no null check here, so whatever CreateImportDefinition does with a
    /// null part applies directly to callers of this method.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The Accessors value nests two entries named "0" and "1": "0" carries MetadataToken
        // 100686053 and "1" carries 100686054. Each entry also has an Assembly group of Location,
        // TimeStamp and FullName. This token pair is the one most methods in the class use.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Passes arguments identical to fb's. Each call still allocates its own array and calls
    /// CreateImportDefinition afresh, so no result is shared between the two methods or between
    /// calls.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // ContractName and RequiredTypeIdentity are given the same string, mirroring the two
        // properties of those names on MEF's ContractBasedImportDefinition. Changing one string
        // without the other would make the pair disagree.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Passes the same name and value sequence as fb and fc, with partDefinition as the first
    /// argument. Only the part passed in differs from one call to another.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The result is an array rather than a lazily yielded sequence. The single
        // CreateImportDefinition call therefore happens when fd runs, not when the caller first
        // enumerates the result.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Another user of the 100686053/100686054 form. The method has no branches, so every call
    /// takes the same path and returns exactly one import.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fe(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The innermost Assembly groups are identical for "0" and "1". The two accessor entries
        // differ only in their MetadataToken: 100686053 for "0" against 100686054 for "1".
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Last of five consecutive methods, fb through ff, that share the 100686053/100686054 pair;
    /// fg, which follows, uses another pair.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ff(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Each call constructs a new one-element ImportDefinition array. A caller may keep or
        // overwrite the returned array without affecting what later calls return.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Differs from the methods above only in the accessor tokens: "0" carries 100682655 and "1"
    /// carries 100682656. These are again consecutive values with the lower one under "0".
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Apart from the two MetadataToken values, every argument here matches fb's exactly,
        // including the Assembly groups. The methods fo, fr and ge pass this same pair.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Returns to the 100686053/100686054 accessor pair, opening a run of seven methods, fh through
    /// fn, that all use it.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The nesting under Accessors is three levels deep. The outer group is named "0" and "1";
        // each name holds a MetadataToken and an Assembly group, which in turn holds Location,
        // TimeStamp and FullName.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Yields one ICompositionHost import for partDefinition. There is no optional or alternative
    /// import, so this method's import list never has zero or several entries.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // TimeStamp is written as a long literal with the L suffix, while the MetadataToken values
        // are plain int literals. The two numbers therefore keep different numeric types in the
        // arguments.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Uses the same import shape as fh and fi. Like every method here it reads no state besides
    /// its argument, so its arguments to CreateImportDefinition depend only on partDefinition.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The order of names and values inside each call is what pairs them. Moving a single
        // argument would attach a value to the wrong name, for example a MetadataToken to
        // Assembly.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Fourth of the seven-method run from fh to fn, with 100686053 under "0" and 100686054 under
    /// "1".
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Each Assembly group names the same assembly, with the same Location, FullName and
        // TimeStamp. A change to that assembly's description has to be made in both accessor
        // entries of every nested-form method here.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// All argument values after partDefinition are compile-time literals, so the call builds the
    /// same inputs on every invocation.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Only the first argument, partDefinition, varies between calls. For a given part, the
        // arguments to CreateImportDefinition are identical on each call.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Sixth in the fh to fn run; its body is the same text as fb's, apart from the method name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Enumerating the result visits exactly one ImportDefinition, the value
        // CreateImportDefinition returned.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Last of the fh to fn run; the next method, fo, switches to the 100682655/100682656 pair.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The names "0" and "1" are string literals, not int values. The accessor entries are
        // therefore labelled by text, while their tokens inside are ints.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Second of the four methods using 100682655 under "0" and 100682656 under "1", coming after
    /// fg and before fr and ge.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Everything outside the two MetadataToken values matches the common form. Any difference
        // from fb's arguments comes only from those tokens.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// One of the two methods, with fx, whose Accessors value is a bare int array instead of the
    /// nested group, so it carries no Assembly information at all.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The array lists 100663865 then 100663866. Unlike the nested form, there are no "0" and
        // "1" names, so position in the array is the only thing separating the two tokens.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{ 100663865, 100663866 }))
        };
    }
    
    /// <summary>
    /// Back to the nested form with the 100686053/100686054 pair, passing the same arguments as fb.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // As in the other nested-form methods, Accessors and its value are the fifth and sixth
        // arguments of the outer call. They come after ContractName, RequiredTypeIdentity and
        // their values.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Third user of the 100682655/100682656 pair, with the same Assembly groups as every other
    /// nested-form method.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Here "0" maps to a group whose MetadataToken is 100682655 and "1" to one whose
        // MetadataToken is 100682656. Both groups have TimeStamp 636754266455960262.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Opens a five-method run, fs through fw, that all use the 100686053/100686054 pair.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The contract string appears twice, once as ContractName and once as
        // RequiredTypeIdentity. Renaming the contract type means updating both strings in this
        // call.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Second in the fs to fw run; no argument differs from fs's.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ft(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The outer call has six arguments after partDefinition: three names, each followed by its
        // value. The last value is the whole Accessors group.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Middle of the fs to fw run. Like all thirty methods in the class, it takes a
    /// ComposablePartDefinition and returns IEnumerable&lt;ImportDefinition&gt;.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // No exception handling surrounds the call. Anything CreateImportDefinition throws passes
        // straight to fu's caller, and no array is returned.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Fourth of the fs to fw run, again with the 100686053/100686054 accessor pair.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The array comes from an initializer, so its length is fixed at one. Adding a second
        // import for this part would take a second CreateImportDefinition call inside the same
        // initializer.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Closes the fs to fw run; fx follows with the second bare-array Accessors value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Within each accessor group, MetadataToken comes before Assembly, the same order every
        // other nested-form method uses.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Like fp, passes Accessors as a bare int array, here 100664759 and 100664760. The two values
    /// are again consecutive, with the lower one first.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // This form carries only tokens and no Assembly group. The same Accessors name therefore
        // holds an int array here and in fp, but a nested group in the other twenty-eight methods.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{ 100664759, 100664760 }))
        };
    }
    
    /// <summary>
    /// The only nested-form method between fx and fz, and it uses the 100686053/100686054 pair.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Passes arguments identical to fb's. With partDefinition unchanged, calling fy instead of
        // fb hands the same values to CreateImportDefinition.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// First of two methods, with gc, that carry 100692535 under "0" and 100692536 under "1".
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Only the MetadataToken values separate this call from the common form. The Assembly
        // groups, contract strings and nesting are unchanged.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100692535, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100692536, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// First of two methods, with gd, that carry 100695144 under "0" and 100695145 under "1".
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ga(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The two tokens again differ by exactly one, 100695145 minus 100695144. Every nested-form
        // pair in this class follows the same order, with the lower value under "0".
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695144, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695145, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Last method in the class with the 100686053/100686054 pair, and the twentieth to use it.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Returns a fresh array on each call. Two calls to gb for the same part give two distinct
        // array objects, even though their arguments are identical.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Repeats fz's arguments exactly, as the second and last user of 100692535 and 100692536.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // As in fz, each accessor group holds its token and the shared Assembly group. No other
        // part of the call changes with the token pair used.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100692535, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100692536, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Repeats ga's arguments exactly, as the second and last user of 100695144 and 100695145.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The call mirrors ga's line for line, so the two methods differ only in name.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695144, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695145, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Fourth and last user of 100682655 and 100682656, after fg, fo and fr, and the last method in
    /// the class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ge(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Like every method here, it returns after one CreateImportDefinition call with no branch
        // on partDefinition. Every part passed in is therefore described with the same import
        // arguments.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
          CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636754266455960262L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
}
