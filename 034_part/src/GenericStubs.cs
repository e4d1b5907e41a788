/*
 * Supplies ready-made MEF import definitions for composition parts, plus a root identifier. Each
 * of the two methods in ImportsDefinitions0 passes the given part definition and a fixed, nested
 * set of key/value arguments, built with StandardDictionaryGeneratorStub, to
 * CachingStub0.CreateImportDefinition. The single result is returned in a one-element array.
 * EntryPoint exposes the root StubId as a constant.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using StubId = System.String;

internal static class ImportsDefinitions0
{
	internal static IEnumerable<ImportDefinition> el(ComposablePartDefinition partDefinition)
	{
		// A new array is built on each call. The contract name and required type identity are the
		// same string. The Accessors value holds two entries, keyed "0" and "1", that differ only
		// in their MetadataToken.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664676, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelCommon.DLL", "TimeStamp", (object)636931154963272823L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664677, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelCommon.DLL", "TimeStamp", (object)636931154963272823L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}

	/// <summary>
	/// Passes exactly the same arguments as el, so the two methods differ only in name; editing one
	/// without the other makes their results diverge.
	/// </summary>
	internal static IEnumerable<ImportDefinition> em(ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664676, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelCommon.DLL", "TimeStamp", (object)636931154963272823L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664677, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelCommon.DLL", "TimeStamp", (object)636931154963272823L, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
	}
}
public static class EntryPoint
{
	/// <summary>
	/// Returns the literal "0" on every call.
	/// </summary>
	public static StubId GetRootStub() => "0";
}
