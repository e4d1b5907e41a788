/*
 * Builds the import definitions for a set of composable parts, with one static method for each
 * part shape. Each method forwards the part definition it receives, together with a keyed
 * description, to CachingStub0.CreateImportDefinition once per import, and collects the results
 * into a new array. The descriptions are assembled by StandardDictionaryGeneratorStub helpers
 * called with alternating key and value arguments: Pair takes two pairs, Triple three, Quadruple
 * four and Sextuple six. The class holds no state, so the methods do not depend on each other or
 * on call order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
internal static class ImportsDefinitions0
{
	/// <summary>
	/// Declares one import whose ContractName and RequiredTypeIdentity are both ICompositionHost,
	/// with Accessors given as a two-element int array. No Cardinality key is supplied, unlike the
	/// ZeroOrMore imports in hq and ib.
	/// </summary>
	internal static IEnumerable<ImportDefinition> hp(ComposablePartDefinition @as)
	{
		// A fresh array is allocated on every call, so a caller that keeps or alters the returned
		// sequence does not affect what later calls of this method return.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Triple("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100664829,
				100664830
			}))
		};
	}
	/// <summary>
	/// Returns two imports in this order: the ICompositionHost import, then an import of
	/// IDefinitionCompareEngineType marked ZeroOrMore. Under MEF that cardinality lets the part be
	/// satisfied by any number of matching exports, including none.
	/// </summary>
	internal static IEnumerable<ImportDefinition> hq(ComposablePartDefinition @as)
	{
		// In each description the arguments alternate key then value, so inserting a key without
		// its value would shift every later pairing in that call.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Triple("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100665148,
				100665149
			})),
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Quadruple("ContractName", "NationalInstruments.Comparison.IDefinitionCompareEngineType", "RequiredTypeIdentity", "NationalInstruments.Comparison.IDefinitionCompareEngineType", "Cardinality", ImportCardinality.ZeroOrMore, "Accessors", new int[]
			{
				100665150,
				100665151
			}))
		};
	}
	/// <summary>
	/// Has the same shape as hp, one ICompositionHost import with int-array accessors, and differs
	/// only in the two Accessors integers.
	/// </summary>
	internal static IEnumerable<ImportDefinition> hr(ComposablePartDefinition @as)
	{
		// The integers are passed through unchanged; nothing in this class reads or checks them.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Triple("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100665725,
				100665726
			}))
		};
	}
	/// <summary>
	/// Here Accessors is not an int array but a nested description keyed "0" and "1". Each entry
	/// holds a MetadataToken and an Assembly description made of Location, TimeStamp and FullName.
	/// The two entries share the same Assembly values and differ only in their token.
	/// </summary>
	internal static IEnumerable<ImportDefinition> hs(ComposablePartDefinition @as)
	{
		// The Location, TimeStamp and FullName values are written out in full for each accessor
		// entry, so editing one copy leaves the other unchanged unless it is edited to match.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Triple("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Pair("0", StandardDictionaryGeneratorStub.Pair("MetadataToken", 100677909, "Assembly", StandardDictionaryGeneratorStub.Triple("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Pair("MetadataToken", 100677910, "Assembly", StandardDictionaryGeneratorStub.Triple("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// Follows the same int-array form as hp, hr, hv and hw, with its own pair of Accessors
	/// integers.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ht(ComposablePartDefinition @as)
	{
		// Only a single import is returned, so the sequence has exactly one element.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Triple("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100666248,
				100666249
			}))
		};
	}
	/// <summary>
	/// Passes a description equal in every value to the one in hs, including both MetadataToken
	/// values. The two methods therefore supply the same input to CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> hu(ComposablePartDefinition @as)
	{
		// Because the nested Assembly description is repeated here as well, a change to hs would
		// need the same change here to keep the two identical.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Triple("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Pair("0", StandardDictionaryGeneratorStub.Pair("MetadataToken", 100677909, "Assembly", StandardDictionaryGeneratorStub.Triple("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Pair("MetadataToken", 100677910, "Assembly", StandardDictionaryGeneratorStub.Triple("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// A single ICompositionHost import in the int-array form, with Accessors integers distinct
	/// from those of the other int-array methods.
	/// </summary>
	internal static IEnumerable<ImportDefinition> hv(ComposablePartDefinition @as)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Triple("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100666286,
				100666287
			}))
		};
	}
	/// <summary>
	/// Same int-array form as hv, again with its own pair of Accessors integers.
	/// </summary>
	internal static IEnumerable<ImportDefinition> hw(ComposablePartDefinition @as)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Triple("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100666299,
				100666300
			}))
		};
	}
	/// <summary>
	/// Same shape as hp, but the contract and required type identity are ICompositionHostManager.
	/// It is the only import in this class that names that contract.
	/// </summary>
	internal static IEnumerable<ImportDefinition> hx(ComposablePartDefinition @as)
	{
		// As in the other single-import methods, no Cardinality key is given, so whatever
		// CreateImportDefinition does for a missing key applies here.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Triple("ContractName", "NationalInstruments.Composition.ICompositionHostManager", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHostManager", "Accessors", new int[]
			{
				100666543,
				100666544
			}))
		};
	}
	/// <summary>
	/// Uses the nested accessor form with its own pair of MetadataToken values; hz passes exactly
	/// the same description.
	/// </summary>
	internal static IEnumerable<ImportDefinition> hy(ComposablePartDefinition @as)
	{
		// Keys "0" and "1" are strings, not ints, so each accessor entry is looked up by those
		// text keys.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Triple("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Pair("0", StandardDictionaryGeneratorStub.Pair("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.Triple("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Pair("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.Triple("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// Identical in every value to hy, including both MetadataToken values.
	/// </summary>
	internal static IEnumerable<ImportDefinition> hz(ComposablePartDefinition @as)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Triple("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Pair("0", StandardDictionaryGeneratorStub.Pair("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.Triple("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Pair("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.Triple("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// Uses the nested accessor form with a token pair that no other method here uses.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ia(ComposablePartDefinition @as)
	{
		// The Assembly description repeats the same three keys as in the other nested-form
		// methods.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Triple("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Pair("0", StandardDictionaryGeneratorStub.Pair("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.Triple("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Pair("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.Triple("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// Returns two imports in this order. The first is a ZeroOrMore import of IReportGenerator that
	/// also carries RequiredMetadataKeys and RequiredMetadataTypes, and it is the only description
	/// with six keys, built with Sextuple. The second is an ICompositionHost import in the nested
	/// accessor form.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ib(ComposablePartDefinition @as)
	{
		// The two metadata arrays are matched by position: FileExtension is typed "string" and
		// DocumentTypeName is typed "string". Adding a key therefore means adding its type at the
		// same index. Under MEF, required metadata keys limit matches to exports that supply that
		// metadata.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Sextuple("ContractName", "NationalInstruments.Restricted.Comparison.CompareEngine.Report.IReportGenerator", "RequiredTypeIdentity", "NationalInstruments.Restricted.Comparison.CompareEngine.Report.IReportGenerator", "RequiredMetadataKeys", new string[]
			{
				"FileExtension",
				"DocumentTypeName"
			}, "RequiredMetadataTypes", new string[]
			{
				"string",
				"string"
			}, "Cardinality", ImportCardinality.ZeroOrMore, "Accessors", new int[]
			{
				100666748,
				100666749
			})),
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Triple("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Pair("0", StandardDictionaryGeneratorStub.Pair("MetadataToken", 100679238, "Assembly", StandardDictionaryGeneratorStub.Triple("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Pair("MetadataToken", 100679239, "Assembly", StandardDictionaryGeneratorStub.Triple("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	/// <summary>
	/// Ends the set with a single ICompositionHost import in the nested accessor form, using a
	/// token pair not found in the other methods.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ic(ComposablePartDefinition @as)
	{
		// As in every method here, a new array is built on each call, and it holds exactly one
		// element.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.Triple("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Pair("0", StandardDictionaryGeneratorStub.Pair("MetadataToken", 100677809, "Assembly", StandardDictionaryGeneratorStub.Triple("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Pair("MetadataToken", 100677810, "Assembly", StandardDictionaryGeneratorStub.Triple("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636883049943675050L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
}
