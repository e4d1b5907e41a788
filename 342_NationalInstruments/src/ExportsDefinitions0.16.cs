/*
 * Builds export definitions for four palette categories, one per static method, each taking the
 * composable part definition it belongs to and returning a one-element sequence. Each method fills
 * a sixteen-entry metadata dictionary and then passes the contract name, that dictionary and an
 * integer accessor value to StandardDictionaryGeneratorStub.d, whose result goes to
 * CachingStub0.CreateExportDefinition. The methods share no state and need no call order. They
 * differ only in item name, serialized values and accessor number, while the contract name and
 * ExportTypeIdentity are the same in all four.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
  /// <summary>
  /// Produces the export for the power supplies and loads category; aic, aid and aie repeat the
  /// same layout, so a change to the metadata shape here would leave this method out of step with
  /// the other three unless repeated there.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aib(ComposablePartDefinition partDefinition) {
    // Sized for exactly one definition, since each method describes a single export; the slot is
    // filled only after the metadata dictionary is complete.
    ExportDefinition[] definitions = new ExportDefinition[1];
    // Capacity 16 matches the sixteen entries below, so the dictionary does not resize while being
    // filled; the collection initializer calls Add, so a repeated key would throw
    // ArgumentException here rather than overwrite the earlier value.
    Dictionary<string, object> metadata = new Dictionary<string, object>(16) {
      { "ExpandedItemName", @"{http://www.ni.com/SystemDesigner/Pxi}PowerSuppliesAndLoads" },
      { "ErrorMessage", null },
      { "ParentCategory", new Type[] { null } },
      { "PaletteIconPath", new string[] { null } },
      { "Weight", new double[] { 0d } },
      { "SmallIconPath", new string[] { null } },
      { "BackgroundImagePath", new string[] { null } },
      { "TooltipResourceKey", new string[] { null } },
      { "ShortNameResourceKey", new string[] { null } },
      { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
      { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
      { "Keys", new IEnumerable<string>[] { new string[] {
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } },
      { "Types", new IEnumerable<Type>[] { new Type[] {
        typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
      { "SerializedValues", new IEnumerable<string>[] { new string[] {
        @"NationalInstruments.SystemDiagram.Design.PxiPowerSuppliesAndLoadsPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
        @"SDPalette_Power_Supplies_and_Loads",
        @"{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
        @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PowerSuppliesAndLoadsPaletteCategory_40x40.xml",
        @"0.837" } } },
      { "MetadataErrorMessages", new string[] { @"" } },
      { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
    };
    // The arguments to d are written as alternating name and value pairs. Keys, Types and
    // SerializedValues above line up by position: entry 4 of each is the Weight key,
    // typeof(double) and the text 0.837, so the weight is stored as text and typed separately.
    // Adding or removing a key means editing all three lists at the same index.
    definitions[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555907));
    // Each call builds a new array and dictionary, so separate calls never hand out the same
    // instance.
    return definitions;
  }

  /// <summary>
  /// Produces the export for the source measurement units category, with serialized weight 0.838
  /// and accessor 33555908, one above the value used by aib.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aic(ComposablePartDefinition partDefinition) {
    // If the call that fills this slot throws, the exception propagates and no partly filled
    // sequence is returned.
    ExportDefinition[] definitions = new ExportDefinition[1];
    // Entries such as ParentCategory, PaletteIconPath and Weight hold one-element arrays of null
    // or 0, and the category data itself sits in SerializedValues; ErrorMessage is the only entry
    // whose value is a plain null rather than an array.
    Dictionary<string, object> metadata = new Dictionary<string, object>(16) {
      { "ExpandedItemName", @"{http://www.ni.com/SystemDesigner/Pxi}SourceMeasurementUnits" },
      { "ErrorMessage", null },
      { "ParentCategory", new Type[] { null } },
      { "PaletteIconPath", new string[] { null } },
      { "Weight", new double[] { 0d } },
      { "SmallIconPath", new string[] { null } },
      { "BackgroundImagePath", new string[] { null } },
      { "TooltipResourceKey", new string[] { null } },
      { "ShortNameResourceKey", new string[] { null } },
      { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
      { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
      { "Keys", new IEnumerable<string>[] { new string[] {
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } },
      { "Types", new IEnumerable<Type>[] { new Type[] {
        typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
      { "SerializedValues", new IEnumerable<string>[] { new string[] {
        @"NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
        @"SDPalette_Source_Measurement_Units",
        @"{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
        @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SourceMeasurementUnitsPaletteCategory_40x40.xml",
        @"0.838" } } },
      { "MetadataErrorMessages", new string[] { @"" } },
      { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
    };
    // The accessor number is the only integer argument that differs between the four methods,
    // running 33555907 to 33555910 from aib to aie.
    definitions[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555908));
    // Returns the single-element array directly as the sequence.
    return definitions;
  }

  /// <summary>
  /// Produces the export for the switches category, with serialized weight 0.839 and accessor
  /// 33555909.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aid(ComposablePartDefinition partDefinition) {
    ExportDefinition[] definitions = new ExportDefinition[1];
    // Same sixteen keys as the other methods; only ExpandedItemName and the first, second and
    // fourth serialized values change here, while the third serialized value is shared by all four
    // methods.
    Dictionary<string, object> metadata = new Dictionary<string, object>(16) {
      { "ExpandedItemName", @"{http://www.ni.com/SystemDesigner/Pxi}Switches" },
      { "ErrorMessage", null },
      { "ParentCategory", new Type[] { null } },
      { "PaletteIconPath", new string[] { null } },
      { "Weight", new double[] { 0d } },
      { "SmallIconPath", new string[] { null } },
      { "BackgroundImagePath", new string[] { null } },
      { "TooltipResourceKey", new string[] { null } },
      { "ShortNameResourceKey", new string[] { null } },
      { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
      { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
      { "Keys", new IEnumerable<string>[] { new string[] {
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } },
      { "Types", new IEnumerable<Type>[] { new Type[] {
        typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
      { "SerializedValues", new IEnumerable<string>[] { new string[] {
        @"NationalInstruments.SystemDiagram.Design.PxiSwitchesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
        @"SDPalette_Switches",
        @"{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
        @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SwitchesPaletteCategory_40x40.xml",
        @"0.839" } } },
      { "MetadataErrorMessages", new string[] { @"" } },
      { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
    };
    // Passes the same contract name as every other method here, so all four exports are offered
    // under one contract and are told apart only by their metadata and accessor.
    definitions[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555909));
    return definitions;
  }

  /// <summary>
  /// Produces the export for the FlexRIO custom instruments and processing category; its serialized
  /// weight is written as 0.84 without a trailing zero, still the next step after 0.839, so the
  /// weights rise by 0.001 from aib to aie.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aie(ComposablePartDefinition partDefinition) {
    ExportDefinition[] definitions = new ExportDefinition[1];
    // Index 2 of Types is string[], but the matching serialized value is a single namespaced name,
    // identical in all four methods, so every category here carries the same parent in its
    // serialized data.
    Dictionary<string, object> metadata = new Dictionary<string, object>(16) {
      { "ExpandedItemName", @"{http://www.ni.com/SystemDesigner/Pxi}FlexRIOCustomInstrumentsAndProcessing" },
      { "ErrorMessage", null },
      { "ParentCategory", new Type[] { null } },
      { "PaletteIconPath", new string[] { null } },
      { "Weight", new double[] { 0d } },
      { "SmallIconPath", new string[] { null } },
      { "BackgroundImagePath", new string[] { null } },
      { "TooltipResourceKey", new string[] { null } },
      { "ShortNameResourceKey", new string[] { null } },
      { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
      { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
      { "Keys", new IEnumerable<string>[] { new string[] {
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } },
      { "Types", new IEnumerable<Type>[] { new Type[] {
        typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
      { "SerializedValues", new IEnumerable<string>[] { new string[] {
        @"NationalInstruments.SystemDiagram.Design.PxiFlexRIOCustomInstrumentsAndProcessingPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
        @"SDPalette_FlexRio_Custom_Instruments_and_Processing",
        @"{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
        @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/FlexRIOCustomInstrumentsAndProcessingPaletteCategory_40x40.xml",
        @"0.84" } } },
      { "MetadataErrorMessages", new string[] { @"" } },
      { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
    };
    // Uses accessor 33555910, the highest of the four; the dictionary and accessor are handed over
    // only once all entries are set.
    definitions[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555910));
    // Like the other methods, returns a fresh one-element array holding this category's
    // definition.
    return definitions;
  }
}
