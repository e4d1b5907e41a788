/*
 * Supplies static factory methods that each take a composable part definition and return a
 * one-element sequence of MEF import definitions for it. Every method passes the part definition
 * and a nested set of name/value arguments to CachingStub0.CreateImportDefinition, then wraps the
 * single result in a new array. The arguments give one contract string, used as both contract name
 * and required type identity, plus two accessors keyed "0" and "1". Each accessor carries a
 * metadata token and the same assembly description. The methods share no state and need no call
 * order; each call builds its arguments afresh.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{

	internal static IEnumerable<ImportDefinition> qe(ComposablePartDefinition @as)
	{
		// The array has exactly one element, so a caller enumerating the result sees one import.
		// The part definition is passed on unchanged and is not checked for null here, so a null
		// argument reaches CreateImportDefinition as it is.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Builds the same definition as qe from the same literals, with only the method name
	/// differing. An edit to the literals of one of these methods is therefore not carried to the
	/// others.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qf(ComposablePartDefinition @as)
	{
		// C# evaluates these arguments left to right, innermost calls first. Both accessor entries
		// and their assembly entries are built before the outer d call runs, and
		// CreateImportDefinition runs last.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Nothing is cached in a static field here, so every call allocates a new array and new nested
	/// argument values, whatever CreateImportDefinition itself does with them.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qg(ComposablePartDefinition @as)
	{
		// ContractName and RequiredTypeIdentity receive the same string. These keys share names
		// with properties of MEF's ContractBasedImportDefinition, where an export must match the
		// contract name and, when a type identity is given, that identity as well.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Returns the array typed as IEnumerable&lt;ImportDefinition&gt;, so callers see a sequence of
	/// one item unless they cast it back to the array.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qh(ComposablePartDefinition @as)
	{
		// The d and c calls follow a fixed pattern. d wraps the top-level arguments and each
		// assembly entry, and c wraps the accessor collection and each single accessor.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Like its neighbours it has no branches, so it can only end early through an exception thrown
	/// by one of the calls it makes.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qi(ComposablePartDefinition @as)
	{
		// Accessor keys are the strings "0" and "1", not integers. Accessor "0" carries token
		// 100663930 and accessor "1" carries 100663931, one higher.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Reads and writes no fields, so concurrent calls share nothing within this class.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qj(ComposablePartDefinition @as)
	{
		// Both MetadataToken literals fit in int, so 100663930 and 100663931 are boxed as int.
		// Changing one to a long literal would change the boxed type, and an unboxing cast to int
		// on that value would then throw.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Gives the same single import as the methods above. The parameter is used only as the first
	/// argument to CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qk(ComposablePartDefinition @as)
	{
		// TimeStamp carries an L suffix and exceeds the int range anyway, so it is boxed as long,
		// unlike the int MetadataToken beside it.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Checks nothing about the argument before passing it on, so every condition on the part
	/// definition is left to CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ql(ComposablePartDefinition @as)
	{
		// Location is an ordinary string literal, so each doubled backslash stands for one
		// backslash in the path. A verbatim @ literal would need single backslashes instead.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Internal and static, so it can be called from anywhere in the same assembly without an
	/// instance.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qm(ComposablePartDefinition @as)
	{
		// FullName is written in assembly display-name form, with name, Version, Culture and
		// PublicKeyToken fields, which is the format System.Reflection.AssemblyName parses.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Returns a new one-item array on every call, so two results are never the same object even
	/// though their contents match.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qn(ComposablePartDefinition @as)
	{
		// Both accessors carry identical Location, TimeStamp and FullName values, so they describe
		// one assembly, and only MetadataToken tells them apart.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Because the whole description is made of fixed literals, the result depends only on the part
	/// definition passed in and on what CreateImportDefinition does with it.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qo(ComposablePartDefinition @as)
	{
		// The key names are plain strings, so the compiler cannot catch a misspelt key; a typo
		// still builds and is passed on like any other name.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// The part definition flows through untouched, and this method adds only the fixed contract
	/// and accessor description.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qp(ComposablePartDefinition @as)
	{
		// With a one-slot array the import sits at index 0. Enlarging the array to add a second
		// import would change what every caller enumerates.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Calling this twice yields two separate imports built from the same arguments, one per call.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qq(ComposablePartDefinition @as)
	{
		// The accessors are passed in order "0" then "1", paired with the ascending tokens
		// 100663930 and 100663931. Keep each key and token pair together when editing.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Has the same body as qe through qq, so a change to the literals in any one of those methods
	/// does not reach this one.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qr(ComposablePartDefinition @as)
	{
		// The arguments mix strings, ints and a long passed as objects, so the numeric values are
		// boxed anew on each call before being handed on.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Exceptions from the nested calls or from CreateImportDefinition propagate straight out,
	/// since nothing here catches them.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qs(ComposablePartDefinition @as)
	{
		// The contract string appears twice, once per key. Editing one without the other would
		// give a contract name and required type identity that disagree.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Shares its parameter and return types with every other method here, so any of them fits
	/// where a delegate of that shape is expected.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qt(ComposablePartDefinition @as)
	{
		// The accessor collection sits under the Accessors key as the third name/value pair, after
		// the two contract entries.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}

	/// <summary>
	/// Last of the methods in this class and built the same way; like the others, it keeps no state
	/// between calls.
	/// </summary>
	internal static IEnumerable<ImportDefinition> qu(ComposablePartDefinition @as)
	{
		// The arguments nest four levels deep: the top level, the accessor collection, each
		// accessor, and one assembly entry inside each accessor. That makes six calls to d or c,
		// all finished before CreateImportDefinition runs.
		return new ImportDefinition[1] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
			"ContractName", "NationalInstruments.Composition.ICompositionHost",
			"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663930,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1", StandardDictionaryGeneratorStub.c(
					"MetadataToken", 100663931,
					"Assembly", StandardDictionaryGeneratorStub.d(
						"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL",
						"TimeStamp", 636931154963365126L,
						"FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
	}
}
