/*
 * Builds Managed Extensibility Framework import definitions from fixed literal data, with one
 * static method per import description. Each method takes the ComposablePartDefinition that owns
 * the import and returns a one-element ImportDefinition array produced by
 * CachingStub0.CreateImportDefinition from a nested name-value description. The methods share no
 * state and can be called in any order or repeatedly, and each call builds its description afresh.
 * Eight of them pass identical descriptions, while the last differs only in how its Accessors
 * entry is written.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using Tuple = System.Tuple;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Security.Cryptography;
internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Returns the single import for the part passed in. The definition is not read here; it is
    /// only handed to CachingStub0.CreateImportDefinition along with the literal description, so
    /// any check on it happens there.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sd(ComposablePartDefinition definition)
    {
        // The description is given as alternating key and value arguments. ContractName and
        // RequiredTypeIdentity both name ICompositionHost, and Accessors holds two entries keyed
        // "0" and "1".
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663930,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663931,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Builds the same description as sd, word for word. A change to the contract, tokens or
    /// assembly identity has to be made in every one of the eight identical methods to keep them in
    /// step.
    /// </summary>
    internal static IEnumerable<ImportDefinition> se(ComposablePartDefinition definition)
    {
        // Within Accessors, entry "0" carries MetadataToken 100663930 and entry "1" carries
        // 100663931, one more. Both entries refer to the same assembly by Location, TimeStamp and
        // FullName.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663930,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663931,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Like the others, this takes the owning part definition and yields a sequence with exactly
    /// one ImportDefinition, so a caller enumerating it sees one element, never zero.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sf(ComposablePartDefinition definition)
    {
        // A new one-element array is allocated on each call, so repeated calls do not share the
        // array object. The element itself comes from CachingStub0.CreateImportDefinition on each
        // call.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663930,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663931,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Gives the same output as sd. The accessor list still has two entries, so the import is
    /// described through two metadata tokens rather than one.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sg(ComposablePartDefinition definition)
    {
        // TimeStamp uses the L suffix so it is passed as a long, while each MetadataToken is
        // passed as an int. Changing a suffix changes the type of the value handed on.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663930,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663931,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Another copy of the same import, in which the contract name and the required type identity
    /// name the same type.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sh(ComposablePartDefinition definition)
    {
        // The Assembly entries repeat the same Location, TimeStamp and FullName for both
        // accessors. Altering one without the other would make the two accessors point at
        // different assembly identities.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663930,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663931,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Returns the same single-ImportDefinition shape as its neighbours. Nothing in the method
    /// depends on the definition argument beyond passing it through, so two different parts get
    /// descriptions with equal contents.
    /// </summary>
    internal static IEnumerable<ImportDefinition> si(ComposablePartDefinition definition)
    {
        // FullName gives the assembly display name, including version, culture and public key
        // token, alongside the file Location and TimeStamp.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663930,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663931,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Produces the same import as sd. Because it is a separate method, the description for this
    /// one import can be changed by editing only this body.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sj(ComposablePartDefinition definition)
    {
        // Each key is paired with the value that follows it, so inserting or dropping a single
        // argument shifts every later pair out of alignment.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663930,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663931,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Last of the eight methods with identical descriptions. The one after it, sl, shares the
    /// contract but not the accessor layout.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sk(ComposablePartDefinition definition)
    {
        // As in the others, Accessors nests one level per accessor and a further level for its
        // Assembly, giving three levels below the top description.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663930,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", 100663931,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
                            "TimeStamp", 636883049941875777L,
                            "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Declares the same ICompositionHost import as the others but writes its Accessors
    /// differently, so code reading the description finds a different value type under that key.
    /// </summary>
    internal static IEnumerable<ImportDefinition> sl(ComposablePartDefinition definition)
    {
        // Here Accessors is a plain int array of two values, 100664991 and 100664992, with no
        // nested Assembly entries, so no Location, TimeStamp or FullName is supplied for them.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                "Accessors", new int[] { 100664991, 100664992 }))
        };
    }
}
