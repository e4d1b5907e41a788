/*
 * Builds import definitions for composable parts. Each method takes a ComposablePartDefinition,
 * passes it together with a nested key and value description to
 * CachingStub0.CreateImportDefinition, and returns the result as the only element of a new array.
 * Every method in the class builds the same description. It names one contract whose contract name
 * and required type identity are the same type name. It also holds an Accessors entry with two
 * items, and each item pairs a metadata token with a description of one assembly. The methods
 * share no state and need no call order, and each call rebuilds the whole argument tree from
 * literals.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
  /// <summary>
  /// Returns a sequence of exactly one import definition for the given part. The part is not
  /// inspected here and is handed straight to CreateImportDefinition, so whatever happens on a null
  /// part is decided by that call alone.
  /// </summary>
  internal static IEnumerable<ImportDefinition> mp(ComposablePartDefinition part)
  {
    // A new one-element array is allocated on every call, so nothing is cached by this method. Two
    // calls with the same part give two distinct arrays, and a caller that changes its array does
    // not affect later calls. The blank line inside the initializer has no effect on the array.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Builds the same import description as mp, down to every literal. Each method holds its own
  /// copy, so an edit to one method leaves the others unchanged. If all the parts are meant to
  /// import the same contract, the same edit has to be made in every method of this class.
  /// </summary>
  internal static IEnumerable<ImportDefinition> mq(ComposablePartDefinition part)
  {
    // The argument tree is evaluated from the inside out. The assembly descriptions are built
    // first, then the two accessor items, then the Accessors value, then the outer description,
    // and CreateImportDefinition runs last. If any of these calls throws, the exception leaves the
    // method and no array is returned.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Gives the same single import as the other methods here. The contract name and the required
  /// type identity carry the identical string, so changing one without the other makes the two keys
  /// name different types.
  /// </summary>
  internal static IEnumerable<ImportDefinition> mr(ComposablePartDefinition part)
  {
    // Each call to d and c is written as alternating arguments: a string key followed by its
    // value. An edit that drops or adds a single argument shifts every later pair, so keys and
    // values have to be added or removed in twos.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Like the other methods, this one is static and reads no fields. It can be called from any
  /// thread without touching shared state in this class, although what CreateImportDefinition does
  /// with shared state is up to that method.
  /// </summary>
  internal static IEnumerable<ImportDefinition> ms(ComposablePartDefinition part)
  {
    // The call helpers alternate in a fixed pattern. The outer description uses d, the Accessors
    // value and each of its items use c, and each Assembly value uses d again. An edit should keep
    // each helper in the same position.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Returns the same one-element sequence as the other methods. The return type is
  /// IEnumerable&lt;ImportDefinition&gt;, so callers see only the enumerable view, even though the
  /// object behind it is an array.
  /// </summary>
  internal static IEnumerable<ImportDefinition> mt(ComposablePartDefinition part)
  {
    // The Accessors value holds two items under the string keys "0" and "1", not numeric keys.
    // Their metadata tokens are 100663687 and 100663688, which are one apart. Both items carry the
    // same assembly description.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Builds the same import as mp. Only the metadata token differs between the two accessor items,
  /// so a change to the assembly description has to be applied to both items, or they will describe
  /// different assemblies.
  /// </summary>
  internal static IEnumerable<ImportDefinition> mu(ComposablePartDefinition part)
  {
    // The Location strings are verbatim literals, written with @, so their backslashes are kept as
    // plain characters. Without the @, the backslash sequences would be read as escape sequences,
    // and that would either fail to compile or change the text.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Gives the same result as every other method in the class. Each call rebuilds the description
  /// and calls CreateImportDefinition again, so the cost of building the description is paid per
  /// call.
  /// </summary>
  internal static IEnumerable<ImportDefinition> mv(ComposablePartDefinition part)
  {
    // TimeStamp is a long literal with the L suffix. Removing the suffix still compiles, because
    // the value does not fit in an int and is typed as long anyway. However, the boxed value then
    // stays a long only by that rule.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// The same import again. The part argument is the only input that varies between calls, and it
  /// reaches CreateImportDefinition unchanged as that call's first argument.
  /// </summary>
  internal static IEnumerable<ImportDefinition> mw(ComposablePartDefinition part)
  {
    // FullName is a single string that combines the assembly's simple name, version, culture and
    // public key token. These are literals, so if the referenced assembly is rebuilt with
    // different values, this text does not follow on its own and has to be edited by hand.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Identical output to mp. Because this method has its own copy of the literals, a search and
  /// replace across the class must reach all of the methods, or the parts will end up importing
  /// differently described contracts.
  /// </summary>
  internal static IEnumerable<ImportDefinition> mx(ComposablePartDefinition part)
  {
    // The Assembly value in each item has three keys: Location, TimeStamp and FullName. The same
    // three values appear in both items, so the two items can differ only in MetadataToken unless
    // the literals are edited.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Returns one import definition built for the given part. The array is never empty, so a caller
  /// that takes the first element always finds one, provided that CreateImportDefinition returns
  /// without throwing.
  /// </summary>
  internal static IEnumerable<ImportDefinition> my(ComposablePartDefinition part)
  {
    // The contract strings and the type inside FullName are written separately. The contract name
    // refers to a type by its full name, while the Assembly entries name the assembly by path and
    // by its strong name.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Same single import as the other methods. There are no branches in this method, so every call
  /// with any part goes through the same construction, with no case that depends on the input.
  /// </summary>
  internal static IEnumerable<ImportDefinition> mz(ComposablePartDefinition part)
  {
    // The key strings must be spelled exactly as written, with the same casing, for example
    // ContractName, RequiredTypeIdentity, Accessors, MetadataToken and Assembly. No constants
    // guard these strings, so a typo compiles without error.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Builds the same description as mp. The method does not check what CreateImportDefinition
  /// returns, and places the result in the array as it is.
  /// </summary>
  internal static IEnumerable<ImportDefinition> na(ComposablePartDefinition part)
  {
    // The two metadata tokens are int literals, while TimeStamp is a long. If a token were written
    // with an L suffix, it would be passed as a different boxed type than the other token.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Returns the same one-element sequence. The method is internal, so it can be reached from
  /// anywhere in its own assembly, but nothing in this class calls it.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nb(ComposablePartDefinition part)
  {
    // Both Assembly descriptions repeat the same Location, TimeStamp and FullName. Keeping them
    // identical within each method, and across all methods, keeps every accessor item describing
    // the same assembly.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Same import as the others. Any change to the contract name should be matched in
  /// RequiredTypeIdentity in this method as well.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nc(ComposablePartDefinition part)
  {
    // The whole description, including both accessor items, goes in as the second argument of
    // CreateImportDefinition, so that single call receives everything this method knows about the
    // import.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Produces the same array contents as mp for the same part. Array identity differs from call to
  /// call, so callers should not compare results by reference.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nd(ComposablePartDefinition part)
  {
    // Everything except the part is a compile-time literal. Because of this, the description never
    // depends on machine state at run time, even though one of its values is a file path.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Same single import. Any exception raised while the arguments are being built or used passes
  /// straight to the caller, because this method has no try block.
  /// </summary>
  internal static IEnumerable<ImportDefinition> ne(ComposablePartDefinition part)
  {
    // The order of keys inside each call matches the order used in every other method of this
    // class. Keeping that order makes the copies easy to compare line by line.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }

  /// <summary>
  /// Returns the same one-element sequence as every other method in the class, built from the same
  /// literals.
  /// </summary>
  internal static IEnumerable<ImportDefinition> nf(ComposablePartDefinition part)
  {
    // This copy has the same structure as the others: an outer description with ContractName,
    // RequiredTypeIdentity and Accessors, and two accessor items keyed "0" and "1", each holding a
    // MetadataToken and an Assembly entry.
    return new[]
                         {
                           
                             CachingStub0.CreateImportDefinition(
                               part,
                               StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636728966453295423L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                         };
  }
}
