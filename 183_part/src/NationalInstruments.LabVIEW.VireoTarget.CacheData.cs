/*
 * Supplies the import definitions for composable parts, one static method per definition set. Each
 * method takes a ComposablePartDefinition and returns a newly allocated ImportDefinition array. To
 * build it, the method hands the part straight to CachingStub0.CreateImportDefinition together
 * with one nested argument list per import, made through StandardDictionaryGeneratorStub.d and .c.
 * Each list names the contract under both ContractName and RequiredTypeIdentity, and holds an
 * Accessors entry keyed "0" and "1", each pairing a MetadataToken with an Assembly entry of
 * Location, TimeStamp and FullName. The methods share no state and may be called in any order; all
 * but ec return one import, and ec returns two.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;


/// <summary>
/// Holds only static methods and no fields, so each result depends on nothing but the argument
/// passed in; being internal and static, the class can't be instantiated and is reachable only
/// inside its own assembly.
/// </summary>
internal static class ImportsDefinitions0 {
    
    /// <summary>
    /// Returns one import for the ICompositionHost contract whose accessor entries carry the tokens
    /// 100695529 and 100695530; du passes exactly the same arguments, so the two yield equivalent
    /// definitions and must be edited together if they are meant to stay alike.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> dp(ComposablePartDefinition part) {
        // A new array is allocated on every call, so two calls never share an array instance; the
        // part parameter is only forwarded, unchanged, as the first argument of
        // CreateImportDefinition.
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100695529)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100695530)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Same contract and the same Assembly entry values as dp, but with the accessor tokens
    /// 100676545 and 100676546; no other method here passes that pair, so this definition differs
    /// from the other ICompositionHost imports only in those two tokens.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> dq(ComposablePartDefinition part) {
        // The Location and FullName values are each split with + into two literal pieces that join
        // into one string, so the split point carries no meaning, but an edit must keep the joined
        // text intact; both accessor entries repeat the same Assembly values, so a change to one
        // belongs in the other as well.
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100676545)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100676546)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Tokens 100679238 and 100679239 appear only here; apart from them, the arguments match dp and
    /// dq exactly, including the Location, TimeStamp and FullName of the Assembly entry.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> dr(ComposablePartDefinition part) {
        // The casts fix each token as int and the TimeStamp as long; 636883046783965091 is far
        // beyond the int maximum of 2147483647, so it can only be held as a long, while every
        // token here fits in int.
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100679238)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100679239)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// First of the largest group: ds, dt, dv, dw, dx, dy, dz, ea, eb, ed, ee, ef, eg, eh and ei,
    /// fifteen methods in all, pass the tokens 100699047 and 100699048 with otherwise identical
    /// arguments, so each returns an equivalent single ICompositionHost import.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ds(ComposablePartDefinition part) {
        // The nesting reads from the inside out: the Assembly list sits inside each accessor list,
        // both accessor lists sit inside the Accessors argument, and that sits in the top-level
        // list beside ContractName and RequiredTypeIdentity; a misplaced parenthesis moves an
        // entry to the wrong level.
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Matches ds argument for argument; since none of these methods inspects the part, the choice
    /// of method, not the argument, decides which definition a part gets.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> dt(ComposablePartDefinition part) {
        // The accessor keys are the strings "0" and "1", not integers, so anything that looks them
        // up by key must use those exact strings.
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Passes the tokens 100695529 and 100695530, the same pair as dp and no other method, and
    /// every other argument is identical to dp as well.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> du(ComposablePartDefinition part) {
        // ContractName and RequiredTypeIdentity hold the same string here and in every import in
        // this class, so the contract name and the required type identity stay in step; changing
        // one without the other would make them disagree.
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100695529)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100695530)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Equivalent to ds; its single import is the only element of the returned array, so the result
    /// always has length one.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> dv(ComposablePartDefinition part) {
        // The element is whatever CreateImportDefinition returns for this part and argument list,
        // placed in the array as it comes back.
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Uses the 100699047 and 100699048 pair; as in every accessor pair in this class, the "1"
    /// token is the "0" token plus one, here 100699047 + 1 = 100699048.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> dw(ComposablePartDefinition part) {
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Equivalent to ds; its TimeStamp 636883046783965091 is the value used by every
    /// ICompositionHost import in this class, so all those imports carry identical Assembly entry
    /// values.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> dx(ComposablePartDefinition part) {
        // Key strings such as "ContractName", "Accessors" and "MetadataToken" are spelled
        // identically in every list here; as plain strings, a misspelled key would still compile,
        // so spelling has to be checked by eye.
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Equivalent to ds; each call builds the whole nested argument expression afresh, so calling
    /// dy twice evaluates it twice, and nothing is kept between calls.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> dy(ComposablePartDefinition part) {
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Equivalent to ds, with the same contract, tokens and Assembly values.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> dz(ComposablePartDefinition part) {
        // Location holds a full path string and FullName a full assembly name with version,
        // culture and public key token parts, each repeated verbatim in both accessor entries.
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Equivalent to ds; neither this method nor any other here checks part for null, so whatever
    /// CreateImportDefinition does with a null part applies unchanged.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ea(ComposablePartDefinition part) {
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Last method before ec with the 100699047 and 100699048 pair; its import and ec's imports
    /// name different assemblies, as their Location, TimeStamp and FullName values differ.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> eb(ComposablePartDefinition part) {
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// The only method returning two imports, both with Assembly entries for another assembly with
    /// TimeStamp 636883046773635860: first the IScheduledActivityManager contract with tokens
    /// 100668452 and 100668453, then IMessageDescriptorTranslator with 100668454 and 100668455.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ec(ComposablePartDefinition part) {
        // The two imports keep array order, so index 0 is IScheduledActivityManager and index 1 is
        // IMessageDescriptorTranslator; their four tokens run from 100668452 through 100668455
        // without a gap.
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IScheduledActivityManager", "RequiredTypeIdentity", "NationalInstruments.Core.IScheduledActivityManager", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100668452)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.ComponentEditor.DLL", "TimeStamp", ((long)(636883046773635860)), "FullName", "NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e2" +
                                    "21d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100668453)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.ComponentEditor.DLL", "TimeStamp", ((long)(636883046773635860)), "FullName", "NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e2" +
                                    "21d"))))), 
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IMessageDescriptorTranslator", "RequiredTypeIdentity", "NationalInstruments.SourceModel.IMessageDescriptorTranslator", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100668454)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.ComponentEditor.DLL", "TimeStamp", ((long)(636883046773635860)), "FullName", "NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e2" +
                                    "21d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100668455)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.ComponentEditor.DLL", "TimeStamp", ((long)(636883046773635860)), "FullName", "NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e2" +
                                    "21d")))))};
    }
    
    /// <summary>
    /// Resumes the 100699047 and 100699048 pair after ec, with arguments identical to ds.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ed(ComposablePartDefinition part) {
        // As in every single-import method, the array initializer holds exactly one element.
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Equivalent to ds and ed; its accessor entries "0" and "1" differ only in MetadataToken,
    /// their Assembly entries being identical.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ee(ComposablePartDefinition part) {
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Equivalent to ds; of the 20 methods here, 19 return a single ICompositionHost import from
    /// the same assembly, and only ec names other contracts.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ef(ComposablePartDefinition part) {
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Equivalent to ds; across the ICompositionHost methods four token pairs appear: 100695529 and
    /// 100695530 in dp and du, 100676545 and 100676546 in dq, 100679238 and 100679239 in dr, and
    /// this pair in the fifteen others.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> eg(ComposablePartDefinition part) {
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Equivalent to ds; the declared return type is IEnumerable&lt;ImportDefinition&gt;, so
    /// callers see the array only through that interface, though it remains an array at run time.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> eh(ComposablePartDefinition part) {
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
    
    /// <summary>
    /// Last method, equivalent to ds; it keeps nothing between calls, so concurrent calls share no
    /// data within this class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ei(ComposablePartDefinition part) {
        return new ImportDefinition[] {
                CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699047)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((int)(100699048)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\" +
                                    "dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((long)(636883046783965091)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e" +
                                    "221d")))))};
    }
}
