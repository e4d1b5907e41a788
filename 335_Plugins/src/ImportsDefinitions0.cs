/*
 * Each method builds the MEF imports for one composable part as ImportDefinition objects, made
 * from that part definition plus a flat run of key and value arguments. Every method forwards its
 * ComposablePartDefinition unchanged to CachingStub0.CreateImportDefinition once per import and
 * returns a new array in the listed order. The arguments always go through
 * StandardDictionaryGeneratorStub, and ContractName and RequiredTypeIdentity name the same type in
 * every entry. Three shapes appear: an Accessors pair of ints, an Accessors entry keyed "0" and
 * "1" that carries MetadataToken and Assembly details, and a constructor-parameter import.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Security;

/// <summary>
/// The class has no fields, so its methods share no state of their own and need no call order among
/// themselves; any ordering or caching behaviour comes only from what CachingStub0 does with the
/// arguments.
/// </summary>
internal static class ImportsDefinitions0 
{
	/// <summary>
	/// Returns three imports in this order: ICompositionHost, PaletteController, QuickDropModel.
	/// Each pairs its contract with an Accessors array of two ints, and the values run
	/// consecutively across the entries, 100663320 through 100663325.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ci(ComposablePartDefinition partDefinition)
	{
		// Each call allocates a fresh array, so a caller that overwrites an element does not
		// change what later calls return, whatever CreateImportDefinition itself reuses.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100663320,
				100663321
			})),
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.PaletteController", "RequiredTypeIdentity", "NationalInstruments.Core.PaletteController", "Accessors", new int[]
			{
				100663322,
				100663323
			})),
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel", "RequiredTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel", "Accessors", new int[]
			{
				100663324,
				100663325
			}))
		};
	}
	
	/// <summary>
	/// Single ICompositionHost import with the accessor pair 100663339 and 100663340. It has the
	/// same shape as the first entry of ci and differs only in the two ints.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cj(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100663339,
				100663340
			}))
		};
	}
	
	/// <summary>
	/// Two imports, ICompositionHost first and then TriggerControllerFactory, with accessor values
	/// 100663436 to 100663439 rising across the two entries.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ck(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100663436,
				100663437
			})),
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.HelpServer.Triggers.TriggerControllerFactory", "RequiredTypeIdentity", "NationalInstruments.HelpServer.Triggers.TriggerControllerFactory", "Accessors", new int[]
			{
				100663438,
				100663439
			}))
		};
	}
	
	/// <summary>
	/// Uses the same two contracts as the first two entries of ci, but lists PaletteController
	/// before ICompositionHost. Code that enumerates the result sees that order. The values are
	/// 100663460 to 100663463.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cl(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.PaletteController", "RequiredTypeIdentity", "NationalInstruments.Core.PaletteController", "Accessors", new int[]
			{
				100663460,
				100663461
			})),
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100663462,
				100663463
			}))
		};
	}
	
	/// <summary>
	/// Single import of QuickDropModel with the accessor pair 100663483 and 100663484.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cm(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel", "RequiredTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel", "Accessors", new int[]
			{
				100663483,
				100663484
			}))
		};
	}
	
	/// <summary>
	/// Uses the nested Accessors form. In place of an int array, the value is a nested argument set
	/// keyed "0" and "1", and each key gives a MetadataToken (100684373, then 100684374) plus an
	/// Assembly record with Location, TimeStamp and FullName. Both records name the same assembly
	/// and time stamp, so only the token tells the two entries apart.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cn(ComposablePartDefinition partDefinition)
	{
		// C# evaluates the arguments innermost first. The Assembly argument sets are built before
		// the entry that holds them, and the "0"/"1" set is built before the outer call that
		// attaches it under Accessors.
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
				"0",
				StandardDictionaryGeneratorStub.c(
					"MetadataToken",
					100684373,
					"Assembly",
					StandardDictionaryGeneratorStub.d(
						"Location",
						"C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll",
						"TimeStamp",
						636621098903843350L,
						"FullName",
						"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1",
				StandardDictionaryGeneratorStub.c(
					"MetadataToken",
					100684374,
					"Assembly",
					StandardDictionaryGeneratorStub.d(
						"Location",
						"C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll",
						"TimeStamp",
						636621098903843350L,
						"FullName",
						"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	
	/// <summary>
	/// Describes a constructor-parameter import rather than an accessor one, for
	/// IStoreServiceConfiguration. The call to e passes four key and value pairs instead of the
	/// three passed to d: ImportType "Parameter", and a Parameter entry giving ParameterPosition 0
	/// and ParameterConstructor 100663567.
	/// </summary>
	internal static IEnumerable<ImportDefinition> co(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Core.IStoreServiceConfiguration", "RequiredTypeIdentity", "NationalInstruments.Core.IStoreServiceConfiguration", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c(
				"ParameterPosition",
				0,
				"ParameterConstructor",
				100663567)))
		};
	}
	
	/// <summary>
	/// Single ICompositionHost import with the accessor pair 100663579 and 100663580.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cp(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100663579,
				100663580
			}))
		};
	}
	
	/// <summary>
	/// Constructor-parameter import of ICompositionHost at position 0 with ParameterConstructor
	/// 100663585. It has the same layout as co but a different contract.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cq(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c(
				"ParameterPosition",
				0,
				"ParameterConstructor",
				100663585)))
		};
	}
	
	/// <summary>
	/// Single ICompositionHost import with the accessor pair 100663601 and 100663602.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cr(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100663601,
				100663602
			}))
		};
	}
	
	/// <summary>
	/// Single ICompositionHost import with the accessor pair 100663611 and 100663612.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cs(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100663611,
				100663612
			}))
		};
	}
	
	/// <summary>
	/// Single ICompositionHost import with the accessor pair 100663618 and 100663619.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ct(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100663618,
				100663619
			}))
		};
	}
	
	/// <summary>
	/// Constructor-parameter import of ICompositionHost at position 0. It matches cq in every
	/// argument except ParameterConstructor, which is 100663734 here.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cu(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c(
				"ParameterPosition",
				0,
				"ParameterConstructor",
				100663734)))
		};
	}
	
	/// <summary>
	/// Two imports, ICompositionHost first and then ScheduledActivityManager, with accessor values
	/// 100664254 to 100664257 rising across the two entries.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cv(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100664254,
				100664255
			})),
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.ScheduledActivityManager", "RequiredTypeIdentity", "NationalInstruments.Core.ScheduledActivityManager", "Accessors", new int[]
			{
				100664256,
				100664257
			}))
		};
	}
	
	/// <summary>
	/// Single ICompositionHost import with the accessor pair 100664309 and 100664310.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cw(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100664309,
				100664310
			}))
		};
	}
	
	/// <summary>
	/// Single ICompositionHost import with the accessor pair 100664419 and 100664420. cy passes
	/// exactly the same arguments.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cx(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100664419,
				100664420
			}))
		};
	}
	
	/// <summary>
	/// Passes the same arguments as cx, down to the accessor pair. It still returns its own array
	/// on each call, so a change meant for both methods must be made in each.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cy(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100664419,
				100664420
			}))
		};
	}
	
	/// <summary>
	/// Single ICompositionHost import with the accessor pair 100664440 and 100664441.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cz(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100664440,
				100664441
			}))
		};
	}
	
	/// <summary>
	/// Single ICompositionHost import with the accessor pair 100664444 and 100664445.
	/// </summary>
	internal static IEnumerable<ImportDefinition> da(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100664444,
				100664445
			}))
		};
	}
	
	/// <summary>
	/// Uses the same nested Accessors form as cn, with MetadataToken values 100680729 under "0" and
	/// 100680730 under "1" and the same Assembly record in both. dc passes identical arguments.
	/// </summary>
	internal static IEnumerable<ImportDefinition> db(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
				"0",
				StandardDictionaryGeneratorStub.c(
					"MetadataToken",
					100680729,
					"Assembly",
					StandardDictionaryGeneratorStub.d(
						"Location",
						"C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll",
						"TimeStamp",
						636621098903843350L,
						"FullName",
						"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1",
				StandardDictionaryGeneratorStub.c(
					"MetadataToken",
					100680730,
					"Assembly",
					StandardDictionaryGeneratorStub.d(
						"Location",
						"C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll",
						"TimeStamp",
						636621098903843350L,
						"FullName",
						"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	
	/// <summary>
	/// Passes the same arguments as db, including both MetadataToken values and the Assembly
	/// records, so an edit to one of the two does not carry over to the other.
	/// </summary>
	internal static IEnumerable<ImportDefinition> dc(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
				"0",
				StandardDictionaryGeneratorStub.c(
					"MetadataToken",
					100680729,
					"Assembly",
					StandardDictionaryGeneratorStub.d(
						"Location",
						"C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll",
						"TimeStamp",
						636621098903843350L,
						"FullName",
						"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
				"1",
				StandardDictionaryGeneratorStub.c(
					"MetadataToken",
					100680730,
					"Assembly",
					StandardDictionaryGeneratorStub.d(
						"Location",
						"C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll",
						"TimeStamp",
						636621098903843350L,
						"FullName",
						"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
	
	/// <summary>
	/// Single ICompositionHost import with the accessor pair 100664514 and 100664515. de, df and dg
	/// reuse this pair for their ICompositionHost import.
	/// </summary>
	internal static IEnumerable<ImportDefinition> dd(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100664514,
				100664515
			}))
		};
	}
	
	/// <summary>
	/// Passes the same arguments as dd.
	/// </summary>
	internal static IEnumerable<ImportDefinition> de(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100664514,
				100664515
			}))
		};
	}
	
	/// <summary>
	/// Two imports in this order: SearchableDirtyFileInfo with the pair 100664525 and 100664526,
	/// then ICompositionHost with the pair 100664514 and 100664515 that dd and de also use.
	/// </summary>
	internal static IEnumerable<ImportDefinition> df(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo", "RequiredTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo", "Accessors", new int[]
			{
				100664525,
				100664526
			})),
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100664514,
				100664515
			}))
		};
	}
	
	/// <summary>
	/// Passes the same arguments in the same order as df, so both methods return equal sequences of
	/// two imports.
	/// </summary>
	internal static IEnumerable<ImportDefinition> dg(ComposablePartDefinition partDefinition)
	{
		return new ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo", "RequiredTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo", "Accessors", new int[]
			{
				100664525,
				100664526
			})),
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]
			{
				100664514,
				100664515
			}))
		};
	}
}
