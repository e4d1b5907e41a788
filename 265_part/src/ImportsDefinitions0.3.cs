/*
 * Describes, for System.ComponentModel.Composition, the imports of several part definitions, each
 * of which requires one composition-host contract. Every entry point forwards its parent part to
 * CompositionHostImport, which returns a single import whose contract name and required type
 * identity are the same string. Six entry points supply identical accessor data built by
 * PanelRuntimeAccessors from two metadata tokens and one assembly description, while od supplies a
 * bare array of two other tokens instead.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
  private const string CompositionHostContract = "NationalInstruments.Composition.ICompositionHost";
  private const string PanelRuntimeLocation = "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL";
  private const string PanelRuntimeFullName = "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";

  internal static IEnumerable<ImportDefinition> nx(ComposablePartDefinition parent)
  {
    return CompositionHostImport(parent, PanelRuntimeAccessors());
  }
  
  internal static IEnumerable<ImportDefinition> ny(ComposablePartDefinition parent)
  {
    return CompositionHostImport(parent, PanelRuntimeAccessors());
  }
  
  internal static IEnumerable<ImportDefinition> nz(ComposablePartDefinition parent)
  {
    return CompositionHostImport(parent, PanelRuntimeAccessors());
  }
  
  internal static IEnumerable<ImportDefinition> oa(ComposablePartDefinition parent)
  {
    return CompositionHostImport(parent, PanelRuntimeAccessors());
  }
  
  internal static IEnumerable<ImportDefinition> ob(ComposablePartDefinition parent)
  {
    return CompositionHostImport(parent, PanelRuntimeAccessors());
  }
  
  internal static IEnumerable<ImportDefinition> oc(ComposablePartDefinition parent)
  {
    return CompositionHostImport(parent, PanelRuntimeAccessors());
  }
  
  /// <summary>
  /// Unlike the other entry points, the accessors here are raw tokens without any assembly
  /// description.
  /// </summary>
  internal static IEnumerable<ImportDefinition> od(ComposablePartDefinition parent)
  {
    return CompositionHostImport(parent, new int[] { 100664878, 100664879 });
  }

  private static IEnumerable<ImportDefinition> CompositionHostImport(ComposablePartDefinition parent, object accessors)
  {
    // Always one element, so every caller gets exactly one import for the host contract.
    var  __result = new ImportDefinition[1];
    __result[0] = CachingStub0.CreateImportDefinition(parent, StandardDictionaryGeneratorStub.d(
      "ContractName", CompositionHostContract,
      "RequiredTypeIdentity", CompositionHostContract,
      "Accessors", accessors));
    return  __result;
  }

  private static object PanelRuntimeAccessors()
  {
    // Keys "0" and "1" order the two accessors, and fresh entries are built on each call.
    return StandardDictionaryGeneratorStub.c("0", PanelRuntimeAccessor(100663687), "1", PanelRuntimeAccessor(100663688));
  }

  private static object PanelRuntimeAccessor(int metadataToken)
  {
    return StandardDictionaryGeneratorStub.c("MetadataToken", (object)metadataToken, "Assembly", PanelRuntimeAssembly());
  }

  /// <summary>
  /// Ties the tokens to one assembly by its location, a fixed timestamp and its full name.
  /// </summary>
  private static object PanelRuntimeAssembly()
  {
    return StandardDictionaryGeneratorStub.d(
      "Location", PanelRuntimeLocation,
      "TimeStamp", (object)636728970489981506L,
      "FullName", PanelRuntimeFullName);
  }
}
