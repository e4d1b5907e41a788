/*
 * Each getter supplies one palette category's values to a shared helper, which turns them into a
 * single MEF export definition with a metadata dictionary. Two of the categories here,
 * Synchronization and WirelessDesignAndTest, name PXIModules as their parent. The other three name
 * WirelessDesignAndTest, which is itself defined in this file. The helper keeps no state between
 * calls, so the getters can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// The same string serves as the export's ContractName and as its ExportTypeIdentity metadata,
    /// so changing it here changes both.
    /// </summary>
    private const string PaletteCategoryContractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";

    /// <summary>
    /// Category weights are strings that are read as doubles, so "0.85" here and "0.86" for
    /// WirelessDesignAndTest stay numerically ordered.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetPxiSynchronizationCategoryExports(ComposablePartDefinition partDefinition)
    {
        return CreatePaletteCategoryExports(
            partDefinition,
            "{http://www.ni.com/SystemDesigner/Pxi}Synchronization",
            "NationalInstruments.SystemDiagram.Design.PxiSynchronizationPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
            "SDPalette_Synchronization",
            "{http://www.ni.com/SystemDesigner/Pxi}PXIModules",
            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SynchronizationPaletteCategory_40x40.xml",
            "0.85",
            33555916);
    }

    internal static IEnumerable<ExportDefinition> GetPxiWirelessDesignAndTestCategoryExports(ComposablePartDefinition partDefinition)
    {
        return CreatePaletteCategoryExports(
            partDefinition,
            "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest",
            "NationalInstruments.SystemDiagram.Design.PxiWirelessDesignAndTestPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
            "SDPalette_Wireless_Design_and_Test",
            "{http://www.ni.com/SystemDesigner/Pxi}PXIModules",
            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/WirelessDesignAndTestPaletteCategory_40x40.xml",
            "0.86",
            33555917);
    }

    /// <summary>
    /// The parent value points at the WirelessDesignAndTest name above, and the weight "0.861" sits
    /// just above that parent's "0.86".
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetPxiNetworkAnalyzersCategoryExports(ComposablePartDefinition partDefinition)
    {
        return CreatePaletteCategoryExports(
            partDefinition,
            "{http://www.ni.com/SystemDesigner/Pxi}NetworkAnalyzers",
            "NationalInstruments.SystemDiagram.Design.PxiNetworkAnalyzersPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
            "SDPalette_Network_Analyzers",
            "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest",
            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/NetworkAnalyzersPaletteCategory_40x40.xml",
            "0.861",
            33555918);
    }

    internal static IEnumerable<ExportDefinition> GetPxiRFAmplifiersCategoryExports(ComposablePartDefinition partDefinition)
    {
        return CreatePaletteCategoryExports(
            partDefinition,
            "{http://www.ni.com/SystemDesigner/Pxi}RFAmplifiers",
            "NationalInstruments.SystemDiagram.Design.PxiRFAmplifiersPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
            "SDPalette_RF_Amplifiers",
            "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest",
            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RFAmplifiersPaletteCategory_40x40.xml",
            "0.862",
            33555919);
    }

    internal static IEnumerable<ExportDefinition> GetPxiRFAndMicrowaveSwitchesCategoryExports(ComposablePartDefinition partDefinition)
    {
        return CreatePaletteCategoryExports(
            partDefinition,
            "{http://www.ni.com/SystemDesigner/Pxi}RFAndMicrowaveSwitches",
            "NationalInstruments.SystemDiagram.Design.PxiRFAndMicrowaveSwitchesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
            "SDPalette_RF_and_Microwave_Switches",
            "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest",
            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RFAndMicrowaveSwitchesPaletteCategory_40x40.xml",
            "0.863",
            33555920);
    }

    /// <summary>
    /// The helper builds a fresh dictionary and array on every call, so callers never share mutable
    /// metadata. The accessorToken is stored boxed under "Accessors", and each getter here passes a
    /// different consecutive value.
    /// </summary>
    private static IEnumerable<ExportDefinition> CreatePaletteCategoryExports(
        ComposablePartDefinition partDefinition,
        string expandedItemName,
        string categoryTypeName,
        string displayNameKey,
        string parentCategory,
        string paletteIconPath,
        string weight,
        int accessorToken)
    {
        // The capacity of 16 equals the number of entries added below. Dictionary.Add throws on a
        // repeated key, so adding a key twice fails at runtime rather than overwriting.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", expandedItemName);
        metadata.Add("ErrorMessage", null);
        // Each of these entries is a one-element array holding null, zero or an empty sequence.
        // The category's real values travel only in the serialized lists further down.
        metadata.Add("ParentCategory", new Type[] { null });
        metadata.Add("PaletteIconPath", new string[] { null });
        metadata.Add("Weight", new double[] { 0d });
        metadata.Add("SmallIconPath", new string[] { null });
        metadata.Add("BackgroundImagePath", new string[] { null });
        metadata.Add("TooltipResourceKey", new string[] { null });
        metadata.Add("ShortNameResourceKey", new string[] { null });
        metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
        // Keys, Types and SerializedValues are parallel lists of five items and must stay in the
        // same order. For example, position 4 pairs the Weight key with typeof(double) and with
        // the weight string, such as "0.85".
        metadata.Add("Keys", new IEnumerable<string>[]
        {
            new string[]
            {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
            }
        });
        // Entry 2 declares string[] for ParentCategories, while its serialized value is the single
        // parentCategory string.
        metadata.Add("Types", new IEnumerable<Type>[]
        {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // Values go in as strings in the order of the Keys list: type name, display-name resource
        // key, parent, icon path, weight.
        metadata.Add("SerializedValues", new IEnumerable<string>[]
        {
            new string[] { categoryTypeName, displayNameKey, parentCategory, paletteIconPath, weight }
        });
        // One empty message here matches the single element in each of the Keys, Types and
        // SerializedValues lists.
        metadata.Add("MetadataErrorMessages", new string[] { "" });
        metadata.Add("ExportTypeIdentity", PaletteCategoryContractName);

        // Each category contributes exactly one export, so the returned sequence always has length
        // one.
        ExportDefinition[] exports = new ExportDefinition[1];
        // The contract name, the metadata dictionary and the boxed accessor token are passed to d
        // as alternating name and value arguments, and its result goes to
        // CachingStub0.CreateExportDefinition together with the part definition.
        exports[0] = CachingStub0.CreateExportDefinition(
            partDefinition,
            StandardDictionaryGeneratorStub.d("ContractName", PaletteCategoryContractName, "Metadata", metadata, "Accessors", (object)accessorToken));
        return exports;
    }
}
