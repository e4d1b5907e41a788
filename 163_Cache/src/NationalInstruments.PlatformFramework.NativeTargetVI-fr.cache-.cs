/*
 * Builds import definitions for composable parts from fixed descriptions written out in code. Each
 * method takes the part definition it is asked about and builds one nested description through
 * StandardDictionaryGeneratorStub.CreateDictionary. It passes both to
 * CachingStub0.CreateImportDefinition and returns the single result in an array. Every description
 * imports the same composition host contract, by contract name and by required type identity. They
 * differ only in the Accessors entry, which is either a pair of dictionaries naming a metadata
 * token and its assembly, or a flat array of two integers. The class has no fields, so no state is
 * shared and the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

/// <summary>
/// Holds only static methods and no fields, so each call works out its description expression
/// again, and nothing in this class keeps a result between calls.
/// </summary>
internal static class ImportsDefinitions0
{
	/// <summary>
	/// Returns a one-element array, so a caller that enumerates the result sees exactly one import
	/// for the given part. The part definition is passed straight to CreateImportDefinition with
	/// the description, and nothing here checks it for null, so any null handling rests with that
	/// method. The accessor entries "0" and "1" hold the consecutive tokens 100687415 and
	/// 100687416. Both sit in the same assembly, which is identified by location, timestamp and
	/// full name.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cu(ComposablePartDefinition partDefinition)
	{
		// Each CreateDictionary call is written as key, value pairs, so edits should add or remove
		// whole pairs. ContractName and RequiredTypeIdentity hold the same type name. The L suffix
		// keeps each timestamp a long, while the tokens stay int.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.CreateDictionary(
				"0", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100687415,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
						"TimeStamp", (object)637232026731292651L,
						"FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")),
				"1", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100687416,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
						"TimeStamp", (object)637232026731292651L,
						"FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// Builds exactly the same description as cu, with the same contract, tokens and assembly
	/// identity, and differs only in the part definition it is handed.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cv(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.CreateDictionary(
				"0", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100687415,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
						"TimeStamp", (object)637232026731292651L,
						"FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")),
				"1", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100687416,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
						"TimeStamp", (object)637232026731292651L,
						"FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// Same description as cu and cv, token pair 100687415 and 100687416 included.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cw(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.CreateDictionary(
				"0", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100687415,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
						"TimeStamp", (object)637232026731292651L,
						"FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")),
				"1", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100687416,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
						"TimeStamp", (object)637232026731292651L,
						"FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// Same description as cu, cv and cw, with no field of it changed.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cx(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.CreateDictionary(
				"0", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100687415,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
						"TimeStamp", (object)637232026731292651L,
						"FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")),
				"1", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100687416,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
						"TimeStamp", (object)637232026731292651L,
						"FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// Same description again as cu through cx, down to every token and assembly field.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cy(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.CreateDictionary(
				"0", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100687415,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
						"TimeStamp", (object)637232026731292651L,
						"FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")),
				"1", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100687416,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
						"TimeStamp", (object)637232026731292651L,
						"FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// Keeps cu's contract and assembly identity but names the token pair 100685418 and 100685419.
	/// Only the Accessors branch separates this import from cu's.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cz(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.CreateDictionary(
				"0", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100685418,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
						"TimeStamp", (object)637232026731292651L,
						"FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")),
				"1", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100685419,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
						"TimeStamp", (object)637232026731292651L,
						"FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// Here Accessors is a plain int array of two values, 100663501 and 100663502, with no assembly
	/// identity beside them. CreateImportDefinition therefore receives this flat shape as well as
	/// the nested-dictionary shape that cu uses, under the same key.
	/// </summary>
	internal static IEnumerable<ImportDefinition> da(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", new int[] { 100663501, 100663502 }))
		};
	}

	/// <summary>
	/// The accessor pair 100664969 and 100664970 belongs to a different assembly from the other
	/// methods. That assembly is named by its own location, its own timestamp 637232026730018859
	/// and its own full name, while the contract stays the composition host.
	/// </summary>
	internal static IEnumerable<ImportDefinition> db(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.CreateDictionary(
				"0", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100664969,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelCommon.DLL",
						"TimeStamp", (object)637232026730018859L,
						"FullName", "NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")),
				"1", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100664970,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelCommon.DLL",
						"TimeStamp", (object)637232026730018859L,
						"FullName", "NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}

	/// <summary>
	/// Like da, passes a flat two-value array, 100663575 and 100663576, rather than one dictionary
	/// per accessor.
	/// </summary>
	internal static IEnumerable<ImportDefinition> dc(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", new int[] { 100663575, 100663576 }))
		};
	}

	/// <summary>
	/// Uses the nested form with the same assembly identity as cu and the token pair 100709702 and
	/// 100709703.
	/// </summary>
	internal static IEnumerable<ImportDefinition> dd(ComposablePartDefinition partDefinition)
	{
		// The assembly identity is repeated literally in every nested accessor entry across these
		// methods, so a change to it has to be made in each entry that names it.
		return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.CreateDictionary(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.CreateDictionary(
				"0", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100709702,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
						"TimeStamp", (object)637232026731292651L,
						"FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")),
				"1", StandardDictionaryGeneratorStub.CreateDictionary(
					"MetadataToken", (object)100709703,
					"Assembly", StandardDictionaryGeneratorStub.CreateDictionary(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\8.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
						"TimeStamp", (object)637232026731292651L,
						"FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
	}
}
