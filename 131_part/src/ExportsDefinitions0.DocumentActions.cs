/*
 * Exports one Shared part as HitActions and as IHitActionsMetadata for the Document Text Content
 * and Document Object Content categories, with Accessors 33554534 on every entry.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// These category strings match the Category values of ca and cb letter for letter, so changing
	/// a spelling here means changing it there too to keep them aligned. Each entry builds its own
	/// categories array, so no array is shared between entries.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bs(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.HitActions",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Document Text Content", "Document Object Content" },
					"ExportTypeIdentity", "NationalInstruments.Search.HitActions",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554534)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IHitActionsMetadata",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Document Text Content", "Document Object Content" },
					"ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554534)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IHitActionsMetadata",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Document Text Content", "Document Object Content" },
					"ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554534)),
		};
	}
}
