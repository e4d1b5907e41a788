/*
 * Gives one part two exports, under AttachedSearchBase and under ISearchMetadata. Their metadata
 * is identical apart from ExportTypeIdentity, and both use the Accessors value 33554437.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// The metadata lists the TextSearchAttachedPlugin category and an empty DisplayNames array
	/// rather than null. It also sets IndexManager to 0, Weight to 1d typed as a double, and
	/// NonShared so that each import gets a new instance. ClientIds holds all three id strings that
	/// ca, cc and bv each list on their own.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aw(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.AttachedSearchBase",
				"Metadata", StandardDictionaryGeneratorStub.h(
					"Categories", new string[] { "TextSearchAttachedPlugin" },
					"DisplayNames", new string[0],
					"IndexManager", 0,
					"ClientIds", new string[] {
						"{823C210B-5109-4591-BD22-5BEBF4A381C0}",
						"{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}",
						"{C4421260-2122-48A1-B7A8-3910667D2D0A}" },
					"Weight", 1d,
					"ExportTypeIdentity", "NationalInstruments.Search.AttachedSearchBase",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared),
				"Accessors", 33554437)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Search.ISearchMetadata",
				"Metadata", StandardDictionaryGeneratorStub.h(
					"Categories", new string[] { "TextSearchAttachedPlugin" },
					"DisplayNames", new string[0],
					"IndexManager", 0,
					"ClientIds", new string[] {
						"{823C210B-5109-4591-BD22-5BEBF4A381C0}",
						"{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}",
						"{C4421260-2122-48A1-B7A8-3910667D2D0A}" },
					"Weight", 1d,
					"ExportTypeIdentity", "NationalInstruments.Search.ISearchMetadata",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared),
				"Accessors", 33554437)),
		};
	}
}
