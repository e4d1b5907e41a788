/*
 * Builds MEF import definitions for composable parts from fixed, literal descriptions. Each method
 * takes a ComposablePartDefinition and passes it, together with a nested description, to
 * CachingStub0.CreateImportDefinition. It returns the resulting one or two ImportDefinition
 * objects in a newly allocated array. Every description carries a contract name, a required type
 * identity equal to that name, and an Accessors entry with two items. The methods read no shared
 * state, so they can be called in any order and any number of times.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;


/// <summary>
/// Each method has the same signature, from ComposablePartDefinition to IEnumerable of
/// ImportDefinition, so any of them fits where a delegate of that shape is expected.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Builds one import for the ICompositionHost contract. Its two accessors, keyed "0" and "1",
    /// carry the consecutive tokens 100695529 and 100695530 and the same assembly record; jo builds
    /// an identical description.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ji(ComposablePartDefinition partDefinition)
    {
      // A one-element array serves as the IEnumerable result. A new array is created on every
      // call, so two calls never return the same instance.
      return new ImportDefinition[1]
      {
        CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// Has the same shape as ji but uses the tokens 100699047 and 100699048. jk and jl repeat this
    /// description literal for literal, so a change here does not reach them and each copy must be
    /// edited on its own.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jj(ComposablePartDefinition partDefinition)
    {
      // The partDefinition argument goes unchanged to CreateImportDefinition as its first
      // argument; nothing in this method reads or checks it.
      return new ImportDefinition[1]
      {
        CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// Builds a description identical in every literal to jj and jl, but returns its own fresh
    /// array on each call.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jk(ComposablePartDefinition partDefinition)
    {
      // The arguments alternate names and values. At the top level they are ContractName,
      // RequiredTypeIdentity and Accessors. Inside Accessors they are the index strings "0" and
      // "1". Inside each accessor they are MetadataToken and Assembly, and the Assembly entry
      // holds Location, TimeStamp and FullName.
      return new ImportDefinition[1]
      {
        CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// This is the third copy of the jj description, with the same contract, tokens and assembly
    /// record.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jl(ComposablePartDefinition partDefinition)
    {
      // Each accessor spells out its Assembly entry in full instead of sharing one value. Updating
      // that record therefore means editing both entries in every method that uses it.
      return new ImportDefinition[1]
      {
        CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// Uses the same ICompositionHost contract and two-accessor layout as ji. Both accessors,
    /// however, point to a different assembly record and use the tokens 100664676 and 100664677.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jm(ComposablePartDefinition partDefinition)
    {
      // This assembly record's Location, FullName and TimeStamp literal all differ from those in
      // the other methods, and both accessors repeat them identically.
      return new ImportDefinition[1]
      {
        CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100664676, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelCommon.DLL", "TimeStamp", 636931164296712371L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100664677, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelCommon.DLL", "TimeStamp", 636931164296712371L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// This is the only method that returns two imports: one for the ICompositionHost contract and
    /// one for the UdrTypeServiceProvider contract. Both are built against the same partDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jn(ComposablePartDefinition partDefinition)
    {
      // Here each Accessors value is a bare int[2] with no assembly record: 100667935 and
      // 100667936 for the first import, 100667937 and 100667938 for the second.
      // CreateImportDefinition therefore receives two different Accessors shapes across this
      // class. Array order fixes the enumeration order, so the host import comes before the
      // provider import.
      return new ImportDefinition[2]
      {
        CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[2]
        {
          100667935,
          100667936
        })),
        CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.VI.SourceModel.UdrTypeServiceProvider", "RequiredTypeIdentity", "NationalInstruments.VI.SourceModel.UdrTypeServiceProvider", "Accessors", new int[2]
        {
          100667937,
          100667938
        }))
      };
    }
    /// <summary>
    /// Duplicates ji exactly, with the same contract, the tokens 100695529 and 100695530, and the
    /// same assembly record for both accessors.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jo(ComposablePartDefinition partDefinition)
    {
      // Like every other method here, it allocates a new single-element array on each call.
      return new ImportDefinition[1]
      {
        CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931164299229218L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
      };
    }
    /// <summary>
    /// Builds one ICompositionHost import that uses the bare int array form of Accessors, with
    /// tokens 100668268 and 100668269.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jp(ComposablePartDefinition partDefinition)
    {
      // As in jn, the pair of ints is the whole Accessors value. Its two tokens are consecutive,
      // like every other accessor pair in this class.
      return new ImportDefinition[1]
      {
        CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[2]
        {
          100668268,
          100668269
        }))
      };
    }
}
