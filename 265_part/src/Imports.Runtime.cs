/*
 * Builds MEF import definitions: each static method takes a ComposablePartDefinition and returns a
 * one-element array that describes a single dependency of that part. Every one of the seventeen
 * methods builds its description the same way. Nested StandardDictionaryGeneratorStub calls
 * assemble a contract name, a required type identity and an Accessors table. That data and the
 * part definition then go to CachingStub0.CreateImportDefinition. No state is kept between calls
 * and no call order is needed, because each call rebuilds all of its data from literals and
 * returns a new array.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
  /// <summary>
  /// Takes the part definition that the import will belong to and passes it straight through.
  /// Nothing here reads or checks it, so how a null part is handled is up to
  /// CreateImportDefinition. The declared result is IEnumerable, so callers should only enumerate
  /// it rather than rely on it being an array.
  /// </summary>
  internal static IEnumerable<ImportDefinition> rm(ComposablePartDefinition partDefinition)
  {
    // A new one-element array is built on every call, so two calls never share the array itself.
    // Whether the element inside is also new is decided by CreateImportDefinition, not here.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Returns the same description as rm: the same contract name, type identity and two accessor
  /// entries. Only the part definition passed in differs between callers. A change to one copy
  /// would make that part's import match different exports than the other copies do.
  /// </summary>
  internal static IEnumerable<ImportDefinition> rn(ComposablePartDefinition partDefinition)
  {
    // The contract name and the required type identity are the same string. In MEF contract
    // matching, an export must agree with the contract name and, where a type identity is
    // required, carry that identity in its metadata. Keeping both strings equal lets an export
    // registered under the interface's full name pass both checks.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Each call gives one part exactly one import. A part that needs a second dependency would need
  /// a second array element, not a second entry inside this description.
  /// </summary>
  internal static IEnumerable<ImportDefinition> ro(ComposablePartDefinition partDefinition)
  {
    // Accessors holds two entries, keyed by the strings "0" and "1" rather than by integers, so
    // anything reading this table must look them up as text. Each entry pairs a MetadataToken with
    // an Assembly description.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Identical body to the methods above. Because every value is a literal repeated in each body
  /// rather than a shared constant, an edit made here alone leaves the other methods describing the
  /// old values.
  /// </summary>
  internal static IEnumerable<ImportDefinition> rp(ComposablePartDefinition partDefinition)
  {
    // A .NET metadata token identifies a member only inside one module, which is why each token
    // travels with a full assembly description. The two tokens here, 100663930 and 100663931,
    // differ by one, and both entries name the same assembly.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Keeps the same shape as the other methods: a single import whose description comes entirely
  /// from literals, with the part definition as the only input.
  /// </summary>
  internal static IEnumerable<ImportDefinition> rq(ComposablePartDefinition partDefinition)
  {
    // The Assembly description has three keys: Location, TimeStamp and FullName. FullName uses the
    // standard .NET display form of a strong-named assembly (name, Version, Culture,
    // PublicKeyToken), so a change to the referenced assembly's version or signing key changes
    // this string.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Returns the same single import as its neighbours; the argument is forwarded untouched to
  /// CreateImportDefinition.
  /// </summary>
  internal static IEnumerable<ImportDefinition> rr(ComposablePartDefinition partDefinition)
  {
    // Location is an absolute Windows path written as a regular C# string literal, so each doubled
    // backslash stands for one backslash in the stored value. Being absolute, it points to a real
    // file only where that path exists.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Same description as the other methods, rebuilt from scratch on each call.
  /// </summary>
  internal static IEnumerable<ImportDefinition> rs(ComposablePartDefinition partDefinition)
  {
    // TimeStamp is written with the L suffix, so it is a 64-bit long literal. The value is stored
    // as given and nothing in this method interprets it.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// The tokens, location, timestamp and full name all describe one build of one assembly. If that
  /// assembly is rebuilt, its tokens can be renumbered, so these values should be regenerated
  /// together in every method rather than edited one at a time.
  /// </summary>
  internal static IEnumerable<ImportDefinition> rt(ComposablePartDefinition partDefinition)
  {
    // Both accessor entries carry character-for-character the same Assembly description. Editing
    // one without the other would make the two accessors point at different assemblies.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// No try or catch appears here, so anything that StandardDictionaryGeneratorStub or
  /// CreateImportDefinition throws goes straight to the caller of this method.
  /// </summary>
  internal static IEnumerable<ImportDefinition> ru(ComposablePartDefinition partDefinition)
  {
    // Only the part definition varies from call to call; the dictionary content is the same fixed
    // literal set as in the other methods.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Same single-import description as the others; nothing is cached in this class between calls.
  /// </summary>
  internal static IEnumerable<ImportDefinition> rv(ComposablePartDefinition partDefinition)
  {
    // Arguments are evaluated innermost first. The Assembly maps are built, then the accessor
    // entries, then Accessors, then the outer map, and only then is CreateImportDefinition
    // entered. If any inner call throws, CreateImportDefinition is never reached.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Repeats the shared description; only the method name distinguishes it from the others.
  /// </summary>
  internal static IEnumerable<ImportDefinition> rw(ComposablePartDefinition partDefinition)
  {
    // d builds the outer map and both Assembly maps, while c builds Accessors and each accessor
    // entry. Keep that pairing when editing, since the two helpers are not interchangeable at
    // these call sites as written.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Same import as its siblings: one contract, two accessors, one part definition passed through.
  /// </summary>
  internal static IEnumerable<ImportDefinition> rx(ComposablePartDefinition partDefinition)
  {
    // One argument list mixes value types: strings for names and paths, int literals for the
    // tokens, and a long for the timestamp. Code that reads these values back by type sees int for
    // MetadataToken and long for TimeStamp, so changing a literal's suffix changes the stored
    // type.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// The method is static and touches no fields, so each call depends only on its argument and on
  /// what the helpers it calls do.
  /// </summary>
  internal static IEnumerable<ImportDefinition> ry(ComposablePartDefinition partDefinition)
  {
    // The contract string is in the form of a full type name, which matches the usual MEF
    // convention of naming a contract after the type being imported.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Same one-element result. Callers see the elements in array order, which matters only if
  /// further imports are ever added here.
  /// </summary>
  internal static IEnumerable<ImportDefinition> rz(ComposablePartDefinition partDefinition)
  {
    // The outer map's key names (ContractName, RequiredTypeIdentity, Accessors) and the inner keys
    // (MetadataToken, Assembly, Location, TimeStamp, FullName) must be spelled exactly as whatever
    // reads the map expects, because they are plain strings that the compiler does not check.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// The part definition is forwarded unchanged, so the single import produced here is tied to
  /// whichever part the caller supplies.
  /// </summary>
  internal static IEnumerable<ImportDefinition> sa(ComposablePartDefinition partDefinition)
  {
    // Apart from the part definition, the data handed to CreateImportDefinition is identical to
    // that of every other method in this class.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Its name is the only thing that sets this method apart. Renaming it breaks any reference to it
  /// by that name, even though the description it returns stays the same.
  /// </summary>
  internal static IEnumerable<ImportDefinition> sb(ComposablePartDefinition partDefinition)
  {
    // Two accessor entries are given for one contract. Their order is fixed by the "0" and "1"
    // keys, not by any sort performed here.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }

  /// <summary>
  /// Last of the seventeen identical builders. A change to the shared contract, token or assembly
  /// values must be copied into every method body for all of them to keep describing the same
  /// import.
  /// </summary>
  internal static IEnumerable<ImportDefinition> sc(ComposablePartDefinition partDefinition)
  {
    // Returns the same one-element array of one import definition as the others; the array is
    // built fresh on this call.
    return new ImportDefinition[]
    {
      CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
        "ContractName", "NationalInstruments.Composition.ICompositionHost",
        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
        "Accessors", StandardDictionaryGeneratorStub.c(
          "0", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663930,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
          "1", StandardDictionaryGeneratorStub.c(
            "MetadataToken", 100663931,
            "Assembly", StandardDictionaryGeneratorStub.d(
              "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
              "TimeStamp", 636883056247577851L,
              "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
    };
  }
}
