/*
 * Supplies five static factory methods, each turning a given ComposablePartDefinition into a
 * one-element sequence of ExportDefinition objects for the IPaletteCategoryExport contract. Every
 * method follows the same path: it fills a 16-entry metadata dictionary describing one palette
 * category, then passes the contract-name key and value, the metadata key and dictionary, the
 * string "Accessors" and an integer to StandardDictionaryGeneratorStub.d. That result, together
 * with the part, goes to CachingStub0.CreateExportDefinition. The methods share no state and need
 * no call order, because each call builds fresh arrays and a fresh dictionary. They differ only in
 * the category-specific strings, the weight text and the trailing integer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Builds the export for the IndustrialCommunicationBuses category. The part definition is
    /// passed through unchanged to CachingStub0.CreateExportDefinition, and nothing here checks it
    /// for null, so any null handling is left to that call.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ajo(ComposablePartDefinition partDefinition)
    {
        // The array is sized for exactly one export and index stays 0, so the single slot is the
        // only one ever written. The returned array holds a null entry only if
        // CreateExportDefinition itself returns null.
        var exports = new ExportDefinition[1];
        // target is a second reference to the same array, not a copy, so the assignment through
        // target[index] below is what fills exports.
        var target = exports;
        var index = 0;
        var part = partDefinition;
        // These locals are passed to d in key, value, key, value order. The ExportTypeIdentity
        // entry in the dictionary repeats the same contract name, so both must change together if
        // the contract changes.
        var contractNameKey = "ContractName";
        var contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        var metadataKey = "Metadata";
        // Capacity 16 matches the sixteen entries added, so the dictionary does not grow while it
        // is filled. The collection initializer calls Add for each pair, so a repeated key throws
        // ArgumentException when the method runs. Keys, Types and SerializedValues are parallel
        // five-item lists: item i of each lines up, so the fifth key, the Weight key, pairs with
        // typeof(double) and the text "0.5551". The single-element entries such as ParentCategory,
        // PaletteIconPath and Weight hold only null or 0, and the category values appear only as
        // strings in SerializedValues.
        var metadata = new Dictionary<string, object>(16)
        {
            {"ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}IndustrialCommunicationBuses"},
            {"ErrorMessage", null},
            {"ParentCategory", new Type[]{null}},
            {"PaletteIconPath", new string[]{null}},
            {"Weight", new double[]{0}},
            {"SmallIconPath", new string[]{null}},
            {"BackgroundImagePath", new string[]{null}},
            {"TooltipResourceKey", new string[]{null}},
            {"ShortNameResourceKey", new string[]{null}},
            {"SynonymResourceKeys", new IEnumerable<string>[]{new string[]{}}},
            {"ParentCategories", new IEnumerable<Type>[]{new Type[]{}}},
            {"Keys", new IEnumerable<string>[]{new string[]{"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}},
            {"Types", new IEnumerable<Type>[]{new Type[]{typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}},
            {"SerializedValues", new IEnumerable<string>[]{new string[]{"NationalInstruments.SystemDiagram.Design.CSeriesIndustrialCommunicationBusesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Industrial_Communication_Buses", "{http://www.ni.com/SystemDesigner/CSeries}CommunicationBuses", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/IndustrialCommunicationBusesPaletteCategory_40x40.xml", "0.5551"}}},
            {"MetadataErrorMessages", new string[]{""}},
            {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"}
        };
        // The trailing integer is 33555946 here and rises by one in each following method, up to
        // 33555950, so the five values are distinct.
        target[index] = CachingStub0.CreateExportDefinition(
     part,
     StandardDictionaryGeneratorStub.d(
       contractNameKey,
       contractName,
       metadataKey,
       metadata,
       "Accessors",
       33555946));
        // Returns the array itself as the IEnumerable, so a caller gets one item with no deferred
        // work.
        return exports;
    }
    
    /// <summary>
    /// Same construction as ajo, for the VehicleCommunicationBuses category. It shares the
    /// CommunicationBuses parent name in SerializedValues and differs from ajo in the type name,
    /// display resource key, icon path, weight text "0.5552" and trailing integer.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ajp(ComposablePartDefinition partDefinition)
    {
        var exports = new ExportDefinition[1];
        var target = exports;
        var index = 0;
        var part = partDefinition;
        var contractNameKey = "ContractName";
        var contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        var metadataKey = "Metadata";
        // Each method allocates its own dictionary and inner arrays, so editing one method's
        // metadata cannot affect another's. Weight is kept twice: as a double array holding 0, and
        // as the text "0.5552" in SerializedValues, which Types marks as double.
        var metadata = new Dictionary<string, object>(16)
        {
            {"ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}VehicleCommunicationBuses"},
            {"ErrorMessage", null},
            {"ParentCategory", new Type[]{null}},
            {"PaletteIconPath", new string[]{null}},
            {"Weight", new double[]{0}},
            {"SmallIconPath", new string[]{null}},
            {"BackgroundImagePath", new string[]{null}},
            {"TooltipResourceKey", new string[]{null}},
            {"ShortNameResourceKey", new string[]{null}},
            {"SynonymResourceKeys", new IEnumerable<string>[]{new string[]{}}},
            {"ParentCategories", new IEnumerable<Type>[]{new Type[]{}}},
            {"Keys", new IEnumerable<string>[]{new string[]{"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}},
            {"Types", new IEnumerable<Type>[]{new Type[]{typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}},
            {"SerializedValues", new IEnumerable<string>[]{new string[]{"NationalInstruments.SystemDiagram.Design.CSeriesVehicleCommunicationBusesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Vehicle_Communication_Buses", "{http://www.ni.com/SystemDesigner/CSeries}CommunicationBuses", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VehicleCommunicationBusesPaletteCategory_40x40.xml", "0.5552"}}},
            {"MetadataErrorMessages", new string[]{""}},
            {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"}
        };
        // Trailing argument 33555947, one above ajo's.
        target[index] = CachingStub0.CreateExportDefinition(
     part,
     StandardDictionaryGeneratorStub.d(
       contractNameKey,
       contractName,
       metadataKey,
       metadata,
       "Accessors",
       33555947));
        return exports;
    }
    
    /// <summary>
    /// Builds the MotionControl category export. Unlike ajo and ajp, its serialized parent category
    /// name is CSeriesModules, and its weight text "0.556" has three decimals rather than four.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ajq(ComposablePartDefinition partDefinition)
    {
        var exports = new ExportDefinition[1];
        var target = exports;
        var index = 0;
        var part = partDefinition;
        var contractNameKey = "ContractName";
        var contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        var metadataKey = "Metadata";
        // Types declares the ParentCategories key as string[], while its SerializedValues item is
        // a single category name string. That makes the third item the only one whose declared
        // type is an array.
        var metadata = new Dictionary<string, object>(16)
        {
            {"ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}MotionControl"},
            {"ErrorMessage", null},
            {"ParentCategory", new Type[]{null}},
            {"PaletteIconPath", new string[]{null}},
            {"Weight", new double[]{0}},
            {"SmallIconPath", new string[]{null}},
            {"BackgroundImagePath", new string[]{null}},
            {"TooltipResourceKey", new string[]{null}},
            {"ShortNameResourceKey", new string[]{null}},
            {"SynonymResourceKeys", new IEnumerable<string>[]{new string[]{}}},
            {"ParentCategories", new IEnumerable<Type>[]{new Type[]{}}},
            {"Keys", new IEnumerable<string>[]{new string[]{"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}},
            {"Types", new IEnumerable<Type>[]{new Type[]{typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}},
            {"SerializedValues", new IEnumerable<string>[]{new string[]{"NationalInstruments.SystemDiagram.Design.CSeriesMotionControlPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Motion_Control", "{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MotionControlPaletteCategory_40x40.xml", "0.556"}}},
            {"MetadataErrorMessages", new string[]{""}},
            {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"}
        };
        // Trailing argument 33555948.
        target[index] = CachingStub0.CreateExportDefinition(
     part,
     StandardDictionaryGeneratorStub.d(
       contractNameKey,
       contractName,
       metadataKey,
       metadata,
       "Accessors",
       33555948));
        return exports;
    }
    
    /// <summary>
    /// Builds the Powertrain category export with parent name CSeriesModules and weight text
    /// "0.557". Its shape is otherwise identical to ajq.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ajr(ComposablePartDefinition partDefinition)
    {
        var exports = new ExportDefinition[1];
        var target = exports;
        var index = 0;
        var part = partDefinition;
        var contractNameKey = "ContractName";
        var contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        var metadataKey = "Metadata";
        // The empty SynonymResourceKeys and ParentCategories arrays are each wrapped in a
        // one-element IEnumerable array. Each of those entries therefore holds a sequence
        // containing one empty sequence, rather than being empty itself.
        var metadata = new Dictionary<string, object>(16)
        {
            {"ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}Powertrain"},
            {"ErrorMessage", null},
            {"ParentCategory", new Type[]{null}},
            {"PaletteIconPath", new string[]{null}},
            {"Weight", new double[]{0}},
            {"SmallIconPath", new string[]{null}},
            {"BackgroundImagePath", new string[]{null}},
            {"TooltipResourceKey", new string[]{null}},
            {"ShortNameResourceKey", new string[]{null}},
            {"SynonymResourceKeys", new IEnumerable<string>[]{new string[]{}}},
            {"ParentCategories", new IEnumerable<Type>[]{new Type[]{}}},
            {"Keys", new IEnumerable<string>[]{new string[]{"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}},
            {"Types", new IEnumerable<Type>[]{new Type[]{typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}},
            {"SerializedValues", new IEnumerable<string>[]{new string[]{"NationalInstruments.SystemDiagram.Design.CSeriesPowertrainPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Powertrain", "{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PowertrainPaletteCategory_40x40.xml", "0.557"}}},
            {"MetadataErrorMessages", new string[]{""}},
            {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"}
        };
        // Trailing argument 33555949.
        target[index] = CachingStub0.CreateExportDefinition(
     part,
     StandardDictionaryGeneratorStub.d(
       contractNameKey,
       contractName,
       metadataKey,
       metadata,
       "Accessors",
       33555949));
        return exports;
    }
    
    /// <summary>
    /// Builds the Serial category export, the last of the five, with parent name CSeriesModules and
    /// weight text "0.558".
    /// </summary>
    internal static IEnumerable<ExportDefinition> ajs(ComposablePartDefinition partDefinition)
    {
        var exports = new ExportDefinition[1];
        var target = exports;
        var index = 0;
        var part = partDefinition;
        var contractNameKey = "ContractName";
        var contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        var metadataKey = "Metadata";
        // As in the other methods, ExportTypeIdentity repeats contractName exactly, and Keys,
        // Types and SerializedValues keep the same five-item alignment.
        var metadata = new Dictionary<string, object>(16)
        {
            {"ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}Serial"},
            {"ErrorMessage", null},
            {"ParentCategory", new Type[]{null}},
            {"PaletteIconPath", new string[]{null}},
            {"Weight", new double[]{0}},
            {"SmallIconPath", new string[]{null}},
            {"BackgroundImagePath", new string[]{null}},
            {"TooltipResourceKey", new string[]{null}},
            {"ShortNameResourceKey", new string[]{null}},
            {"SynonymResourceKeys", new IEnumerable<string>[]{new string[]{}}},
            {"ParentCategories", new IEnumerable<Type>[]{new Type[]{}}},
            {"Keys", new IEnumerable<string>[]{new string[]{"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}},
            {"Types", new IEnumerable<Type>[]{new Type[]{typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}},
            {"SerializedValues", new IEnumerable<string>[]{new string[]{"NationalInstruments.SystemDiagram.Design.CSeriesSerialPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Serial", "{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SerialPaletteCategory_40x40.xml", "0.558"}}},
            {"MetadataErrorMessages", new string[]{""}},
            {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"}
        };
        // Trailing argument 33555950, the highest of the five.
        target[index] = CachingStub0.CreateExportDefinition(
     part,
     StandardDictionaryGeneratorStub.d(
       contractNameKey,
       contractName,
       metadataKey,
       metadata,
       "Accessors",
       33555950));
        // Like the others, returns the one-element array. The method has no branches, so every
        // call yields the same metadata content for whatever part is passed.
        return exports;
    }
}
