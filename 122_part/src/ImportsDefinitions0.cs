/*
 * Supplies import definitions for a composable part through eleven static methods. Each method
 * passes the given part definition and a nested argument tree to
 * CachingStub0.CreateImportDefinition, and returns the result as the only element of a new array.
 * In every tree, ContractName and RequiredTypeIdentity carry the same contract string. Accessors
 * holds two entries labelled "0" and "1", and each entry pairs a MetadataToken with an Assembly
 * group of Location, TimeStamp and FullName. The methods keep no state of their own and do not
 * call one another, so no call order between them is needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Reflection;
using System.Runtime.CompilerServices;

/// <summary>
/// Groups the import builders. They differ only in their two MetadataToken numbers, and several
/// share the exact same pair. A change to the shared Assembly values or to the contract string
/// therefore has to be repeated in all eleven methods to keep them aligned.
/// </summary>
internal static class ImportsDefinitions0 {
	/// <summary>
	/// Builds the import whose accessors carry tokens 100695529 and 100695530. bk passes the
	/// identical argument tree, so these two differ only in which method is called.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bf(ComposablePartDefinition partDefinition) {
		// A new array is allocated on each call, so callers get a fresh one-element sequence, and
		// changing it cannot affect later calls. partDefinition is handed on to CachingStub0 as
		// received.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d(
					"ContractName","NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost",
					"Accessors",StandardDictionaryGeneratorStub.c(
						"0",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100695529,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							),
						"1",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100695530,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							)
					)
				)
			)
		};
	}
	/// <summary>
	/// Uses tokens 100699047 and 100699048, the pair repeated word for word by bh, bi, bj, bl, bm
	/// and bo. Seven of the eleven builders therefore pass the same tree.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bg(ComposablePartDefinition partDefinition) {
		// Accessor entries are labelled with the strings "0" and "1" rather than numbers. The
		// entry under "0" holds the lower of the two tokens, here as in every other method.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d(
					"ContractName","NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost",
					"Accessors",StandardDictionaryGeneratorStub.c(
						"0",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100699047,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							),
						"1",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100699048,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							)
					)
				)
			)
		};
	}
	/// <summary>
	/// Passes exactly the arguments bg passes. Because the trees are separate literals, an edit
	/// meant for this import must be made here and not in bg.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bh(ComposablePartDefinition partDefinition) {
		// Only partDefinition varies between calls; every other argument is a literal, so the
		// whole tree is rebuilt from constants each time the method runs.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d(
					"ContractName","NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost",
					"Accessors",StandardDictionaryGeneratorStub.c(
						"0",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100699047,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							),
						"1",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100699048,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							)
					)
				)
			)
		};
	}
	/// <summary>
	/// Another of the seven builders on tokens 100699047 and 100699048, identical to bg in every
	/// argument.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bi(ComposablePartDefinition partDefinition) {
		// Each Assembly group repeats Location, TimeStamp and FullName in full for both accessors.
		// The two entries name the same assembly and must stay in step when either is edited.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d(
					"ContractName","NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost",
					"Accessors",StandardDictionaryGeneratorStub.c(
						"0",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100699047,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							),
						"1",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100699048,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							)
					)
				)
			)
		};
	}
	/// <summary>
	/// Identical to bg in every argument, including tokens 100699047 and 100699048.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bj(ComposablePartDefinition partDefinition) {
		// Contract name and required type identity are the same string here, as in every builder.
		// Editing one without the other would make the two disagree in this import alone.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d(
					"ContractName","NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost",
					"Accessors",StandardDictionaryGeneratorStub.c(
						"0",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100699047,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							),
						"1",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100699048,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							)
					)
				)
			)
		};
	}
	/// <summary>
	/// Repeats bf exactly, with tokens 100695529 and 100695530. Of the eleven builders, only these
	/// two use that pair.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bk(ComposablePartDefinition partDefinition) {
		// TimeStamp is written as a long literal and is the same value in each Assembly group
		// across all builders, while the MetadataToken values are int literals.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d(
					"ContractName","NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost",
					"Accessors",StandardDictionaryGeneratorStub.c(
						"0",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100695529,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							),
						"1",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100695530,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							)
					)
				)
			)
		};
	}
	/// <summary>
	/// Same tree as bg, with tokens 100699047 and 100699048.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bl(ComposablePartDefinition partDefinition) {
		// The tree nests three levels under the top call: Accessors, then each labelled entry,
		// then its Assembly group. The top level and the Assembly groups go through d, while
		// Accessors and its entries go through c.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d(
					"ContractName","NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost",
					"Accessors",StandardDictionaryGeneratorStub.c(
						"0",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100699047,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							),
						"1",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100699048,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							)
					)
				)
			)
		};
	}
	/// <summary>
	/// Same arguments as bg, with tokens 100699047 and 100699048.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bm(ComposablePartDefinition partDefinition) {
		// The array is returned as IEnumerable<ImportDefinition>, so callers see a sequence of
		// exactly one import per call.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d(
					"ContractName","NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost",
					"Accessors",StandardDictionaryGeneratorStub.c(
						"0",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100699047,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							),
						"1",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100699048,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							)
					)
				)
			)
		};
	}
	/// <summary>
	/// The only builder using tokens 100683927 and 100683928. Apart from those two numbers, its
	/// tree equals every other method's.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bn(ComposablePartDefinition partDefinition) {
		// As elsewhere, the second accessor's token is one above the first (100683927, then
		// 100683928), and this holds in all eleven methods.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d(
					"ContractName","NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost",
					"Accessors",StandardDictionaryGeneratorStub.c(
						"0",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100683927,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							),
						"1",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100683928,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							)
					)
				)
			)
		};
	}
	/// <summary>
	/// Last of the seven builders on tokens 100699047 and 100699048, identical to bg.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bo(ComposablePartDefinition partDefinition) {
		// The element is built inside the array initializer. If
		// CachingStub0.CreateImportDefinition throws, the exception leaves this method before any
		// array is returned.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d(
					"ContractName","NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost",
					"Accessors",StandardDictionaryGeneratorStub.c(
						"0",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100699047,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							),
						"1",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100699048,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							)
					)
				)
			)
		};
	}
	/// <summary>
	/// The only builder using tokens 100677809 and 100677810; otherwise it matches the others.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bp(ComposablePartDefinition partDefinition) {
		// With this method, the distinct token pairs across the eleven builders number four: the
		// bf/bk pair, the pair shared by bg and six others, bn's pair, and this one.
		return new ImportDefinition[] {
			CachingStub0.CreateImportDefinition(partDefinition,
				StandardDictionaryGeneratorStub.d(
					"ContractName","NationalInstruments.Composition.ICompositionHost",
					"RequiredTypeIdentity","NationalInstruments.Composition.ICompositionHost",
					"Accessors",StandardDictionaryGeneratorStub.c(
						"0",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100677809,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							),
						"1",
							StandardDictionaryGeneratorStub.c(
								"MetadataToken",100677810,
								"Assembly",
									StandardDictionaryGeneratorStub.d(
										"Location","c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-fr\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL",
										"TimeStamp",636883046783965091L,
										"FullName","NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
									)
							)
					)
				)
			)
		};
	}
}
