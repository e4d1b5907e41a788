/*
 * Supplies composition export definitions for five palette categories, one static method per
 * category, each returning a single ExportDefinition for the supplied part definition. Every
 * method fills a fresh sixteen-entry metadata dictionary in the same key order. The methods differ
 * only in the expanded item name, assembly type name, display-name key, icon path, weight and
 * accessor number. The metadata holds a block of one-element arrays with null, zero or empty
 * values, then three parallel lists, Keys, Types and SerializedValues, that describe the palette
 * display information position by position. The methods keep no state of their own between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
  /// <summary>
  ///   Returns all the exports defined by the provided part definition.
  /// </summary>
  /// <returns>
  ///   The exports defined by the provided part definition.
  /// </returns>
  internal static IEnumerable<ExportDefinition> GetWaveformGeneratorsCategoryExports(ComposablePartDefinition partDefinition)
  {
    // The capacity of 16 equals the number of Add calls below, so the dictionary never grows while
    // it is filled. Adding another key means raising this number, and adding a key twice makes Add
    // throw ArgumentException.
    Dictionary<string, object> metadata = new Dictionary<string, object>(16);
    // The category's own identifier: a braced namespace followed by the local name
    // WaveformGenerators, which each of the other methods replaces with its own category name.
    metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}WaveformGenerators");
    metadata.Add("ErrorMessage", null);
    // These single-element arrays hold null, zero or empty values and are identical in all five
    // methods; only the parallel lists further down carry this category's icon path and weight.
    metadata.Add("PaletteIconPath", new string[] { null });
    metadata.Add("SmallIconPath", new string[] { null });
    metadata.Add("BackgroundImagePath", new string[] { null });
    // This top-level Weight is 0 in every method, while the category's own weight is the last
    // serialized value below.
    metadata.Add("Weight", new double[] { 0d });
    metadata.Add("TooltipResourceKey", new string[] { null });
    metadata.Add("ShortNameResourceKey", new string[] { null });
    // SynonymResourceKeys here and ParentCategories two lines down each wrap one empty sequence,
    // so a reader finds one element that itself holds nothing.
    metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
    metadata.Add("ParentCategory", new Type[] { null });
    metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
    // Keys, Types and SerializedValues form parallel five-item lists in which item i of each
    // describes the same property, so reordering or adding a key means changing all three lists at
    // the same index.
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
    // Each type states how the string at the same index in SerializedValues is to be taken. For
    // example, index 4 pairs double with "0.252", the Weight, and index 2 pairs string[] with the
    // parent category name.
    metadata.Add("Types", new IEnumerable<Type>[]
    {
      new Type[] { typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double) }
    });
    // Values in key order: assembly-qualified type name, display-name resource key, parent
    // category, icon resource path and weight as text. The parent category and the key list are
    // the same in all five methods.
    metadata.Add("SerializedValues", new IEnumerable<string>[]
    {
      new string[]
      {
        "NationalInstruments.SystemDiagram.Design.DesktopWaveformGeneratorsPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
        "SDPalette_Waveform_Generators",
        "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/WaveformGeneratorsPaletteCategory_40x40.xml",
        "0.252"
      }
    });
    metadata.Add("MetadataErrorMessages", new string[] { "" });
    // Matches the contract name given to the export below, so both name the same export interface.
    metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
    // Exactly one export is produced per category.
    ExportDefinition[] exports = new ExportDefinition[1];
    // The contract name repeats the ExportTypeIdentity value. 33555853 is this method's accessor
    // value, and the following methods use 33555854 through 33555857, one higher each time, so
    // each category carries a distinct value.
    exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555853));
    // The dictionary and the array are built anew on every call rather than reused from an earlier
    // one.
    return exports;
  }
  /// <summary>
  ///   Returns all the exports defined by the provided part definition.
  /// </summary>
  /// <returns>
  ///   The exports defined by the provided part definition.
  /// </returns>
  internal static IEnumerable<ExportDefinition> GetDigitalInstrumentsCategoryExports(ComposablePartDefinition partDefinition)
  {
    // Same sixteen-entry layout as the waveform generators method; only the item name, type name,
    // display key, icon path, weight and accessor number differ.
    Dictionary<string, object> metadata = new Dictionary<string, object>(16);
    metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}DigitalInstruments");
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
    // The same five value types in the same order as Keys.
    metadata.Add("Types", new IEnumerable<Type>[]
    {
      new Type[] { typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double) }
    });
    // Weight 0.253 is one thousandth above the waveform generators category and one thousandth
    // below digital multimeters, under the same parent category.
    metadata.Add("SerializedValues", new IEnumerable<string>[]
    {
      new string[]
      {
        "NationalInstruments.SystemDiagram.Design.DesktopDigitalInstrumentsPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
        "SDPalette_Digital_Instruments",
        "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalInstrumentsPaletteCategory_40x40.xml",
        "0.253"
      }
    });
    metadata.Add("MetadataErrorMessages", new string[] { "" });
    metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
    ExportDefinition[] exports = new ExportDefinition[1];
    // Accessor value 33555854, one above the previous method's.
    exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555854));
    return exports;
  }
  /// <summary>
  ///   Returns all the exports defined by the provided part definition.
  /// </summary>
  /// <returns>
  ///   The exports defined by the provided part definition.
  /// </returns>
  internal static IEnumerable<ExportDefinition> GetDigitalMultimetersCategoryExports(ComposablePartDefinition partDefinition)
  {
    // Built the same way as the two methods above, for the digital multimeters category.
    Dictionary<string, object> metadata = new Dictionary<string, object>(16);
    metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}DigitalMultimeters");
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
    // Value types still match Keys position by position.
    metadata.Add("Types", new IEnumerable<Type>[]
    {
      new Type[] { typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double) }
    });
    // Weight 0.254 with the shared parent category and the DigitalMultimeters icon resource.
    metadata.Add("SerializedValues", new IEnumerable<string>[]
    {
      new string[]
      {
        "NationalInstruments.SystemDiagram.Design.DesktopDigitalMultimetersPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
        "SDPalette_Digital_Multimeters",
        "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalMultimetersPaletteCategory_40x40.xml",
        "0.254"
      }
    });
    metadata.Add("MetadataErrorMessages", new string[] { "" });
    metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
    ExportDefinition[] exports = new ExportDefinition[1];
    // Accessor value 33555855.
    exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555855));
    return exports;
  }
  /// <summary>
  ///   Returns all the exports defined by the provided part definition.
  /// </summary>
  /// <returns>
  ///   The exports defined by the provided part definition.
  /// </returns>
  internal static IEnumerable<ExportDefinition> GetFrequencyCountersCategoryExports(ComposablePartDefinition partDefinition)
  {
    // Same construction again for frequency counters; the capacity of 16 still matches the sixteen
    // Add calls.
    Dictionary<string, object> metadata = new Dictionary<string, object>(16);
    metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}FrequencyCounters");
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
      new Type[] { typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double) }
    });
    // Weight 0.255; the display-name key carries the SDPalette_ prefix like those of the other
    // four categories.
    metadata.Add("SerializedValues", new IEnumerable<string>[]
    {
      new string[]
      {
        "NationalInstruments.SystemDiagram.Design.DesktopFrequencyCountersPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
        "SDPalette_Frequency_Counters",
        "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/FrequencyCountersPaletteCategory_40x40.xml",
        "0.255"
      }
    });
    metadata.Add("MetadataErrorMessages", new string[] { "" });
    metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
    ExportDefinition[] exports = new ExportDefinition[1];
    // Accessor value 33555856.
    exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555856));
    return exports;
  }
  /// <summary>
  ///   Returns all the exports defined by the provided part definition.
  /// </summary>
  /// <returns>
  ///   The exports defined by the provided part definition.
  /// </returns>
  internal static IEnumerable<ExportDefinition> GetOscilloscopesCategoryExports(ComposablePartDefinition partDefinition)
  {
    // Last of the five category methods, for oscilloscopes, with the same key order and value
    // types.
    Dictionary<string, object> metadata = new Dictionary<string, object>(16);
    metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}Oscilloscopes");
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
      new Type[] { typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double) }
    });
    // Weight 0.256 is the highest of the five weights, which run from 0.252 upward in steps of
    // 0.001.
    metadata.Add("SerializedValues", new IEnumerable<string>[]
    {
      new string[]
      {
        "NationalInstruments.SystemDiagram.Design.DesktopOscilloscopesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
        "SDPalette_Oscilloscopes",
        "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/OscilloscopesPaletteCategory_40x40.xml",
        "0.256"
      }
    });
    metadata.Add("MetadataErrorMessages", new string[] { "" });
    // All five methods use this same export type identity and contract name, so the categories
    // differ only in their metadata and accessor value.
    metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
    ExportDefinition[] exports = new ExportDefinition[1];
    // Accessor value 33555857, the highest of the five.
    exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555857));
    // Returns a one-element array, like every other method here.
    return exports;
  }
}
