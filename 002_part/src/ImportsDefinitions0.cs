/*
 * Supplies the import definitions for a MEF composable part. Each static method takes a
 * ComposablePartDefinition and returns a one-element array, whose entry
 * CachingStub0.CreateImportDefinition builds from that part and a nested key/value description
 * made with StandardDictionaryGeneratorStub calls. Every description gives the same contract name
 * and the same required type identity, so the methods differ only in their Accessors entry.
 * Twenty-eight methods give Accessors as two records keyed "0" and "1", each with a MetadataToken
 * and an Assembly record; fp and fx give a plain int array instead. The class holds no state and
 * needs no call order, and every call builds its array anew.
 */
using System;
using System.Collections.Generic;

#pragma warning disable 1591

internal static class ImportsDefinitions0
{
    /// <summary>
    /// Describes the part's single import with Accessors tokens 100686053 and 100686054. This is
    /// the pair used most often in the class: twenty methods carry it, and fb is the first. The
    /// argument part is passed unchanged to CachingStub0.CreateImportDefinition. This method
    /// neither reads nor checks part, so any handling of a null part is left to that call.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The outer StandardDictionaryGeneratorStub.d call gets six arguments in key, value order:
        // ContractName, RequiredTypeIdentity and Accessors, each followed by its value. The
        // Accessors value is a c call with two pairs, "0" and "1". Each of their values is another
        // c call that pairs MetadataToken with an int and Assembly with a d call of three pairs.
        // That gives four levels: outer record, Accessors, each accessor and its Assembly.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Has the same description as fb, argument for argument, with tokens 100686053 and 100686054,
    /// so the two methods build separate arrays from identical arguments. A change to the shared
    /// contract or assembly text must be repeated here and in every sibling. No value is shared
    /// through a field or helper.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Only one element goes into the array, so enumerating the result yields exactly one entry
        // for the part, and this method never returns an empty sequence. The return type is
        // IEnumerable, but the object behind it is an ImportDefinition[] of length one.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Third method in a row with the 100686053/100686054 pair. The second token is the first plus
    /// one (100686053 + 1 = 100686054). Every method in this class keeps that step between its two
    /// Accessors values.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The MetadataToken values are plain int literals, but TimeStamp inside Assembly is
        // written with a (long) cast. The tokens stay below int.MaxValue (2,147,483,647), while
        // 636754270458300391 is far above it, so TimeStamp could not be held in an int. The cast
        // keeps the value a long.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Takes the same arguments as fb through fd. These are separate method bodies, not one shared
    /// body, so a caller that picks one of these methods by name gets the same import description
    /// from each; only the method itself differs.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fe(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The Assembly record gets three pairs: Location (a file path string), TimeStamp and
        // FullName (an assembly display name with Version, Culture and PublicKeyToken parts). Both
        // accessor entries carry the same assembly text and the same TimeStamp, so they differ
        // only in MetadataToken.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Last of the five consecutive methods fb to ff that share tokens 100686053 and 100686054. The
    /// run breaks at fg, which switches to another pair.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ff(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Every key here is a string, including "0" and "1" in the Accessors record. The accessor
        // positions are therefore written as text, not as the numbers 0 and 1.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// First method to use the token pair 100682655 and 100682656 instead of the common pair; fo,
    /// fr and ge repeat exactly these values. Everything else passed to
    /// CachingStub0.CreateImportDefinition matches fb: contract name, type identity and assembly
    /// text.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Traced for this method: the "0" entry carries MetadataToken 100682655 and the "1" entry
        // carries 100682656, each beside the same Assembly record as in the other methods.
        // Swapping the two literals would change which key each token sits under, so their order
        // in the argument list matters.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100682655, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100682656, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Goes back to the common 100686053/100686054 pair right after fg. From fb through fn, fg is
    /// the only method that uses a different pair.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Each d and c call takes its arguments strictly as key, then value. Inserting or removing
        // one argument would shift every later key into a value slot. The outer call has three
        // pairs, so six arguments; an odd count would leave a key without a value.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Another copy of the common description. The body is a single return expression built from
    /// literals, so its result depends only on part and on what CachingStub0.CreateImportDefinition
    /// and the StandardDictionaryGeneratorStub calls return.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The Location value is an absolute Windows path written with doubled backslashes. It is a
        // regular string literal, not a verbatim one, so each \\ in the source becomes one
        // backslash in the value.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Carries tokens 100686053 and 100686054, like fb. It sits inside fh through fn, which at
    /// seven methods is the longest unbroken run of identical descriptions in the class.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // ContractName and RequiredTypeIdentity match the property names of MEF's
        // ContractBasedImportDefinition, and here both hold the same type name. If one is edited
        // without the other, they fall out of step in this method and in every sibling.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Fifth of the seven consecutive common-pair methods, fh to fn. Its body differs from fj's
    /// only in the method name.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The FullName value follows the .NET assembly display-name form: the simple name, then
        // Version, Culture and PublicKeyToken, separated by commas. It is the same in both
        // accessor entries and in all twenty-eight record-form methods.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Uses the common pair 100686053 and 100686054 again. Nothing in the class maps method names
    /// to token pairs, so the literals below are the only record of which pair fl uses.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Each call to fl calls CachingStub0.CreateImportDefinition once, with part first and the
        // complete nested description second. The description is fully built before that call
        // runs, because C# evaluates arguments left to right and evaluates each inner call before
        // the call that encloses it.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Sixth method of the fh-to-fn run. It has the same contract name, type identity, assembly
    /// text and token pair as fb.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Built only from literals, so repeated calls with the same part pass identical values
        // each time. Whether the returned definitions compare equal depends on
        // CachingStub0.CreateImportDefinition and on the ImportDefinition type, not on this
        // method.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Closes the seven-method run that began at fh. The next method, fo, moves to the
    /// 100682655/100682656 pair.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Every record-form description has both accessor entries, "0" before "1", and neither is
        // optional. A part described here therefore always carries two MetadataToken values.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Second method after fg to use tokens 100682655 and 100682656; fr and ge are the other two.
    /// The four bodies match argument for argument, so a change to that pair must be made in all
    /// four.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The TimeStamp 636754270458300391 is the same long literal in every record-form method.
        // It is not computed here from the file at Location; it is copied in as a constant.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100682655, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100682656, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// One of only two methods, with fx, whose Accessors value is a bare int array instead of
    /// nested records. Here the array holds 100663865 and 100663866, and no Assembly, Location,
    /// TimeStamp or FullName data is passed.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The outer d call still gets its three key/value pairs, but Accessors is new int[] {
        // 100663865, 100663866 }: two elements in that order, at index 0 and index 1. So across
        // this class the Accessors value that reaches CachingStub0.CreateImportDefinition comes in
        // two shapes: an int[] here and in fx, and nested records everywhere else.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    new int[] {
                        100663865,
                        100663866}))
        };
    }
    
    /// <summary>
    /// Comes right after fp but goes back to the record form with the common tokens 100686053 and
    /// 100686054. Every argument is identical to fb's.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Has the same shape as fb: a one-element ImportDefinition array whose only entry comes
        // from CachingStub0.CreateImportDefinition(part, …). Each call allocates a new array, so a
        // caller may overwrite its slot without affecting what later calls return.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Third method to use the 100682655/100682656 pair, after fg and fo and before ge.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The body has no branches, so every call takes the same path. It builds the two Assembly
        // records, wraps them in the two accessor records and wraps those in the outer record. It
        // then passes that record and part to CachingStub0.CreateImportDefinition and stores the
        // result in a new array.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100682655, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100682656, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Starts the five-method run fs through fw, which all use the common 100686053/100686054 pair.
    /// It is the second-longest stretch of identical bodies in the class, equal in length to fb
    /// through ff.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // d is called twice per call for the Assembly data, once under "0" and once under "1",
        // with the same three pairs each time. The description therefore has two Assembly values
        // built by separate calls.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Second method of the fs-to-fw run, with the same arguments as fs.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ft(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The Location string is passed on as data only. This method does not open, load or check
        // the file it names.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Middle method of the fs-to-fw run, using tokens 100686053 and 100686054.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Each inner c call gets four arguments: MetadataToken with an int, then Assembly with a d
        // call. Here that is 100686053 under "0" and 100686054 under "1", each beside the same
        // Assembly record.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Fourth method of the fs-to-fw run. A change to the common pair must also be made in fb–ff,
    /// fh–fn, fq, fy and gb, which with fs–fw makes twenty methods.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Exceptions from the StandardDictionaryGeneratorStub calls or from
        // CachingStub0.CreateImportDefinition are not caught here. They go straight to the caller,
        // and no array is returned in that case.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Closes the fs-to-fw run. fx, which follows, uses the int-array form.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The outer record lists its three keys in the order ContractName, RequiredTypeIdentity,
        // Accessors, here and in every other method of the class.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Second of the two int-array methods, with fp. Its Accessors values are 100664759 and
    /// 100664760, a pair that appears nowhere else in the class.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Traced: Accessors gets new int[] { 100664759, 100664760 }, so element 0 is 100664759 and
        // element 1 is 100664760, one more than element 0. Unlike the record form, no Assembly
        // record goes with these values.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    new int[] {
                        100664759,
                        100664760}))
        };
    }
    
    /// <summary>
    /// Goes back to the record form with the common tokens 100686053 and 100686054. It is one of
    /// only two common-pair methods after fx; gb is the other.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The array's element is whatever CachingStub0.CreateImportDefinition returns. If that
        // call returns null, the array holds a null entry, because nothing here checks the result.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// First of two methods, with gc, to use tokens 100692535 and 100692536. The assembly text and
    /// contract strings are the same as in fb.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The "0" entry carries MetadataToken 100692535 and the "1" entry carries 100692536.
        // Everything else in the two accessor records is identical between them: Location,
        // TimeStamp and FullName.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100692535, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100692536, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// First of two methods, with gd, to use tokens 100695144 and 100695145, the highest token
    /// values in the class.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ga(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Has the same four-level nesting as the other record-form methods. Only the two
        // MetadataToken literals set it apart from fz: 100695144 against 100692535 under "0", and
        // 100695145 against 100692536 under "1".
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100695144, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100695145, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Last method to use the common pair 100686053/100686054, which twenty methods from fb to gb
    /// carry.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Because part is only passed on, fb, gb and the other common-pair methods give
        // CachingStub0.CreateImportDefinition the same second argument whatever the part. Only
        // part changes from one call to the next.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686053, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100686054, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Matches fz exactly: tokens 100692535 and 100692536, with the shared contract and assembly
    /// text. The sequence fy, fz, ga (common pair, 100692535 pair, 100695144 pair) repeats in gb,
    /// gc, gd.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Inside each inner c call, MetadataToken comes first and Assembly second. Every
        // record-form method keeps that order, so bodies can be compared key by key.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100692535, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100692536, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Matches ga: tokens 100695144 and 100695145. It closes the repeat of the fy-to-ga sequence
    /// that began at gb.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Only the MetadataToken literals set this body apart from gc. The nesting, key names and
        // assembly values are the same character for character.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100695144, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100695145, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// The last method in the class, and the fourth to use the 100682655/100682656 pair, after fg,
    /// fo and fr.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ge(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Traced: "0" gets MetadataToken 100682655 and "1" gets 100682656, each with the shared
        // Assembly record. Wrapped with the shared contract name and type identity, the
        // description goes with part to CachingStub0.CreateImportDefinition, and the result
        // becomes the array's only element.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(
                part, 
                StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "RequiredTypeIdentity", 
                    "NationalInstruments.Composition.ICompositionHost", 
                    "Accessors", 
                    StandardDictionaryGeneratorStub.c(
                        "0", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100682655, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), 
                        "1", 
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 
                            100682656, 
                            "Assembly", 
                            StandardDictionaryGeneratorStub.d(
                                "Location", 
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", 
                                "TimeStamp", 
                                (long)636754270458300391, 
                                "FullName", 
                                "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
}
