/*
 * Builds the export descriptions for five palette categories, one static method per category, each
 * taking the part definition p and returning a one-element sequence. Every method fills a fresh
 * sixteen-entry metadata dictionary and wraps it with a contract name and an accessor number
 * through StandardDictionaryGeneratorStub.d. It then hands that result, together with p, to
 * CachingStub0.CreateExportDefinition. The methods share no state and can be called in any order
 * or repeatedly, since each call allocates new arrays. The entries are linked only through their
 * strings: agh and agi give agg's expanded item name as their parent category, while age, agf and
 * agg all name one other parent.
 */
using System;

using System.Collections.Generic;



using System.ComponentModel.Composition;

using System.ComponentModel.Composition.Primitives;



internal static partial class ExportsDefinitions0

{
    /// <summary>
    /// Returns the export for the category whose expanded item name ends in SourceMeasurementUnits.
    /// The part definition p is passed through unchanged and is neither inspected nor null-checked
    /// here, so how a null p is handled depends on CreateExportDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> age(ComposablePartDefinition p)
    {
        // The capacity of 16 equals the number of entries below, so the dictionary never grows
        // while it is filled. The collection initializer calls Add for each entry, so a repeated
        // key would throw ArgumentException at run time. ErrorMessage and ExportTypeIdentity hold
        // bare values; every other entry is wrapped in a one-element array. Keys, Types and
        // SerializedValues are parallel five-element lists in which position i describes one
        // property. For example, the fifth position pairs the Weight key with typeof(double) and
        // the text "0.259", and the third pairs ParentCategories with typeof(string[]) and a
        // single category name.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}SourceMeasurementUnits" },
            { "ErrorMessage", null },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0 } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategory", new Type[] { null } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            { "Keys", new IEnumerable<string>[] { new string[] {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } },
            { "Types", new IEnumerable<Type>[] { new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
            { "SerializedValues", new IEnumerable<string>[] { new string[] {
                "NationalInstruments.SystemDiagram.Design.DesktopSourceMeasurementUnitsPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                "SDPalette_Source_Measurement_Units",
                "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SourceMeasurementUnitsPaletteCategory_40x40.xml",
                "0.259" } } },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // The contract name is the same string as the ExportTypeIdentity metadata value. The
        // arguments to d alternate between a name and its value, giving three pairs here. The
        // accessor number 33555944 is distinct in each method of this file. The returned array
        // always has exactly one element.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(p, StandardDictionaryGeneratorStub.d(
            "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
            "Metadata", metadata,
            "Accessors", 33555944)) };
    }

    /// <summary>
    /// Returns the export for the FlexRIOCustomInstrumentsAndProcessing category and follows the
    /// same steps as age. Only the expanded item name, the assembly type, the display name key, the
    /// icon path, the weight text and the accessor number differ.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agf(ComposablePartDefinition p)
    {
        // The layout matches age's dictionary key for key, and its Keys and Types lists are
        // identical. The weight text here is "0.26", while age uses "0.259" and agg uses "0.261".
        // The parent category text is the same one given by age and agg.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}FlexRIOCustomInstrumentsAndProcessing" },
            { "ErrorMessage", null },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0 } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategory", new Type[] { null } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            { "Keys", new IEnumerable<string>[] { new string[] {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } },
            { "Types", new IEnumerable<Type>[] { new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
            { "SerializedValues", new IEnumerable<string>[] { new string[] {
                "NationalInstruments.SystemDiagram.Design.DesktopFlexRIOCustomInstrumentsAndProcessingPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                "SDPalette_FlexRio_Custom_Instruments_and_Processing",
                "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/FlexRIOCustomInstrumentsAndProcessingPaletteCategory_40x40.xml",
                "0.26" } } },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // The accessor number 33555945 is one more than age's. The contract name matches the
        // ExportTypeIdentity entry above, as it does in every method here.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(p, StandardDictionaryGeneratorStub.d(
            "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
            "Metadata", metadata,
            "Accessors", 33555945)) };
    }

    /// <summary>
    /// Returns the export for the GPIBSerialAndEthernet category. Its expanded item name is the
    /// exact string that agh and agi list as their parent category, so editing it here without
    /// editing theirs would leave those two pointing at a name no method in this file defines.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agg(ComposablePartDefinition p)
    {
        // As in the other methods, this dictionary is built on every call rather than cached here,
        // so callers that retain it do not share it with other calls. Its weight text is "0.261",
        // and its parent category text matches age's and agf's.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}GPIBSerialAndEthernet" },
            { "ErrorMessage", null },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0 } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategory", new Type[] { null } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            { "Keys", new IEnumerable<string>[] { new string[] {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } },
            { "Types", new IEnumerable<Type>[] { new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
            { "SerializedValues", new IEnumerable<string>[] { new string[] {
                "NationalInstruments.SystemDiagram.Design.DesktopGPIBSerialAndEthernetPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                "SDPalette_Gpib__Serial__and_Ethernet",
                "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GPIBSerialAndEthernetPaletteCategory_40x40.xml",
                "0.261" } } },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // The accessor number 33555946 is this method's own, with the same contract name as the
        // others.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(p, StandardDictionaryGeneratorStub.d(
            "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
            "Metadata", metadata,
            "Accessors", 33555946)) };
    }

    /// <summary>
    /// Returns the export for the GPIB category, which names agg's category as its parent rather
    /// than the parent shared by age, agf and agg.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agh(ComposablePartDefinition p)
    {
        // The third serialized value is agg's expanded item name. The weight text "0.2611" is read
        // under typeof(double), the fifth entry in Types. The single-element arrays for
        // PaletteIconPath, Weight and the other keys hold null or zero here, as in every method,
        // while the actual icon path and weight appear only as serialized text.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}GPIB" },
            { "ErrorMessage", null },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0 } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategory", new Type[] { null } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            { "Keys", new IEnumerable<string>[] { new string[] {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } },
            { "Types", new IEnumerable<Type>[] { new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
            { "SerializedValues", new IEnumerable<string>[] { new string[] {
                "NationalInstruments.SystemDiagram.Design.DesktopGPIBPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                "SDPalette_Gpib",
                "{http://www.ni.com/SystemDesigner/Desktop}GPIBSerialAndEthernet",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GPIBPaletteCategory_40x40.xml",
                "0.2611" } } },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // The accessor number 33555947 is the only argument to d that differs from the other
        // methods' calls apart from the metadata dictionary.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(p, StandardDictionaryGeneratorStub.d(
            "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
            "Metadata", metadata,
            "Accessors", 33555947)) };
    }

    /// <summary>
    /// Returns the export for the Serial category, the second of the two categories in this file
    /// whose parent is agg's category.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agi(ComposablePartDefinition p)
    {
        // The parent category text is the same as agh's, and the weight text "0.2612" follows
        // agh's "0.2611". SynonymResourceKeys and ParentCategories hold an empty inner array
        // rather than null, so the inner sequence is empty, not missing.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}Serial" },
            { "ErrorMessage", null },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0 } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategory", new Type[] { null } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            { "Keys", new IEnumerable<string>[] { new string[] {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } },
            { "Types", new IEnumerable<Type>[] { new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
            { "SerializedValues", new IEnumerable<string>[] { new string[] {
                "NationalInstruments.SystemDiagram.Design.DesktopSerialPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                "SDPalette_Serial",
                "{http://www.ni.com/SystemDesigner/Desktop}GPIBSerialAndEthernet",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SerialPaletteCategory_40x40.xml",
                "0.2612" } } },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // The accessor number 33555948 ends the run of five consecutive numbers used in this file.
        // As in each method, the single export is returned in a new array.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(p, StandardDictionaryGeneratorStub.d(
            "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
            "Metadata", metadata,
            "Accessors", 33555948)) };
    }

}
