/*
 * Declares two index generator parts, ca for Document Text Content and cb for Document Object
 * Content. Each is exported as IndexGeneratorNonPersistent and as IIndexMetadata with matching
 * metadata. The two methods differ only in Category and in Accessors (33554554 against 33554555),
 * and neither sets a creation-policy key.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// The metadata pairs Category, DisplayName, a one-element ClientIds array, Weight 1d and
	/// ExportTypeIdentity. Category here is a single string, while the hit-action entries in bs use
	/// a Categories array.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ca(ComposablePartDefinition partDefinition) {
		// A new ClientIds array is built for each of the two entries, and Weight 1d boxes as a
		// double rather than an int.
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"Category", "Document Text Content",
					"DisplayName", "在文件中查找",
					"ClientIds", new string[] { "{823C210B-5109-4591-BD22-5BEBF4A381C0}" },
					"Weight", 1d,
					"ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"),
				"Accessors", 33554554)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IIndexMetadata",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"Category", "Document Text Content",
					"DisplayName", "在文件中查找",
					"ClientIds", new string[] { "{823C210B-5109-4591-BD22-5BEBF4A381C0}" },
					"Weight", 1d,
					"ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"),
				"Accessors", 33554554)),
		};
	}
	/// <summary>
	/// Uses the same display name and client id string as ca, so the two generators differ only in
	/// Category and Accessors.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cb(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"Category", "Document Object Content",
					"DisplayName", "在文件中查找",
					"ClientIds", new string[] { "{823C210B-5109-4591-BD22-5BEBF4A381C0}" },
					"Weight", 1d,
					"ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"),
				"Accessors", 33554555)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IIndexMetadata",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"Category", "Document Object Content",
					"DisplayName", "在文件中查找",
					"ClientIds", new string[] { "{823C210B-5109-4591-BD22-5BEBF4A381C0}" },
					"Weight", 1d,
					"ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"),
				"Accessors", 33554555)),
		};
	}
}
