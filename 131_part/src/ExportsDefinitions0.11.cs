/*
 * Builds the export lists for two parts, each with a single export whose contract name and
 * ExportTypeIdentity are the same string and whose metadata sets no creation-policy key.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// Returns a new one-element array on every call, built from partDefinition and the Accessors
	/// value 33554559.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ce(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IProvideProjectInformation",
				"Metadata", StandardDictionaryGeneratorStub.b(
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProvideProjectInformation"),
				"Accessors", 33554559)),
		};
	}
	/// <summary>
	/// Same shape as ce. It differs only in the contract string and in an Accessors value one
	/// higher, 33554560.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cf(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization",
				"Metadata", StandardDictionaryGeneratorStub.b(
					"ExportTypeIdentity", "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization"),
				"Accessors", 33554560)),
		};
	}
}
