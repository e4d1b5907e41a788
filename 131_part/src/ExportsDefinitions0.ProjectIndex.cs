/*
 * Builds exports for five project-side parts: an IEnvoyLoader, a project files index generator, a
 * Shared SearchableDirtyFileInfo and two IEnvoyServiceFactory parts. Each method returns a new
 * array built from partDefinition, contract strings, metadata and an Accessors value, and shares
 * no state with the others. Only bv produces two exports; each of the rest produces one.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// Single IEnvoyLoader export with only ExportTypeIdentity in its metadata and no
	/// creation-policy key.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bu(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.IEnvoyLoader",
				"Metadata", StandardDictionaryGeneratorStub.b(
					"ExportTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.IEnvoyLoader"),
				"Accessors", 33554538)),
		};
	}
	/// <summary>
	/// Index generator for the Project Files category with Weight 0.4, where the document and
	/// project content generators use 1d. Its client id string is the same one that az, bc and be
	/// list.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bv(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"Category", "Project Files",
					"DisplayName", "文件",
					"ClientIds", new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },
					"Weight", 0.4,
					"ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"),
				"Accessors", 33554539)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.IIndexMetadata",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"Category", "Project Files",
					"DisplayName", "文件",
					"ClientIds", new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },
					"Weight", 0.4,
					"ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"),
				"Accessors", 33554539)),
		};
	}
	/// <summary>
	/// SearchableDirtyFileInfo is exported under its own class name and marked Shared, so importers
	/// in one container get a single instance.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bw(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554540)),
		};
	}
	/// <summary>
	/// The metadata holds four array values plus ExportTypeIdentity. BindsToModelDefinitionType
	/// names ProjectDataManager, and ImmediateBind and MustSignalModelLoadedFromUIThread are
	/// one-element arrays holding true.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bx(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"ProvidedInterface", new string[] { "", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" },
					"ImmediateBind", new bool[] { true },
					"MustSignalModelLoadedFromUIThread", new bool[] { true },
					"BindsToModelDefinitionType", new string[] { "NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager" },
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33554548)),
		};
	}
	/// <summary>
	/// Same contract and the same first three metadata arrays as bx, but it binds through
	/// BindsToKeywords with DefinitionReference instead of BindsToModelDefinitionType. Its
	/// Accessors value is 33554550.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bz(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"ProvidedInterface", new string[] { "", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" },
					"ImmediateBind", new bool[] { true },
					"MustSignalModelLoadedFromUIThread", new bool[] { true },
					"BindsToKeywords", new string[] { "DefinitionReference" },
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33554550)),
		};
	}
}
