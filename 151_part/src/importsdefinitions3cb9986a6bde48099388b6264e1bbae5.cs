/*
 * Supplies MEF import definitions for composable parts, with one static method per part that takes
 * the part's ComposablePartDefinition and returns a new ImportDefinition array. Each import is
 * built by passing that definition, plus a key/value argument list, to
 * CachingStub0.CreateImportDefinition. The list always holds a contract name and a matching
 * required type identity, then per-import options such as cardinality, metadata keys, creation
 * policy or member type, and accessor data. The methods share no state and can be called in any
 * order. EntryPoint separately exposes a constant root string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ImportsDefinitions0
{
   /// <summary>
   /// Builds one import whose contract name and required type identity are the same string.
   /// ImportCardinality.ZeroOrMore means any number of matching exports, including none, satisfies
   /// it.
   /// </summary>
   internal static IEnumerable<ImportDefinition> ma(ComposablePartDefinition definition)
   {
      // RequiredMetadataKeys and RequiredMetadataTypes are parallel arrays, so the key at index i
      // pairs with the type at index i: here two keys, both typed "string". A new key needs a type
      // at the same position. Accessors is a flat array of two ints, not the nested "0"/"1"
      // entries used by mb, me and mf.
      return new ImportDefinition[] {
         CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.g("ContractName", "NationalInstruments.Dfir.IPropertyNodeFilter", "RequiredTypeIdentity", "NationalInstruments.Dfir.IPropertyNodeFilter", "RequiredMetadataKeys", new string[] { "SupportedProxyTypeName", "UniqueIdentifier" }, "RequiredMetadataTypes", new string[] { "string", "string" }, "Cardinality", ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100663332, 100663333 }))


      };
   }
   /// <summary>
   /// Builds one import and passes no Cardinality or RequiredCreationPolicy entries, unlike ma and
   /// mf.
   /// </summary>
   internal static IEnumerable<ImportDefinition> mb(ComposablePartDefinition definition)
   {
      // Accessors is nested: keys "0" and "1" each map to a metadata token plus an assembly entry
      // given by location, timestamp and full name. Both entries name the same assembly and use
      // consecutive tokens.
      return new ImportDefinition[] {
         CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100664676, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelCommon.DLL", "TimeStamp", 636931158113611066L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100664677, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelCommon.DLL", "TimeStamp", 636931158113611066L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))


      };
   }
   /// <summary>
   /// Uses the same contract as mb, but gives its accessor as a single int and adds
   /// MemberTypes.Field under the key "MembertType". It does not use the two-entry assembly form.
   /// </summary>
   internal static IEnumerable<ImportDefinition> mc(ComposablePartDefinition definition)
   {
      return new ImportDefinition[] {
         CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "MembertType", MemberTypes.Field, "Accessors", 67109399))


      };
   }
   /// <summary>
   /// Has the same shape as mc, with the same contract and member type; only the accessor int
   /// differs.
   /// </summary>
   internal static IEnumerable<ImportDefinition> md(ComposablePartDefinition definition)
   {
      return new ImportDefinition[] {
         CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "MembertType", MemberTypes.Field, "Accessors", 67109426))


      };
   }
   /// <summary>
   /// Has the same layout as mb, with both accessor entries pointing at one other assembly entry
   /// and consecutive tokens.
   /// </summary>
   internal static IEnumerable<ImportDefinition> me(ComposablePartDefinition definition)
   {
      return new ImportDefinition[] {
         CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))


      };
   }
   /// <summary>
   /// Returns two imports, each with its own contract and its own "0"/"1" accessor pair.
   /// </summary>
   internal static IEnumerable<ImportDefinition> mf(ComposablePartDefinition definition)
   {
      // Both imports combine ZeroOrMore with CreationPolicy.Shared. Only exports usable under a
      // shared policy can match, and any count of them, including none, is accepted.
      return new ImportDefinition[] {
         CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.f("ContractName", "NationalInstruments.SourceModel.IGroupedControl", "RequiredTypeIdentity", "NationalInstruments.SourceModel.IGroupedControl", "RequiredCreationPolicy", CreationPolicy.Shared, "Cardinality", ImportCardinality.ZeroOrMore, "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100664429, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelCommon.DLL", "TimeStamp", 636931158113611066L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100664430, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelCommon.DLL", "TimeStamp", 636931158113611066L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))), CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.f("ContractName", "NationalInstruments.SourceModel.IHasGroupedControls", "RequiredTypeIdentity", "NationalInstruments.SourceModel.IHasGroupedControls", "RequiredCreationPolicy", CreationPolicy.Shared, "Cardinality", ImportCardinality.ZeroOrMore, "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100664431, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelCommon.DLL", "TimeStamp", 636931158113611066L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100664432, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelCommon.DLL", "TimeStamp", 636931158113611066L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))


      };
   }
}
/// <summary>
/// Is public, unlike the internal ImportsDefinitions0, and holds no state.
/// </summary>
public static class EntryPoint
{
   /// <summary>
   /// Returns the literal "0" on every call, with no lookup and no dependence on the import methods
   /// above.
   /// </summary>
   public static String GetRootStub()
   {
      return "0";
   }
}
