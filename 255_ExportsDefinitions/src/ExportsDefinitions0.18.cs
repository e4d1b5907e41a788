/*
 * Builds the composition export definition for one of five palette categories. Each public getter
 * passes fixed values to a single builder: category name, display-name key, parent category,
 * weight text and an integer accessor token. The builder fills a fresh metadata dictionary on
 * every call, so nothing is shared between calls. It then passes the contract name, the metadata
 * and the token to CachingStub0.CreateExportDefinition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
    internal static IEnumerable<ExportDefinition> GetStrainPressureAndForceCategoryExports(ComposablePartDefinition partDefinition) {
        return CreateCSeriesPaletteCategoryExports(partDefinition, "StrainPressureAndForce", "SDPalette_Strain__Pressure_and_Force", "AnalogIO", "0.5534", 33556024);
    }

    internal static IEnumerable<ExportDefinition> GetTemperatureCategoryExports(ComposablePartDefinition partDefinition) {
        return CreateCSeriesPaletteCategoryExports(partDefinition, "Temperature", "SDPalette_Temperature", "AnalogIO", "0.5535", 33556025);
    }

    internal static IEnumerable<ExportDefinition> GetElectromagneticSignatureCategoryExports(ComposablePartDefinition partDefinition) {
        return CreateCSeriesPaletteCategoryExports(partDefinition, "ElectromagneticSignature", "SDPalette_Electromagnetic_Signature", "AnalogIO", "0.5536", 33556026);
    }

    internal static IEnumerable<ExportDefinition> GetVoltageCategoryExports(ComposablePartDefinition partDefinition) {
        return CreateCSeriesPaletteCategoryExports(partDefinition, "Voltage", "SDPalette_Voltage", "AnalogIO", "0.5537", 33556027);
    }

    internal static IEnumerable<ExportDefinition> GetMultifunctionIOCategoryExports(ComposablePartDefinition partDefinition) {
        // This is the only category whose parent is "CSeriesModules" rather than "AnalogIO".
        return CreateCSeriesPaletteCategoryExports(partDefinition, "MultifunctionIO", "SDPalette_Multifunction_I_O", "CSeriesModules", "0.554", 33556028);
    }

    private static IEnumerable<ExportDefinition> CreateCSeriesPaletteCategoryExports(ComposablePartDefinition partDefinition, string categoryName, string displayNameKey, string parentCategory, string weight, int accessorsToken) {
        const string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        const string cSeriesNamespace = "{http://www.ni.com/SystemDesigner/CSeries}";
        const string metadataKeyPrefix = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.";

        // The capacity of 16 equals the number of entries added below. Dictionary.Add throws on a
        // duplicate key, so each key may appear only once.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", cSeriesNamespace + categoryName);
        metadata.Add("ErrorMessage", null);
        // These single-element arrays hold only null, zero or empty placeholders. The
        // category-specific values appear only in SerializedValues.
        metadata.Add("PaletteIconPath", new string[] { null });
        metadata.Add("Weight", new double[] { 0d });
        metadata.Add("SmallIconPath", new string[] { null });
        metadata.Add("BackgroundImagePath", new string[] { null });
        metadata.Add("TooltipResourceKey", new string[] { null });
        metadata.Add("ShortNameResourceKey", new string[] { null });
        metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", new Type[] { null });
        metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
        // Keys, Types and SerializedValues are parallel lists, so entry i of each describes the
        // same attribute. For example, the fifth key, Weight, pairs with typeof(double) and a
        // string such as "0.5534". Reordering one list without the other two would mismatch them.
        metadata.Add("Keys", new IEnumerable<string>[] {
            new string[] {
                metadataKeyPrefix + "AssemblyType",
                metadataKeyPrefix + "DisplayName",
                metadataKeyPrefix + "ParentCategories",
                metadataKeyPrefix + "PaletteIconPath",
                metadataKeyPrefix + "Weight"
            }
        });
        metadata.Add("Types", new IEnumerable<Type>[] {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // Every value is stored as text, even where Types says string[] or double.
        // ParentCategories gets one namespaced name, and the icon path and type name are built
        // from categoryName.
        metadata.Add("SerializedValues", new IEnumerable<string>[] {
            new string[] {
                "NationalInstruments.SystemDiagram.Design.CSeries" + categoryName + "PaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                displayNameKey,
                cSeriesNamespace + parentCategory,
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/" + categoryName + "PaletteCategory_40x40.xml",
                weight
            }
        });
        // Holds a single empty string rather than an empty array.
        metadata.Add("MetadataErrorMessages", new string[] { "" });
        metadata.Add("ExportTypeIdentity", contractName);

        // Always returns exactly one export definition for the category.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", contractName, "Metadata", metadata, "Accessors", accessorsToken))
        };
    }
}
