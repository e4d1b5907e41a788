/*
 * Exports one palette index generator as IndexGeneratorNonPersistent and as IIndexMetadata. Both
 * entries have Category Palette::All, Accessors 33554436 and no creation-policy key.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// DisplayName is an explicit null rather than a string, and the client id string here appears
	/// in no other method. Palette::All matches the category of ax's hit actions.
	/// </summary>
	internal static IEnumerable<ExportDefinition> av(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"Category", "Palette::All",
					"DisplayName", null,
					"ClientIds", new string[] { "{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}" },
					"Weight", 1d,
					"ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"),
				"Accessors", 33554436)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IIndexMetadata",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"Category", "Palette::All",
					"DisplayName", null,
					"ClientIds", new string[] { "{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}" },
					"Weight", 1d,
					"ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"),
				"Accessors", 33554436)),
		};
	}
}
