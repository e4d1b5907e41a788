/*
 * Declares two Shared hit-action parts, each exported under HitActions and IHitActionsMetadata
 * with a single Categories value: ax serves Palette::All and ay serves Package Manager. Within
 * each method the two entries share one Accessors value and differ only in ExportTypeIdentity.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// Palette::All is the same string that av gives as its index Category. Both entries here use
	/// Accessors 33554445.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ax(ComposablePartDefinition partDefinition) {
		// Shared in the metadata means MEF builds one instance of this part per container and
		// serves both contracts from it.
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.HitActions",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Palette::All" },
					"ExportTypeIdentity", "NationalInstruments.Search.HitActions",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554445)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IHitActionsMetadata",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Palette::All" },
					"ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554445)),
		};
	}
	/// <summary>
	/// Package Manager matches the category in az. Accessors 33554446 is one above ax's value, in
	/// line with the values rising across the methods in name order.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ay(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.HitActions",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Package Manager" },
					"ExportTypeIdentity", "NationalInstruments.Search.HitActions",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554446)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IHitActionsMetadata",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Package Manager" },
					"ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554446)),
		};
	}
}
