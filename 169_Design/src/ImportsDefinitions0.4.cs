/*
 * Builds composition import definitions from fixed data: each GetImportsN method takes a
 * ComposablePartDefinition, passes it with a nested key/value description to
 * CachingStub0.CreateImportDefinition, and returns the result as a one-element array. The
 * description is built by nesting StandardDictionaryGeneratorStub calls and gives a contract name,
 * a required type identity and accessor data. GetImports6 through GetImports13 pass identical
 * descriptions, while GetImports14 gives Accessors as a plain int array. The methods share no
 * state and read no fields, so they can be called in any order and any number of times.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// This class is used to provide a set of import definition factory methods.
/// </summary>
internal static partial class ImportsDefinitions0
{
  /// <summary>
  /// Produces the import list for the part definition cpd; cpd is not checked or changed here but
  /// handed straight to CachingStub0.CreateImportDefinition, so any handling of a null cpd happens
  /// there.
  /// </summary>
  internal static IEnumerable<ImportDefinition> GetImports6(ComposablePartDefinition cpd)
  {
    // Each call allocates a new array and a new description, so callers never share the returned
    // sequence; the array always holds exactly one ImportDefinition.
    return new ImportDefinition[] {
      CachingStub0.CreateImportDefinition(cpd, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
        )))
    };
  }

  /// <summary>
  /// Builds an import whose description matches GetImports6 key for key and value for value, so for
  /// the same cpd the two methods hand CachingStub0 the same input.
  /// </summary>
  internal static IEnumerable<ImportDefinition> GetImports7(ComposablePartDefinition cpd)
  {
    // The contract name and required type identity are the same string, and Accessors holds two
    // entries keyed "0" and "1" that differ only in their MetadataToken; the assembly record is
    // written out in full inside each entry.
    return new ImportDefinition[] {
      CachingStub0.CreateImportDefinition(cpd, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
        )))
    };
  }

  /// <summary>
  /// Same description as GetImports6 and GetImports7; nothing is shared between these methods, so a
  /// change to the contract or accessor data must be repeated in every one of them to keep them
  /// alike.
  /// </summary>
  internal static IEnumerable<ImportDefinition> GetImports8(ComposablePartDefinition cpd)
  {
    // The (object) casts box the token as an Int32 and the timestamp as an Int64, so code that
    // reads these values back out of the description must unbox them as exactly those types or get
    // an InvalidCastException.
    return new ImportDefinition[] {
      CachingStub0.CreateImportDefinition(cpd, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
        )))
    };
  }

  /// <summary>
  /// Returns one import built from the same description as GetImports6, using cpd only as the
  /// owning part passed through to CachingStub0.
  /// </summary>
  internal static IEnumerable<ImportDefinition> GetImports9(ComposablePartDefinition cpd)
  {
    // Key order inside each StandardDictionaryGeneratorStub call is name then value, in pairs; an
    // odd argument count or a swapped pair would shift every later key and value.
    return new ImportDefinition[] {
      CachingStub0.CreateImportDefinition(cpd, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
        )))
    };
  }

  /// <summary>
  /// Repeats the GetImports6 description unchanged; the only difference between these methods is
  /// which one a caller selects, not the import data handed to CachingStub0.
  /// </summary>
  internal static IEnumerable<ImportDefinition> GetImports10(ComposablePartDefinition cpd)
  {
    // The "Assembly" record pairs a file location, a numeric timestamp and a full assembly name;
    // all three are literals, so nothing here is looked up from the loaded assemblies at run time.
    return new ImportDefinition[] {
      CachingStub0.CreateImportDefinition(cpd, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
        )))
    };
  }

  /// <summary>
  /// Builds one import from the shared contract description, again with two accessor entries keyed
  /// "0" and "1".
  /// </summary>
  internal static IEnumerable<ImportDefinition> GetImports11(ComposablePartDefinition cpd)
  {
    // As in the other methods, the array literal is returned directly, so the IEnumerable the
    // caller sees is an ImportDefinition[] of length one and could be cast back to an array.
    return new ImportDefinition[] {
      CachingStub0.CreateImportDefinition(cpd, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
        )))
    };
  }

  /// <summary>
  /// Identical in behavior to GetImports6; no argument other than cpd varies between calls, so
  /// repeated calls for one cpd pass CachingStub0 equal input each time.
  /// </summary>
  internal static IEnumerable<ImportDefinition> GetImports12(ComposablePartDefinition cpd)
  {
    // Accessors here uses the nested form with tokens and assembly records, unlike GetImports14,
    // so consumers of these descriptions see two different runtime types under the same key.
    return new ImportDefinition[] {
      CachingStub0.CreateImportDefinition(cpd, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
        )))
    };
  }

  /// <summary>
  /// Last of the methods that share the nested accessor description; it forwards cpd and returns a
  /// fresh one-element array.
  /// </summary>
  internal static IEnumerable<ImportDefinition> GetImports13(ComposablePartDefinition cpd)
  {
    // The two accessor entries are built by separate calls, so they are distinct objects even
    // though their assembly records hold equal values.
    return new ImportDefinition[] {
      CachingStub0.CreateImportDefinition(cpd, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", (object)100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", (object)636931158113700368L,
              "FullName", @"NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))
        )))
    };
  }

  /// <summary>
  /// Builds an import for the same contract name and type identity as the other methods, but
  /// describes its accessors by two bare int values with no assembly record attached.
  /// </summary>
  internal static IEnumerable<ImportDefinition> GetImports14(ComposablePartDefinition cpd)
  {
    // Accessors is an int[] here instead of a nested description, so any code reading this key
    // must handle an int array as well as the keyed form used by GetImports6 through GetImports13.
    return new ImportDefinition[] {
      CachingStub0.CreateImportDefinition(cpd, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", new int[] {100664991, 100664992}))
    };
  }
}
