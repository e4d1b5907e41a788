/*
 * Builds MEF import definitions for composable parts from fixed metadata. Eight static methods
 * each take a ComposablePartDefinition and hand it, with a nested dictionary, to
 * CachingStub0.CreateImportDefinition, then return the result as a one-element array. Each
 * dictionary names the ICompositionHost contract as both contract name and required type identity,
 * and gives two accessors with a metadata token and the identity of the assembly holding them.
 * Nothing is cached or shared between calls, so no call order is needed. A separate EntryPoint
 * class returns a fixed root stub string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Matlab.Restricted
{
	/// <summary>
	/// Holds one import-building method per part. Seven of the eight methods build identical
	/// metadata and differ only in name, so the method a caller picks, not the data, tells parts
	/// apart. The eighth, bl, carries different accessor tokens.
	/// </summary>
	internal static class ImportsDefinitions0
	{
		/// <summary>
		/// Gets the imports for a part definition.
		/// </summary>
		/// <returns>Imports for the part definition</returns>
		internal static IEnumerable<ImportDefinition> bj(ComposablePartDefinition pd)
		{
			// Makes a new array and a new set of dictionaries on every call, so changing the
			// returned sequence or its metadata never affects a later call. The array always has
			// exactly one entry, because this part declares a single import. The part definition
			// pd is passed through unchanged and is not read here. The outer dictionary has
			// exactly three string keys: ContractName, RequiredTypeIdentity and Accessors.
			return new[]
			{
				CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>() { { "ContractName", "NationalInstruments.Composition.ICompositionHost" }, { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" }, { "Accessors", new Dictionary<string, object>() { { "0", new Dictionary<string, object>() { { "MetadataToken", 100681097 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }, { "1", new Dictionary<string, object>() { { "MetadataToken", 100681098 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }  } } } )
			};
		}

		/// <summary>
		/// Gets the imports for a part definition.
		/// </summary>
		/// <returns>Imports for the part definition</returns>
		internal static IEnumerable<ImportDefinition> bk(ComposablePartDefinition pd)
		{
			// Same metadata as bj, entry for entry: the ICompositionHost contract and accessors
			// "0" and "1" with the same tokens and the same assembly entries. Accessor keys are
			// the strings "0" and "1", not integers, so code reading this map must look them up as
			// strings. Each accessor holds a MetadataToken and an Assembly dictionary with
			// Location, TimeStamp and FullName.
			return new[]
			{
				CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>() { { "ContractName", "NationalInstruments.Composition.ICompositionHost" }, { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" }, { "Accessors", new Dictionary<string, object>() { { "0", new Dictionary<string, object>() { { "MetadataToken", 100681097 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }, { "1", new Dictionary<string, object>() { { "MetadataToken", 100681098 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }  } } } )
			};
		}

		/// <summary>
		/// Gets the imports for a part definition.
		/// </summary>
		/// <returns>Imports for the part definition</returns>
		internal static IEnumerable<ImportDefinition> bl(ComposablePartDefinition pd)
		{
			// Unlike its seven siblings, this import uses a different pair of metadata tokens for
			// accessors "0" and "1". The contract, required type identity and assembly entries
			// match the other methods. Copying another method's dictionary over this one would
			// silently change which tokens this part reports.
			return new[]
			{
				CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>() { { "ContractName", "NationalInstruments.Composition.ICompositionHost" }, { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" }, { "Accessors", new Dictionary<string, object>() { { "0", new Dictionary<string, object>() { { "MetadataToken", 100683169 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }, { "1", new Dictionary<string, object>() { { "MetadataToken", 100683170 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }  } } } )
			};
		}

		/// <summary>
		/// Gets the imports for a part definition.
		/// </summary>
		/// <returns>Imports for the part definition</returns>
		internal static IEnumerable<ImportDefinition> bm(ComposablePartDefinition pd)
		{
			// Matches bj and bk exactly. Every value is stored as object, so the MetadataToken int
			// literals are boxed as Int32 and the TimeStamp literal, with its L suffix, as Int64.
			// In C# a boxed value can only be unboxed to its exact type, so a reader that casts
			// TimeStamp to long would fail if the suffix were dropped and it were boxed as an int.
			return new[]
			{
				CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>() { { "ContractName", "NationalInstruments.Composition.ICompositionHost" }, { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" }, { "Accessors", new Dictionary<string, object>() { { "0", new Dictionary<string, object>() { { "MetadataToken", 100681097 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }, { "1", new Dictionary<string, object>() { { "MetadataToken", 100681098 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }  } } } )
			};
		}

		/// <summary>
		/// Gets the imports for a part definition.
		/// </summary>
		/// <returns>Imports for the part definition</returns>
		internal static IEnumerable<ImportDefinition> bn(ComposablePartDefinition pd)
		{
			// Matches bj, with the same single-element result and tokens. The two accessor entries
			// differ only in their MetadataToken; both carry the same Assembly dictionary. Because
			// each inner dictionary is created inline, the two accessors never share one
			// dictionary instance, even though their assembly contents are equal.
			return new[]
			{
				CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>() { { "ContractName", "NationalInstruments.Composition.ICompositionHost" }, { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" }, { "Accessors", new Dictionary<string, object>() { { "0", new Dictionary<string, object>() { { "MetadataToken", 100681097 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }, { "1", new Dictionary<string, object>() { { "MetadataToken", 100681098 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }  } } } )
			};
		}

		/// <summary>
		/// Gets the imports for a part definition.
		/// </summary>
		/// <returns>Imports for the part definition</returns>
		internal static IEnumerable<ImportDefinition> bo(ComposablePartDefinition pd)
		{
			// Matches bj. The nesting runs three levels deep below the outer dictionary: Accessors
			// holds a map from key to accessor, each accessor holds an Assembly map, and that map
			// holds only scalar values. Code walking this structure has to cast each level from
			// object back to a dictionary type before it can index it.
			return new[]
			{
				CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>() { { "ContractName", "NationalInstruments.Composition.ICompositionHost" }, { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" }, { "Accessors", new Dictionary<string, object>() { { "0", new Dictionary<string, object>() { { "MetadataToken", 100681097 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }, { "1", new Dictionary<string, object>() { { "MetadataToken", 100681098 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }  } } } )
			};
		}

		/// <summary>
		/// Gets the imports for a part definition.
		/// </summary>
		/// <returns>Imports for the part definition</returns>
		internal static IEnumerable<ImportDefinition> bp(ComposablePartDefinition pd)
		{
			// Matches bj in every value. Since the metadata is fixed in source, the import never
			// depends on pd's contents or on runtime state. Editing a token or assembly entry here
			// changes only this part's import; the seven other methods keep their own copies.
			return new[]
			{
				CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>() { { "ContractName", "NationalInstruments.Composition.ICompositionHost" }, { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" }, { "Accessors", new Dictionary<string, object>() { { "0", new Dictionary<string, object>() { { "MetadataToken", 100681097 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }, { "1", new Dictionary<string, object>() { { "MetadataToken", 100681098 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }  } } } )
			};
		}

		/// <summary>
		/// Gets the imports for a part definition.
		/// </summary>
		/// <returns>Imports for the part definition</returns>
		internal static IEnumerable<ImportDefinition> bq(ComposablePartDefinition pd)
		{
			// Matches bj. As in every method here, the dictionaries use the default string
			// comparer, so key lookups are case-sensitive: a reader asking for "contractname"
			// instead of "ContractName" would find nothing.
			return new[]
			{
				CachingStub0.CreateImportDefinition(pd, new Dictionary<string, object>() { { "ContractName", "NationalInstruments.Composition.ICompositionHost" }, { "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost" }, { "Accessors", new Dictionary<string, object>() { { "0", new Dictionary<string, object>() { { "MetadataToken", 100681097 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }, { "1", new Dictionary<string, object>() { { "MetadataToken", 100681098 }, { "Assembly", new Dictionary<string, object>() { { "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL" }, { "TimeStamp", 636675323741343423L }, { "FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" } } } } }  } } } )
			};
		}
	}

	/// <summary>
	/// Provides the root stub of this assembly's caching layer.
	/// </summary>
	public static class EntryPoint
	{
		/// <summary>
		/// Gets the root stub for the caching layer of this assembly.
		/// </summary>
		public static string GetRootStub()
		{
			// Always returns the same constant string and reads no state, so every call gives an
			// equal result and no setup is needed before calling it.
			return "0";
		}
	}
}
