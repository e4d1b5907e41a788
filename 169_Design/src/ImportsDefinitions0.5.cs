/*
 * Supplies MEF import definitions for composable parts: each static method takes a
 * ComposablePartDefinition and returns a one-element array whose single ImportDefinition comes
 * from CachingStub0.CreateImportDefinition. The part definition is passed through unchanged, and
 * the second argument is a nested set of keyed entries naming the contract, the required type
 * identity and the accessors. Six of the seven methods pass identical entries, where each accessor
 * is keyed by MetadataToken and Assembly; the seventh gives its accessors as a bare int array
 * instead. The methods share no state and can be called in any order.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.Internal;
using System.Runtime.CompilerServices;
using System.ComponentModel.Composition;

internal static partial class ImportsDefinitions0
{
	/// <summary>
	/// Allocates a new array on every call, so no caller receives the array handed to an earlier
	/// caller. The contract name and the required type identity are the same string, and the
	/// accessors are two entries keyed "0" and "1".
	/// </summary>
	internal static IEnumerable<ImportDefinition> nx(ComposablePartDefinition partDefinition)
	{
		// A length of one means this part reports exactly one import. The two accessor entries
		// differ only in their MetadataToken, which are one apart, and repeat the same Location,
		// TimeStamp and FullName under their Assembly key, so a change to the assembly details
		// must be made in both entries.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Passes the same entries as nx, argument for argument. The bodies are independent copies, so
	/// a change to the contract name or the accessors here does not reach nx, nz, oa, ob or oc, and
	/// each method has to be edited on its own.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ny(ComposablePartDefinition partDefinition)
	{
		// The result holds one element, as in nx, built from partDefinition and the shared
		// contract entries.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Identical in its arguments to nx and ny; the only thing that varies between these methods is
	/// which part definition the caller passes in.
	/// </summary>
	internal static IEnumerable<ImportDefinition> nz(ComposablePartDefinition partDefinition)
	{
		// One ImportDefinition, produced from the caller's partDefinition and the same keyed
		// entries as the methods above.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Same construction as nx: a single import whose contract and required type identity share one
	/// string, with two accessor entries carrying a metadata token and assembly details.
	/// </summary>
	internal static IEnumerable<ImportDefinition> oa(ComposablePartDefinition partDefinition)
	{
		// A new one-element array on each call; its element is whatever CreateImportDefinition
		// returns for these arguments.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Matches nx through oa entry for entry, so the five methods so far yield imports built from
	/// equal inputs, differing only by part definition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ob(ComposablePartDefinition partDefinition)
	{
		// The accessor entries again use the keys "0" and "1", with the token values in the same
		// order as in nx.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// The last of the six methods with identical entries; od below is the only one that shapes its
	/// accessors differently.
	/// </summary>
	internal static IEnumerable<ImportDefinition> oc(ComposablePartDefinition partDefinition)
	{
		// Built exactly as in nx, with one import that carries two keyed accessor entries.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-fr\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636754266454718722L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Keeps the same contract name and required type identity as the other methods, but describes
	/// its accessors without any assembly details.
	/// </summary>
	internal static IEnumerable<ImportDefinition> od(ComposablePartDefinition partDefinition)
	{
		// Here Accessors is an int array holding two values that are one apart, in place of the
		// nested "0" and "1" entries. Any code reading this argument must therefore accept both
		// shapes, because only this method passes the plain array.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100664878,
				100664879
			}))
		};
	}
}
