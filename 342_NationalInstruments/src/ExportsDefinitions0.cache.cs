/*
 * Builds composition export definitions for four palette categories, using the Managed
 * Extensibility Framework primitives imported above. Each method fills a fresh dictionary with the
 * same default metadata. It then adds three arrays that line up by position: property keys, their
 * types, and their values stored as text. The methods share no state, so they can be called in any
 * order, and each call returns new objects. They differ only in the item name, the serialized
 * values and the Accessors number handed on with the contract name.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns an array holding exactly one definition, for the palette category contract.
    /// partDefinition is not inspected here and is only handed on to CreateExportDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetPowerSuppliesAndLoadsExports(ComposablePartDefinition partDefinition)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        // The capacity of 16 matches the sixteen Add calls below, so the dictionary never has to
        // grow. Add throws ArgumentException on a repeated key, so any new entry needs a name not
        // already used.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}PowerSuppliesAndLoads");
        metadata.Add("ErrorMessage", null);
        // The entries from here through ParentCategories are single-element arrays holding null,
        // zero or an empty sequence. Each of these fields gets one slot carrying an empty value.
        metadata.Add("PaletteIconPath", new string[] { null });
        metadata.Add("SmallIconPath", new string[] { null });
        metadata.Add("BackgroundImagePath", new string[] { null });
        // This Weight slot stays 0 and is a separate entry from the Weight value serialized below
        // as the text 0.257. Changing one does not change the other.
        metadata.Add("Weight", new double[] { 0d });
        metadata.Add("TooltipResourceKey", new string[] { null });
        metadata.Add("ShortNameResourceKey", new string[] { null });
        metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", new Type[] { null });
        metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
        // Keys, Types and SerializedValues must stay index-aligned and the same length, five here.
        // For example, index 2 pairs the ParentCategories key with typeof(string[]) and the parent
        // item name. Index 4 pairs the Weight key with typeof(double) and the text 0.257.
        // Inserting or reordering in one array without the others breaks that pairing.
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
        metadata.Add("Types", new IEnumerable<Type>[]
        {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // Every value is stored as a string, so a reader has to convert each one by its matching
        // entry in Types. The first is an assembly-qualified type name, the second the display
        // name key, the third the parent item name, the fourth a pack URI to a 40x40 icon
        // resource, and the fifth the weight text.
        metadata.Add("SerializedValues", new IEnumerable<string>[]
        {
            new string[]
            {
                "NationalInstruments.SystemDiagram.Design.DesktopPowerSuppliesAndLoadsPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Power_Supplies_and_Loads",
                "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PowerSuppliesAndLoadsPaletteCategory_40x40.xml",
                "0.257"
            }
        });
        metadata.Add("MetadataErrorMessages", new string[] { "" });
        // ExportTypeIdentity repeats the contract name passed below, so both name the same
        // category export interface.
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // The labelled arguments given to d carry the contract name, this metadata dictionary and
        // an Accessors number. Each method passes its own number, rising by one from 33555858 here
        // to 33555861 in the last method.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555858));
        return exports;
    }

    /// <summary>
    /// Same layout and default entries as the power supplies method. Only the item name, display
    /// name key, icon path, weight text and Accessors number differ.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetSwitchesExports(ComposablePartDefinition partDefinition)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        // The braced prefix on the item name is an XML-style namespace shared by all four
        // categories, followed by the local name Switches.
        metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}Switches");
        metadata.Add("ErrorMessage", null);
        metadata.Add("PaletteIconPath", new string[] { null });
        metadata.Add("SmallIconPath", new string[] { null });
        metadata.Add("BackgroundImagePath", new string[] { null });
        metadata.Add("Weight", new double[] { 0d });
        metadata.Add("TooltipResourceKey", new string[] { null });
        metadata.Add("ShortNameResourceKey", new string[] { null });
        metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", new Type[] { null });
        metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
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
        metadata.Add("Types", new IEnumerable<Type>[]
        {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // The parent item name is the same for all four categories, so they sit side by side under
        // one parent. This weight text is 0.258, one thousandth above the power supplies entry.
        metadata.Add("SerializedValues", new IEnumerable<string>[]
        {
            new string[]
            {
                "NationalInstruments.SystemDiagram.Design.DesktopSwitchesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Switches",
                "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SwitchesPaletteCategory_40x40.xml",
                "0.258"
            }
        });
        metadata.Add("MetadataErrorMessages", new string[] { "" });
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Passes Accessors 33555859, one above the power supplies method and one below the source
        // measurement units method.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555859));
        return exports;
    }

    /// <summary>
    /// Follows the same pattern again, with the source measurement units item name and its own
    /// display key, icon and weight.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetSourceMeasurementUnitsExports(ComposablePartDefinition partDefinition)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}SourceMeasurementUnits");
        metadata.Add("ErrorMessage", null);
        metadata.Add("PaletteIconPath", new string[] { null });
        metadata.Add("SmallIconPath", new string[] { null });
        metadata.Add("BackgroundImagePath", new string[] { null });
        metadata.Add("Weight", new double[] { 0d });
        metadata.Add("TooltipResourceKey", new string[] { null });
        metadata.Add("ShortNameResourceKey", new string[] { null });
        metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", new Type[] { null });
        metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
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
        metadata.Add("Types", new IEnumerable<Type>[]
        {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // Type name, display key and icon file name all follow the category name. The weight text
        // 0.259 continues the sequence from the two methods above.
        metadata.Add("SerializedValues", new IEnumerable<string>[]
        {
            new string[]
            {
                "NationalInstruments.SystemDiagram.Design.DesktopSourceMeasurementUnitsPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Source_Measurement_Units",
                "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SourceMeasurementUnitsPaletteCategory_40x40.xml",
                "0.259"
            }
        });
        metadata.Add("MetadataErrorMessages", new string[] { "" });
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Passes Accessors 33555860, the third of the four consecutive values.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555860));
        return exports;
    }

    /// <summary>
    /// The last of the four category methods. It keeps the same sixteen metadata entries and the
    /// same five-position key layout.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetFlexRIOCustomInstrumentsAndProcessingExports(ComposablePartDefinition partDefinition)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}FlexRIOCustomInstrumentsAndProcessing");
        metadata.Add("ErrorMessage", null);
        metadata.Add("PaletteIconPath", new string[] { null });
        metadata.Add("SmallIconPath", new string[] { null });
        metadata.Add("BackgroundImagePath", new string[] { null });
        metadata.Add("Weight", new double[] { 0d });
        metadata.Add("TooltipResourceKey", new string[] { null });
        metadata.Add("ShortNameResourceKey", new string[] { null });
        metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", new Type[] { null });
        metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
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
        metadata.Add("Types", new IEnumerable<Type>[]
        {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // The weight text "0.26" has no trailing zero. Parsed as a double it equals 0.260, so it
        // still follows 0.257, 0.258 and 0.259 in the methods above.
        metadata.Add("SerializedValues", new IEnumerable<string>[]
        {
            new string[]
            {
                "NationalInstruments.SystemDiagram.Design.DesktopFlexRIOCustomInstrumentsAndProcessingPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_FlexRio_Custom_Instruments_and_Processing",
                "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/FlexRIOCustomInstrumentsAndProcessingPaletteCategory_40x40.xml",
                "0.26"
            }
        });
        metadata.Add("MetadataErrorMessages", new string[] { "" });
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Passes Accessors 33555861, the highest of the four values. The returned array again
        // holds only this one definition.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555861));
        return exports;
    }
}
