/*
 * Builds import definitions for composition parts through seventeen static methods. Each method
 * takes a ComposablePartDefinition, hands it to CachingStub0.CreateImportDefinition together with
 * a nested key/value description, and returns the resulting ImportDefinition as a one-element
 * sequence. Every method here passes the same description: ContractName and RequiredTypeIdentity
 * are both NationalInstruments.Composition.ICompositionHost, and an Accessors entry holds two
 * numbered items, each with a metadata token and an assembly record. The class has no fields, so
 * nothing is shared between calls and they may be made in any order. The only input that varies is
 * cpd, which is passed unchanged to the creation call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
  /// <summary>
  /// Returns a new one-element array on every call, typed as IEnumerable&lt;ImportDefinition&gt;.
  /// Because the array is allocated here each time, a caller that casts the result back to an array
  /// and overwrites its element does not change what later calls to od return.
  /// </summary>
  internal static IEnumerable<ImportDefinition> od(ComposablePartDefinition cpd)
  {
    // The arguments to StandardDictionaryGeneratorStub.d and .c are written as alternating key and
    // value pairs. The outer d call gets three pairs (ContractName, RequiredTypeIdentity,
    // Accessors), the Accessors c call gets two pairs keyed "0" and "1", and each of those gets
    // two pairs (MetadataToken, Assembly). When editing, keep every key directly before its value.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Uses the same description as od, so the import it yields differs from od's only through the
  /// cpd passed in. This method does no null check on cpd; any handling of a null part is left to
  /// CachingStub0.CreateImportDefinition.
  /// </summary>
  internal static IEnumerable<ImportDefinition> oe(ComposablePartDefinition cpd)
  {
    // The two Accessors items differ only in MetadataToken: 100663930 under "0" and 100663931
    // under "1", one apart. Their Assembly records carry the same three pairs: Location, TimeStamp
    // and FullName.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Reads nothing but its own literals and cpd. Calling it twice with the same cpd therefore
  /// passes equal argument values to the creation call both times.
  /// </summary>
  internal static IEnumerable<ImportDefinition> of(ComposablePartDefinition cpd)
  {
    // Each value is boxed through an (object) cast. The tokens are boxed as int, and the TimeStamp
    // is boxed as long because of the L suffix; that value is far beyond int's range, so it could
    // not be written as an int literal anyway. Code that unboxes these values must use the same
    // types, because unboxing a boxed long as int throws InvalidCastException.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Wraps the created definition in an ImportDefinition[1] and upcasts it. Arrays implement
  /// IEnumerable&lt;T&gt;, so the cast is a reference conversion and makes no copy.
  /// </summary>
  internal static IEnumerable<ImportDefinition> og(ComposablePartDefinition cpd)
  {
    // ContractName and RequiredTypeIdentity hold the identical string
    // NationalInstruments.Composition.ICompositionHost. Editing one without the other would leave
    // the description naming two different types.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Each sibling method writes out its own copy of these literals rather than sharing a field or
  /// helper. A change to the contract, the tokens or the assembly data must therefore be repeated
  /// in every method that should keep producing the same import.
  /// </summary>
  internal static IEnumerable<ImportDefinition> oh(ComposablePartDefinition cpd)
  {
    // FullName follows the standard .NET assembly display-name form, with Version, Culture and
    // PublicKeyToken parts, and Location is a file path string. Both are plain literals, so this
    // method does not check them against any loaded assembly or file.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Always returns exactly one element, never an empty sequence, so a caller iterating the result
  /// sees a single item whatever the creation call returned for it.
  /// </summary>
  internal static IEnumerable<ImportDefinition> oi(ComposablePartDefinition cpd)
  {
    // The Accessors item keys are the strings "0" and "1", not integers, and they are given in
    // that order. Any lookup by position has to use the string form.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// The parameter cpd is the method's only input. The method itself stores no reference to it
  /// after returning.
  /// </summary>
  internal static IEnumerable<ImportDefinition> oj(ComposablePartDefinition cpd)
  {
    // Only the outer d result is cast to IDictionary<string, object> before being passed on. The
    // nested c and d results are cast only to object, so this call site does not fix their static
    // type.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Produces the same single import description as the methods above, for the given cpd. The
  /// method allocates a fresh result array on each call.
  /// </summary>
  internal static IEnumerable<ImportDefinition> ok(ComposablePartDefinition cpd)
  {
    // Trace through the nesting for item "0": Accessors, then "0", then MetadataToken gives
    // 100663930. Following Accessors, then "0", then Assembly, then FullName gives the
    // NationalInstruments.PanelRuntime display name.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Stateless like every method in this class. Calling it before or after any sibling method
  /// changes neither its arguments nor its output array.
  /// </summary>
  internal static IEnumerable<ImportDefinition> ol(ComposablePartDefinition cpd)
  {
    // The TimeStamp value 636931164296889025L appears in both Assembly records. Changing it in one
    // record and not the other would make the two accessor items describe the assembly
    // differently.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Returns its result as IEnumerable&lt;ImportDefinition&gt; rather than as an array. Callers
  /// that need indexing must convert it or cast it back.
  /// </summary>
  internal static IEnumerable<ImportDefinition> om(ComposablePartDefinition cpd)
  {
    // Trace through the nesting for item "1": Accessors, then "1", then MetadataToken gives
    // 100663931, which is 100663930 + 1. Its Assembly record matches item "0" pair for pair.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Takes cpd and passes it straight through as the first argument of the creation call. No other
  /// argument depends on it.
  /// </summary>
  internal static IEnumerable<ImportDefinition> oo(ComposablePartDefinition cpd)
  {
    // The description nests three levels deep: the outer entries, then the Accessors items "0" and
    // "1", then each item's Assembly record. Each level is built by its own d or c call.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Same contract, tokens and assembly data as every other method in the class. Only the method
  /// name tells a caller which one it invoked.
  /// </summary>
  internal static IEnumerable<ImportDefinition> op(ComposablePartDefinition cpd)
  {
    // The string literals use doubled backslashes inside ordinary (non-verbatim) strings, so each
    // \\ in the source becomes one backslash in the Location value.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Builds every argument inline on each call, so the nested key/value structure is rebuilt each
  /// time this method runs.
  /// </summary>
  internal static IEnumerable<ImportDefinition> oq(ComposablePartDefinition cpd)
  {
    // The MetadataToken literals fit in int, so they are boxed as Int32. The TimeStamp is boxed as
    // Int64, so code reading the two kinds of value must not treat them as the same numeric type.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Returns one import built from cpd. A null or empty result from the creation call would still
  /// be wrapped as the single array element here.
  /// </summary>
  internal static IEnumerable<ImportDefinition> os(ComposablePartDefinition cpd)
  {
    // Three keys are passed at the outer level, and Accessors is the only one whose value is
    // itself nested. ContractName and RequiredTypeIdentity are plain strings.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Has the same signature as its siblings, taking one ComposablePartDefinition and returning
  /// IEnumerable&lt;ImportDefinition&gt;, so any of these methods can be passed where a
  /// Func&lt;ComposablePartDefinition, IEnumerable&lt;ImportDefinition&gt;&gt; is expected.
  /// </summary>
  internal static IEnumerable<ImportDefinition> ot(ComposablePartDefinition cpd)
  {
    // Every value is passed as object after an explicit cast, so strings, ints and longs all reach
    // the c and d calls through the same object-typed parameters.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Returns a fresh array whose length is fixed at one. Adding a second import would mean growing
  /// the array initializer and adding another creation call.
  /// </summary>
  internal static IEnumerable<ImportDefinition> ou(ComposablePartDefinition cpd)
  {
    // The Location and FullName strings are repeated verbatim in both Assembly records. Keep them
    // identical when editing, or the two accessor items will point at different assemblies.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }

  /// <summary>
  /// Last of the seventeen methods, and identical in body to the rest. It takes cpd, forwards it,
  /// and returns a one-element sequence.
  /// </summary>
  internal static IEnumerable<ImportDefinition> ov(ComposablePartDefinition cpd)
  {
    // The description passed here matches, key for key and value for value, the one in od. The
    // single ImportDefinition returned depends only on cpd and on what
    // CachingStub0.CreateImportDefinition does with these arguments.
    return (IEnumerable<ImportDefinition>) new ImportDefinition[1]{ CachingStub0.CreateImportDefinition(cpd, (IDictionary<string, object>) StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", (object) "NationalInstruments.Composition.ICompositionHost", "Accessors", (object) StandardDictionaryGeneratorStub.c("0", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663930, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", (object) StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100663931, "Assembly", (object) StandardDictionaryGeneratorStub.d("Location", (object) "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-ko\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object) 636931164296889025L, "FullName", (object) "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
  }
}
