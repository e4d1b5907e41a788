/*
 * Supplies the MEF export definitions for thirteen parts, one method per part. Each method passes
 * partDefinition, a contract name, a metadata dictionary and an Accessors number to
 * CachingStub0.CreateExportDefinition. In every metadata set, ExportTypeIdentity equals the
 * contract name, and MEF compares that value with the importing type, so renaming one without the
 * other stops the match. Some entries add the MEF creation-policy key with Shared or NonShared,
 * and the others leave it out. The methods hold no state and build new arrays on each call, so the
 * order of calls does not matter.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// Marks the single IEventSourceProvider export Shared, so MEF gives every importer in one
	/// container the same instance.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bf(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Core.IEventSourceProvider",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.Core.IEventSourceProvider",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554457)),
		};
	}
	/// <summary>
	/// Unlike bf and bh, this entry sets no creation-policy key, so MEF reads the export's policy
	/// as Any and the importer's requirement decides.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bg(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IFindProviderFactory",
				"Metadata", StandardDictionaryGeneratorStub.b(
					"ExportTypeIdentity", "NationalInstruments.Search.IFindProviderFactory"),
				"Accessors", 33554468)),
		};
	}
	/// <summary>
	/// Shared export for IFindReplaceControlProvider. Its metadata has the same two keys as bf:
	/// ExportTypeIdentity and the creation policy.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bh(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Shell.IFindReplaceControlProvider",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.Shell.IFindReplaceControlProvider",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554470)),
		};
	}
	/// <summary>
	/// The metadata adds BindsToKeywords as a one-element string array holding StudioWindow. bl
	/// repeats this metadata with a different Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bi(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Shell.IPushCommandContent",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"BindsToKeywords", new string[] { "StudioWindow" },
					"ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"),
				"Accessors", 33554471)),
		};
	}
	/// <summary>
	/// Publishes one part under two contracts, IFindSettings and IOverridableFindSettings, both
	/// Shared and both with Accessors 33554474. Because both entries come from the same
	/// partDefinition and are Shared, a container creates one part instance that serves both
	/// contracts.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bj(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IFindSettings",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.Search.IFindSettings",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554474)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Restricted.Search.Plugins.Plugins.Utility.IOverridableFindSettings",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.Plugins.Utility.IOverridableFindSettings",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554474)),
		};
	}
	/// <summary>
	/// Single export for IProvideCategoryViewModels whose metadata holds only ExportTypeIdentity.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bk(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup.IProvideCategoryViewModels",
				"Metadata", StandardDictionaryGeneratorStub.b(
					"ExportTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup.IProvideCategoryViewModels"),
				"Accessors", 33554499)),
		};
	}
	/// <summary>
	/// Same contract and metadata as bi apart from Accessors 33554503. The contract string does not
	/// tell bi, bl and bm apart; only their metadata and Accessors values differ.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bl(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Shell.IPushCommandContent",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"BindsToKeywords", new string[] { "StudioWindow" },
					"ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"),
				"Accessors", 33554503)),
		};
	}
	/// <summary>
	/// Like bl but without BindsToKeywords, so code that selects IPushCommandContent exports by
	/// that key finds no value for this one.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bm(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Shell.IPushCommandContent",
				"Metadata", StandardDictionaryGeneratorStub.b(
					"ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"),
				"Accessors", 33554513)),
		};
	}
	/// <summary>
	/// FrequentSearchManager is exported with its own class name as the contract and marked Shared,
	/// giving one instance per container.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bn(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.FrequentSearchManager",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.FrequentSearchManager",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554516)),
		};
	}
	/// <summary>
	/// LocalPaletteSearchProvider is the only NonShared entry in this file, so MEF creates a new
	/// instance for each import it satisfies.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bo(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared),
				"Accessors", 33554517)),
		};
	}
	/// <summary>
	/// Export for IDockedPaletteOverlayElementFactory with no creation-policy key.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bp(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Design.IDockedPaletteOverlayElementFactory",
				"Metadata", StandardDictionaryGeneratorStub.b(
					"ExportTypeIdentity", "NationalInstruments.Design.IDockedPaletteOverlayElementFactory"),
				"Accessors", 33554522)),
		};
	}
	/// <summary>
	/// QuickDropModel is Shared and exported under its own class name as the contract.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bq(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554527)),
		};
	}
	/// <summary>
	/// The metadata here has four pairs: Image set to null, Weight 0.55 as a double,
	/// HasIncompleteFeatureToggles false as a bool, and ExportTypeIdentity. Code that unboxes
	/// Weight as a double or the flag as a bool relies on these literal types, because unboxing to
	/// a different type throws.
	/// </summary>
	internal static IEnumerable<ExportDefinition> br(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Shell.IUserPreferencesProvider",
				"Metadata", StandardDictionaryGeneratorStub.e(
					"Image", null,
					"Weight", 0.55,
					"HasIncompleteFeatureToggles", false,
					"ExportTypeIdentity", "NationalInstruments.Shell.IUserPreferencesProvider"),
				"Accessors", 33554528)),
		};
	}
}
