/*
 * Builds hard-coded MEF import definitions. Each static method takes a ComposablePartDefinition
 * and assembles a nested string-keyed dictionary that describes one import. It hands both to
 * CachingStub0.CreateImportDefinition and returns the result as a one-element array. Each
 * dictionary holds a contract name, a required type identity and an Accessors map, whose entries
 * "0" and "1" each pair a MetadataToken with an Assembly dictionary. No state is shared between
 * methods or between calls, because every call allocates fresh dictionaries and a fresh array, so
 * the methods can be called in any order.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

using System.Collections.Generic;

/// <summary>
/// The six methods differ only in the pair of MetadataToken values they embed: bt and bw use one
/// pair, while bu, bv, bx and bz use another. Every method uses the same string for ContractName
/// and RequiredTypeIdentity. Every method also gives both accessor entries the same assembly
/// FullName, Location and TimeStamp.
/// </summary>
internal static class ImportsDefinitions0
{
	/// <summary>
	/// Returns one import definition whose Accessors map holds keys "0" and "1". Each key maps to a
	/// dictionary holding a MetadataToken and an Assembly dictionary with Location, TimeStamp and
	/// FullName, and the token pair here is the one bw repeats. The definition argument is passed
	/// through untouched, and this method does no validation of it or of the returned value.
	/// Whatever happens on a null definition is decided inside CachingStub0.CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bt(ComposablePartDefinition definition)
	{ return new ImportDefinition[] { CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>{ {"ContractName", "NationalInstruments.Composition.ICompositionHost" }, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" }, {"Accessors", new Dictionary <string, object> { { "0",new Dictionary<string, object> {{ "MetadataToken", 100699047 } , { "Assembly", new Dictionary <string, object> { { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, { "TimeStamp", 636883056249386820 }, { "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"} }} }}, { "1",new Dictionary<string, object> {{ "MetadataToken", 100699048 } , { "Assembly", new Dictionary <string, object> { { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, { "TimeStamp", 636883056249386820 }, { "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"} }} }} }} }) }; }
	/// <summary>
	/// Same shape as bt but with the second token pair. The dictionary it builds matches those in
	/// bv, bx and bz entry for entry, so editing one of these four without the others makes them
	/// diverge.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bu(ComposablePartDefinition definition)
	{ return new ImportDefinition[] { CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>{ {"ContractName", "NationalInstruments.Composition.ICompositionHost" }, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" }, {"Accessors", new Dictionary <string, object> { { "0",new Dictionary<string, object> {{ "MetadataToken", 100695529 } , { "Assembly", new Dictionary <string, object> { { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, { "TimeStamp", 636883056249386820 }, { "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"} }} }}, { "1",new Dictionary<string, object> {{ "MetadataToken", 100695530 } , { "Assembly", new Dictionary <string, object> { { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, { "TimeStamp", 636883056249386820 }, { "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"} }} }} }} }) }; }
	/// <summary>
	/// Builds exactly the same dictionary as bu, and the two differ only by name. Code that treats
	/// them as interchangeable depends on their literal values staying in sync.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bv(ComposablePartDefinition definition)
	{ return new ImportDefinition[] { CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>{ {"ContractName", "NationalInstruments.Composition.ICompositionHost" }, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" }, {"Accessors", new Dictionary <string, object> { { "0",new Dictionary<string, object> {{ "MetadataToken", 100695529 } , { "Assembly", new Dictionary <string, object> { { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, { "TimeStamp", 636883056249386820 }, { "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"} }} }}, { "1",new Dictionary<string, object> {{ "MetadataToken", 100695530 } , { "Assembly", new Dictionary <string, object> { { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, { "TimeStamp", 636883056249386820 }, { "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"} }} }} }} }) }; }
	/// <summary>
	/// Duplicates bt's dictionary, including its token pair under keys "0" and "1". Each call
	/// creates a new array and new nested dictionaries, so results from separate calls are distinct
	/// objects even when their contents are equal.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bw(ComposablePartDefinition definition)
	{ return new ImportDefinition[] { CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>{ {"ContractName", "NationalInstruments.Composition.ICompositionHost" }, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" }, {"Accessors", new Dictionary <string, object> { { "0",new Dictionary<string, object> {{ "MetadataToken", 100699047 } , { "Assembly", new Dictionary <string, object> { { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, { "TimeStamp", 636883056249386820 }, { "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"} }} }}, { "1",new Dictionary<string, object> {{ "MetadataToken", 100699048 } , { "Assembly", new Dictionary <string, object> { { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, { "TimeStamp", 636883056249386820 }, { "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"} }} }} }} }) }; }
	/// <summary>
	/// Repeats the bu payload. Key strings such as "ContractName", "Accessors", "MetadataToken" and
	/// "Assembly" are plain literals with no compile-time check, so a typo in any of them surfaces
	/// only when the dictionary is consumed.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bx(ComposablePartDefinition definition)
	{ return new ImportDefinition[] { CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>{ {"ContractName", "NationalInstruments.Composition.ICompositionHost" }, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" }, {"Accessors", new Dictionary <string, object> { { "0",new Dictionary<string, object> {{ "MetadataToken", 100695529 } , { "Assembly", new Dictionary <string, object> { { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, { "TimeStamp", 636883056249386820 }, { "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"} }} }}, { "1",new Dictionary<string, object> {{ "MetadataToken", 100695530 } , { "Assembly", new Dictionary <string, object> { { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, { "TimeStamp", 636883056249386820 }, { "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"} }} }} }} }) }; }
	/// <summary>
	/// Last of the four methods carrying the second token pair. Values are boxed into object-typed
	/// dictionaries, and their literal types decide the boxed types: the tokens fit in int and stay
	/// int, while the TimeStamp literal exceeds int and is stored as long. Any consumer that
	/// unboxes them must use those exact types.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bz(ComposablePartDefinition definition)
	{ return new ImportDefinition[] { CachingStub0.CreateImportDefinition(definition, new Dictionary<string, object>{ {"ContractName", "NationalInstruments.Composition.ICompositionHost" }, {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" }, {"Accessors", new Dictionary <string, object> { { "0",new Dictionary<string, object> {{ "MetadataToken", 100695529 } , { "Assembly", new Dictionary <string, object> { { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, { "TimeStamp", 636883056249386820 }, { "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"} }} }}, { "1",new Dictionary<string, object> {{ "MetadataToken", 100695530 } , { "Assembly", new Dictionary <string, object> { { "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL"}, { "TimeStamp", 636883056249386820 }, { "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"} }} }} }} }) }; }
}
