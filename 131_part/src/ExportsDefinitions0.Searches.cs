/*
 * Declares six parts: the search parts az, ba, bc and be, and the hit-action parts bb and bd. Each
 * search part is exported as SearchBase and as ISearchMetadata with seven-key metadata marked
 * NonShared, so every import gets a new instance. Each hit-action part is exported as HitActions
 * and IHitActionsMetadata and marked Shared. Within each method both entries carry the same
 * Accessors value and the same metadata apart from ExportTypeIdentity. The search categories match
 * hit-action categories: Online Help with bb, Command with bd, Package Manager with ay and
 * Reference with bt.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// Package Manager search with Weight 0.7, IndexManager 0 and one display name. Its category
	/// string matches the one in ay's hit actions.
	/// </summary>
	internal static IEnumerable<ExportDefinition> az(ComposablePartDefinition partDefinition) {
		// Every metadata value, string arrays included, is written out anew for each entry. An
		// edit to one entry's literals must therefore be copied to the other to keep the two
		// contracts' metadata matching.
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.SearchBase",
				"Metadata", StandardDictionaryGeneratorStub.h(
					"Categories", new string[] { "Package Manager" },
					"DisplayNames", new string[] { "可用程序包" },
					"IndexManager", 0,
					"ClientIds", new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },
					"Weight", 0.7,
					"ExportTypeIdentity", "NationalInstruments.Search.SearchBase",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared),
				"Accessors", 33554447)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.ISearchMetadata",
				"Metadata", StandardDictionaryGeneratorStub.h(
					"Categories", new string[] { "Package Manager" },
					"DisplayNames", new string[] { "可用程序包" },
					"IndexManager", 0,
					"ClientIds", new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },
					"Weight", 0.7,
					"ExportTypeIdentity", "NationalInstruments.Search.ISearchMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared),
				"Accessors", 33554447)),
		};
	}
	/// <summary>
	/// Reference search with Weight 1d and the client id string it shares with cc and cd. The
	/// Reference category also appears among bt's hit-action categories.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ba(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.SearchBase",
				"Metadata", StandardDictionaryGeneratorStub.h(
					"Categories", new string[] { "Reference" },
					"DisplayNames", new string[] { "?: NationalInstruments.Search.Plugins.Resources.LocalizedStrings" },
					"IndexManager", 0,
					"ClientIds", new string[] { "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}" },
					"Weight", 1d,
					"ExportTypeIdentity", "NationalInstruments.Search.SearchBase",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared),
				"Accessors", 33554448)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.ISearchMetadata",
				"Metadata", StandardDictionaryGeneratorStub.h(
					"Categories", new string[] { "Reference" },
					"DisplayNames", new string[] { "?: NationalInstruments.Search.Plugins.Resources.LocalizedStrings" },
					"IndexManager", 0,
					"ClientIds", new string[] { "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}" },
					"Weight", 1d,
					"ExportTypeIdentity", "NationalInstruments.Search.ISearchMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared),
				"Accessors", 33554448)),
		};
	}
	/// <summary>
	/// Shared hit actions for Online Help, with Accessors 33554449. bc is the search part for the
	/// same category.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bb(ComposablePartDefinition partDefinition) {
		// There are no DisplayNames, IndexManager or ClientIds keys here; hit-action metadata
		// holds only Categories, ExportTypeIdentity and the creation policy.
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.HitActions",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Online Help" },
					"ExportTypeIdentity", "NationalInstruments.Search.HitActions",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554449)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IHitActionsMetadata",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Online Help" },
					"ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554449)),
		};
	}
	/// <summary>
	/// Online Help search with Weight 0.6 and the client id string that az, be and bv also use.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bc(ComposablePartDefinition partDefinition) {
		// DisplayNames and ClientIds are one-element arrays, not single strings, in both entries.
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.SearchBase",
				"Metadata", StandardDictionaryGeneratorStub.h(
					"Categories", new string[] { "Online Help" },
					"DisplayNames", new string[] { "在线手册" },
					"IndexManager", 0,
					"ClientIds", new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },
					"Weight", 0.6,
					"ExportTypeIdentity", "NationalInstruments.Search.SearchBase",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared),
				"Accessors", 33554451)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.ISearchMetadata",
				"Metadata", StandardDictionaryGeneratorStub.h(
					"Categories", new string[] { "Online Help" },
					"DisplayNames", new string[] { "在线手册" },
					"IndexManager", 0,
					"ClientIds", new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },
					"Weight", 0.6,
					"ExportTypeIdentity", "NationalInstruments.Search.ISearchMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared),
				"Accessors", 33554451)),
		};
	}
	/// <summary>
	/// Shared hit actions for Command. Its Accessors value 33554453 is one below be's 33554454.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bd(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.HitActions",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Command" },
					"ExportTypeIdentity", "NationalInstruments.Search.HitActions",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554453)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IHitActionsMetadata",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Command" },
					"ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554453)),
		};
	}
	/// <summary>
	/// Command search with the lowest Weight in this file, 0.1, against 1d for ba. Every Weight
	/// here is a double literal, so all of them box to double.
	/// </summary>
	internal static IEnumerable<ExportDefinition> be(ComposablePartDefinition partDefinition) {
		// IndexManager is the int 0 in each search entry of this file.
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.SearchBase",
				"Metadata", StandardDictionaryGeneratorStub.h(
					"Categories", new string[] { "Command" },
					"DisplayNames", new string[] { "菜单/工具栏" },
					"IndexManager", 0,
					"ClientIds", new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },
					"Weight", 0.1,
					"ExportTypeIdentity", "NationalInstruments.Search.SearchBase",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared),
				"Accessors", 33554454)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.ISearchMetadata",
				"Metadata", StandardDictionaryGeneratorStub.h(
					"Categories", new string[] { "Command" },
					"DisplayNames", new string[] { "菜单/工具栏" },
					"IndexManager", 0,
					"ClientIds", new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },
					"Weight", 0.1,
					"ExportTypeIdentity", "NationalInstruments.Search.ISearchMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared),
				"Accessors", 33554454)),
		};
	}
}
