/*
 * Supplies import definitions for the Managed Extensibility Framework
 * (System.ComponentModel.Composition). Each static method takes a ComposablePartDefinition and
 * returns a one-element sequence holding the ImportDefinition that
 * CachingStub0.CreateImportDefinition builds for that part. The class declares no fields and the
 * methods read or write no shared state, so calls can come in any order and any number of times.
 * All seventeen methods pass the same literal arguments. The part definition handed in is the only
 * input that changes between calls.
 */
#nullable disable

using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using NationalInstruments.Core;

internal static partial class ImportsDefinitions0
{
  /// <summary>
  /// Returns the single import for the given part. The result comes entirely from
  /// CachingStub0.CreateImportDefinition, given partDefinition and one nested literal argument.
  /// Nullable checking is disabled in this file and partDefinition is not checked here, so a null
  /// part is handed on unchanged.
  /// </summary>
  internal static IEnumerable<ImportDefinition> ng(ComposablePartDefinition partDefinition)
  {
    // The array has a fixed length of 1, so callers enumerating the result see exactly one
    // ImportDefinition. The cast to IEnumerable<ImportDefinition> is a reference conversion that
    // arrays support, so no copy is made. A new array is created on every call.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Produces the same single import as ng: it passes identical literals and differs only in the
  /// part definition the caller supplies. Because each method spells out its own literals, editing
  /// this one leaves the others unchanged.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nh(ComposablePartDefinition partDefinition)
  {
    // The second argument is built by StandardDictionaryGeneratorStub.d from string names, each
    // followed by its value: "ContractName", "RequiredTypeIdentity" and "Accessors". ContractName
    // and RequiredTypeIdentity receive the same ICompositionHost type name, so both refer to one
    // interface.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Same construction as the methods above. The import it describes names the ICompositionHost
  /// contract and carries two accessor entries.
  /// </summary>
  internal static IEnumerable<ImportDefinition> ni(ComposablePartDefinition partDefinition)
  {
    // The keys are plain string literals, so a misspelled key still compiles. Any mismatch would
    // only show up when the resulting values are read, not when this method is called.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Returns a one-element sequence built from partDefinition and the shared set of
  /// ICompositionHost literals. No value is cached between calls.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nj(ComposablePartDefinition partDefinition)
  {
    // Under "Accessors", the nested c call lists two entries keyed "0" and "1". Each entry holds a
    // "MetadataToken" number and an "Assembly" value with "Location", "TimeStamp" and "FullName".
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Builds the same single ICompositionHost import for whatever part definition it is given. The
  /// output depends only on CachingStub0.CreateImportDefinition and its inputs.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nk(ComposablePartDefinition partDefinition)
  {
    // The two accessor entries differ only in their MetadataToken values. Entry "0" carries
    // 100663687 and entry "1" carries 100663688, which is one higher. Their Assembly values are
    // identical: the same location, timestamp and full name.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Same shape as ng. It takes one part definition and returns an array of length 1 typed as
  /// IEnumerable&lt;ImportDefinition&gt;.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nl(ComposablePartDefinition partDefinition)
  {
    // The TimeStamp literal carries an L suffix, so it is passed as a long rather than an int. The
    // MetadataToken values have no suffix and stay int literals.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Returns the single ICompositionHost import for the given part, built with the same literals as
  /// the other methods in this class.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nm(ComposablePartDefinition partDefinition)
  {
    // The "0" and "1" keys under "Accessors" are strings, not integers. Whatever reads this
    // structure sees them as text keys.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Same construction again. It uses no instance data and holds no state, so the result depends
  /// only on partDefinition and what CreateImportDefinition returns for it.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nn(ComposablePartDefinition partDefinition)
  {
    // The Assembly value is built with d, while the accessor entries and the Accessors list are
    // built with c. Keep that pairing when adding or changing entries, because the two calls are
    // not interchangeable in the shown code.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Produces one ImportDefinition for the ICompositionHost contract, wrapped in a fixed
  /// one-element array.
  /// </summary>
  internal static IEnumerable<ImportDefinition> no(ComposablePartDefinition partDefinition)
  {
    // Both accessor entries carry the same Location path, TimeStamp and FullName. Changing the
    // assembly details here means changing them in both entries, and in each sibling method, for
    // the methods to stay alike.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Same single import as the other methods. The part definition is forwarded unchanged as the
  /// first argument to CreateImportDefinition.
  /// </summary>
  internal static IEnumerable<ImportDefinition> np(ComposablePartDefinition partDefinition)
  {
    // Exactly one ImportDefinition is returned. Returning an empty array would give the part no
    // imports, and adding a second element would give it two.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Returns the one-element import sequence for the given part, built from the same ContractName,
  /// RequiredTypeIdentity and Accessors literals.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nq(ComposablePartDefinition partDefinition)
  {
    // The FullName string gives the assembly's name, culture and public key token in one value. It
    // is kept as a single string, not split into separate keys.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Same construction as the methods above. Each call allocates a fresh array and a fresh set of
  /// nested arguments.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nr(ComposablePartDefinition partDefinition)
  {
    // The accessor list has exactly two entries, "0" and "1". Their MetadataToken numbers,
    // 100663687 and 100663688, are the only values that tell them apart.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Produces the standard single ICompositionHost import for the part passed in.
  /// </summary>
  internal static IEnumerable<ImportDefinition> ns(ComposablePartDefinition partDefinition)
  {
    // The Location literal uses doubled backslashes because it is a regular, not verbatim, C#
    // string. Each pair stands for one backslash in the stored path.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Same single-import construction. No argument other than partDefinition varies, so two calls
  /// with the same part pass identical inputs to CreateImportDefinition.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nt(ComposablePartDefinition partDefinition)
  {
    // ContractName and RequiredTypeIdentity are given the same type name. Changing one without the
    // other would make them name different types.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Returns the one-element ImportDefinition sequence for the given part using the shared
  /// ICompositionHost literals.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nu(ComposablePartDefinition partDefinition)
  {
    // The nested arguments nest four levels deep: the outer d call, the Accessors list from c,
    // each accessor entry from c, and each Assembly value from d.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Same construction as the other methods, with no branches and no dependence on prior calls.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nv(ComposablePartDefinition partDefinition)
  {
    // Wraps a single CreateImportDefinition result. Any exception that call raises propagates
    // straight out, because nothing here catches it.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// The last of the seventeen methods, each building the same single ICompositionHost import from
  /// its part definition.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nw(ComposablePartDefinition partDefinition)
  {
    // The literals match every sibling method exactly: both MetadataToken values, the assembly
    // details and the contract name. Comparing the methods side by side shows any accidental
    // divergence.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName",
        "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity",
        "NationalInstruments.Composition.ICompositionHost",
        "Accessors",
        StandardDictionaryGeneratorStub.c(
          "0",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663687,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1",
          StandardDictionaryGeneratorStub.c(
            "MetadataToken",
            100663688,
            "Assembly",
            StandardDictionaryGeneratorStub.d(
              "Location",
              "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp",
              636728970489981506L,
              "FullName",
              "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }
}
