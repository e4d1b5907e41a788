/*
 * Builds cached MEF export definitions for five palette categories, each public method passing its
 * category's fixed values to one shared builder. CreatePaletteCategoryExport fills a metadata
 * dictionary under the palette-category export contract and encodes the category's assembly type,
 * display name, parent, icon path and weight as parallel key, type and serialized-value lists.
 * Categories refer to their parent by name, so Amplifiers names ElectronicTestAndInstrumentation,
 * which is itself built here, as its parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
	private const string PaletteCategoryExportContract = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
	/// <summary>
	/// Shared by the five keys in the Keys list, so each key is this prefix followed by a property
	/// name.
	/// </summary>
	private const string PaletteMetadataKeyPrefix = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.";
	private const string DesktopNamespace = "{http://www.ni.com/SystemDesigner/Desktop}";
	private const string PaletteCategoryTypeSuffix = "PaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null";
	private const string PaletteImageFolder = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/";

	internal static IEnumerable<ExportDefinition> GetVehicleCommunicationBusesExports(ComposablePartDefinition partDefinition) {
		// The weight is passed as a string and is written out exactly as given, so "0.24" stays
		// "0.24" rather than becoming "0.240".
		return CreatePaletteCategoryExport(partDefinition, "VehicleCommunicationBuses", "SDPalette_Vehicle_Communication_Buses", "DataAcquisitionAndControl", "0.238", 33555848);
	}

	internal static IEnumerable<ExportDefinition> GetMachineVisionExports(ComposablePartDefinition partDefinition) {
		return CreatePaletteCategoryExport(partDefinition, "MachineVision", "SDPalette_Machine_Vision", "DataAcquisitionAndControl", "0.239", 33555849);
	}

	internal static IEnumerable<ExportDefinition> GetMotionControlExports(ComposablePartDefinition partDefinition) {
		return CreatePaletteCategoryExport(partDefinition, "MotionControl", "SDPalette_Motion_Control", "DataAcquisitionAndControl", "0.24", 33555850);
	}

	internal static IEnumerable<ExportDefinition> GetElectronicTestAndInstrumentationExports(ComposablePartDefinition partDefinition) {
		return CreatePaletteCategoryExport(partDefinition, "ElectronicTestAndInstrumentation", "SDPalette_Electronic_Test_and_Instrumentation", "Devices", "0.25", 33555851);
	}

	internal static IEnumerable<ExportDefinition> GetAmplifiersExports(ComposablePartDefinition partDefinition) {
		return CreatePaletteCategoryExport(partDefinition, "Amplifiers", "SDPalette_Amplifiers", "ElectronicTestAndInstrumentation", "0.251", 33555852);
	}

	/// <summary>
	/// Returns a one-element array; weight reaches only SerializedValues, and accessorsToken goes
	/// unchanged into the "Accessors" entry.
	/// </summary>
	private static IEnumerable<ExportDefinition> CreatePaletteCategoryExport(ComposablePartDefinition partDefinition, string categoryName, string displayName, string parentCategoryName, string weight, int accessorsToken) {
		ExportDefinition[] exports = new ExportDefinition[1];

		// Capacity 16 matches the sixteen entries added below, so the dictionary never grows; Add
		// throws on a repeated key, so each entry name must stay unique.
		Dictionary<string, object> metadata = new Dictionary<string, object>(16);
		metadata.Add("ExpandedItemName", DesktopNamespace + categoryName);
		metadata.Add("ErrorMessage", null);
		metadata.Add("PaletteIconPath", new string[] { null });
		metadata.Add("SmallIconPath", new string[] { null });
		metadata.Add("BackgroundImagePath", new string[] { null });
		// Holds 0.0 for every category, whatever weight argument was given.
		metadata.Add("Weight", new double[] { 0.0 });
		metadata.Add("TooltipResourceKey", new string[] { null });
		metadata.Add("ShortNameResourceKey", new string[] { null });
		metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
		metadata.Add("ParentCategory", new Type[] { null });
		metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
		// Keys, Types and SerializedValues are read by position: entry i of each describes the
		// same property, so adding or reordering an item in one list needs the same change in the
		// other two.
		metadata.Add("Keys", new IEnumerable<string>[] {
			new string[] {
				PaletteMetadataKeyPrefix + "AssemblyType",
				PaletteMetadataKeyPrefix + "DisplayName",
				PaletteMetadataKeyPrefix + "ParentCategories",
				PaletteMetadataKeyPrefix + "PaletteIconPath",
				PaletteMetadataKeyPrefix + "Weight"
			}
		});
		metadata.Add("Types", new IEnumerable<Type>[] {
			new Type[] {
				typeof(string),
				typeof(string),
				typeof(string[]),
				typeof(string),
				typeof(double)
			}
		});
		// For MotionControl, the icon value becomes PaletteImageFolder plus
		// "MotionControlPaletteCategory_40x40.xml", and the parent value becomes DesktopNamespace
		// plus "DataAcquisitionAndControl".
		metadata.Add("SerializedValues", new IEnumerable<string>[] {
			new string[] {
				"NationalInstruments.SystemDiagram.Design.Desktop" + categoryName + PaletteCategoryTypeSuffix,
				displayName,
				DesktopNamespace + parentCategoryName,
				PaletteImageFolder + categoryName + "PaletteCategory_40x40.xml",
				weight
			}
		});
		metadata.Add("MetadataErrorMessages", new string[] { "" });
		metadata.Add("ExportTypeIdentity", PaletteCategoryExportContract);

		// Both the contract name and the ExportTypeIdentity entry use
		// PaletteCategoryExportContract, so the two match for every category.
		exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", PaletteCategoryExportContract, "Metadata", metadata, "Accessors", accessorsToken));
		return exports;
	}
}
