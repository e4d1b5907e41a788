/*
 * Declares two project index generator parts, cc for Project Text Content and cd for Project
 * Object Content, each exported as IndexGeneratorNonPersistent and as IIndexMetadata with metadata
 * that differs only in ExportTypeIdentity. They share a display name and a client id string, the
 * same id that ba lists. They differ in Category and in Accessors (33554557 and 33554558).
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// No creation-policy key is set, so MEF reads the export's policy as Any.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cc(ComposablePartDefinition partDefinition) {
		// Weight is written as 1d so it boxes as a double, the same type as the 0.4 used in bv.
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"Category", "Project Text Content",
					"DisplayName", "本项目中",
					"ClientIds", new string[] { "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}" },
					"Weight", 1d,
					"ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"),
				"Accessors", 33554557)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IIndexMetadata",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"Category", "Project Text Content",
					"DisplayName", "本项目中",
					"ClientIds", new string[] { "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}" },
					"Weight", 1d,
					"ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"),
				"Accessors", 33554557)),
		};
	}
	/// <summary>
	/// Mirror of cc with Project Object Content as the Category. Keep the two in step when editing
	/// the fields they share.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cd(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"Category", "Project Object Content",
					"DisplayName", "本项目中",
					"ClientIds", new string[] { "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}" },
					"Weight", 1d,
					"ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"),
				"Accessors", 33554558)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IIndexMetadata",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"Category", "Project Object Content",
					"DisplayName", "本项目中",
					"ClientIds", new string[] { "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}" },
					"Weight", 1d,
					"ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"),
				"Accessors", 33554558)),
		};
	}
}
