/*
 * Exports one Shared part under HitActions and IHitActionsMetadata for four categories at once:
 * Project Text Content, Project Object Content, Project Files and Reference. Every entry uses
 * Accessors 33554535 and the same metadata apart from ExportTypeIdentity.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// The four category strings equal the Category values of cc, cd and bv and the Categories
	/// value of ba. Renaming one of them here means renaming it there as well to keep the sets
	/// matching.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bt(ComposablePartDefinition partDefinition) {
		// Each entry builds its own categories array of length four. CreationPolicy.Shared makes
		// MEF create a single part instance per container and serve every listed contract from it.
		// Each entry's ExportTypeIdentity must equal its contract name for MEF to match it against
		// an import of that type.
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.HitActions",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Project Text Content", "Project Object Content", "Project Files", "Reference" },
					"ExportTypeIdentity", "NationalInstruments.Search.HitActions",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554535)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IHitActionsMetadata",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Project Text Content", "Project Object Content", "Project Files", "Reference" },
					"ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554535)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IHitActionsMetadata",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Project Text Content", "Project Object Content", "Project Files", "Reference" },
					"ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554535)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IHitActionsMetadata",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Project Text Content", "Project Object Content", "Project Files", "Reference" },
					"ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554535)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IHitActionsMetadata",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"Categories", new string[] { "Project Text Content", "Project Object Content", "Project Files", "Reference" },
					"ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554535)),
		};
	}
}
