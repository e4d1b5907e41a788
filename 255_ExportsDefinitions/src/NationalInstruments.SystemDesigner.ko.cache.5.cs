/*
 * Five methods build the MEF export definition for one palette category each, entirely from
 * literals, and return it in a one-element array. Each method fills a fresh 16-entry metadata
 * dictionary with fixed placeholder entries, then three parallel five-item lists (Keys, Types,
 * SerializedValues) that carry the category's display info as strings, and an ExportTypeIdentity
 * equal to the contract name. The dictionary, the contract name and an integer are passed to
 * StandardDictionaryGeneratorStub.d, and its result goes with partDefinition to
 * CachingStub0.CreateExportDefinition. No state is shared, so the methods can run in any order,
 * and every call allocates new arrays and a new dictionary. Two of the categories name the first
 * method's item name as their parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
  /// <summary>
  /// Returns exactly one export for partDefinition. The array is sized 1 and only index 0 is set,
  /// so adding a second export means enlarging it.
  /// </summary>
  internal static IEnumerable<ExportDefinition> ajl(ComposablePartDefinition partDefinition)
  {
    ExportDefinition[] exports = new ExportDefinition[1];
    // The capacity of 16 equals the number of keys added below, so the dictionary never resizes.
    // One more entry would still work, but adding the same key twice throws ArgumentException.
    Dictionary<string, object> metadata = new Dictionary<string, object>(16);
    metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}CommunicationBuses");
    // ErrorMessage is stored as a null value, which Dictionary accepts because only keys must be
    // non-null.
    metadata.Add("ErrorMessage", null);
    // Each of these entries holds a one-element array containing null, 0 or an empty list. This
    // category's real icon path and weight appear only as strings in SerializedValues below.
    metadata.Add("PaletteIconPath", new string[] { null });
    metadata.Add("Weight", new double[] { 0D });
    metadata.Add("SmallIconPath", new string[] { null });
    metadata.Add("BackgroundImagePath", new string[] { null });
    metadata.Add("TooltipResourceKey", new string[] { null });
    metadata.Add("ShortNameResourceKey", new string[] { null });
    metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
    metadata.Add("ParentCategory", new Type[] { null });
    metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
    // Keys, Types and SerializedValues are matched by position: the i-th key goes with the i-th
    // type and the i-th string. All three must therefore keep five items in the same order. Each
    // list is wrapped in a one-element outer array, like the placeholder entries above.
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
    // The third type is string[], yet the matching serialized value is a single name. The fifth
    // type is double, paired with the weight written as text.
    metadata.Add("Types", new IEnumerable<Type>[]
    {
      new Type[] { typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double) }
    });
    // Pairing by position: key 5 (Weight) has type double and value "0.555", and key 2
    // (DisplayName) has type string and value "SDPalette_Communication_Buses". Key 3
    // (ParentCategories) names the same parent that ajo and ajp use.
    metadata.Add("SerializedValues", new IEnumerable<string>[]
    {
      new string[]
      {
        "NationalInstruments.SystemDiagram.Design.CSeriesCommunicationBusesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
        "SDPalette_Communication_Buses",
        "{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules",
        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CommunicationBusesPaletteCategory_40x40.xml",
        "0.555"
      }
    });
    metadata.Add("MetadataErrorMessages", new string[] { "" });
    // ExportTypeIdentity repeats the contract name passed on the next line, so changing one
    // without the other makes them disagree.
    metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
    // The integer given after "Accessors" is different in each method and is passed through
    // unchanged. The ContractName string is the same one stored in ExportTypeIdentity above.
    exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33556029));
    return exports;
  }

  /// <summary>
  /// Built the same way as ajl. Only the item name, the serialized values and the integer given
  /// with "Accessors" differ.
  /// </summary>
  internal static IEnumerable<ExportDefinition> ajm(ComposablePartDefinition partDefinition)
  {
    ExportDefinition[] exports = new ExportDefinition[1];
    Dictionary<string, object> metadata = new Dictionary<string, object>(16);
    metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}IndustrialCommunicationBuses");
    metadata.Add("ErrorMessage", null);
    metadata.Add("PaletteIconPath", new string[] { null });
    metadata.Add("Weight", new double[] { 0D });
    metadata.Add("SmallIconPath", new string[] { null });
    metadata.Add("BackgroundImagePath", new string[] { null });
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
    // The ParentCategories value here is the item name that ajl registers. The weight "0.5551"
    // lies numerically between ajl's 0.555 and ajo's 0.556.
    metadata.Add("SerializedValues", new IEnumerable<string>[]
    {
      new string[]
      {
        "NationalInstruments.SystemDiagram.Design.CSeriesIndustrialCommunicationBusesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
        "SDPalette_Industrial_Communication_Buses",
        "{http://www.ni.com/SystemDesigner/CSeries}CommunicationBuses",
        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/IndustrialCommunicationBusesPaletteCategory_40x40.xml",
        "0.5551"
      }
    });
    metadata.Add("MetadataErrorMessages", new string[] { "" });
    metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
    // Same contract as ajl, with an Accessors integer one higher than ajl's (33556030 against
    // 33556029).
    exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33556030));
    return exports;
  }

  /// <summary>
  /// Built like ajm, with a different item name, type name, icon resource and weight.
  /// </summary>
  internal static IEnumerable<ExportDefinition> ajn(ComposablePartDefinition partDefinition)
  {
    ExportDefinition[] exports = new ExportDefinition[1];
    Dictionary<string, object> metadata = new Dictionary<string, object>(16);
    metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}VehicleCommunicationBuses");
    metadata.Add("ErrorMessage", null);
    metadata.Add("PaletteIconPath", new string[] { null });
    metadata.Add("Weight", new double[] { 0D });
    metadata.Add("SmallIconPath", new string[] { null });
    metadata.Add("BackgroundImagePath", new string[] { null });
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
    // Also names ajl's item name as its parent. The weight "0.5552" is just above ajm's "0.5551",
    // both as a number and as text.
    metadata.Add("SerializedValues", new IEnumerable<string>[]
    {
      new string[]
      {
        "NationalInstruments.SystemDiagram.Design.CSeriesVehicleCommunicationBusesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
        "SDPalette_Vehicle_Communication_Buses",
        "{http://www.ni.com/SystemDesigner/CSeries}CommunicationBuses",
        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VehicleCommunicationBusesPaletteCategory_40x40.xml",
        "0.5552"
      }
    });
    metadata.Add("MetadataErrorMessages", new string[] { "" });
    metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
    exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33556031));
    return exports;
  }

  /// <summary>
  /// Built like ajl, with the same parent name, for a different category.
  /// </summary>
  internal static IEnumerable<ExportDefinition> ajo(ComposablePartDefinition partDefinition)
  {
    ExportDefinition[] exports = new ExportDefinition[1];
    Dictionary<string, object> metadata = new Dictionary<string, object>(16);
    metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}MotionControl");
    metadata.Add("ErrorMessage", null);
    metadata.Add("PaletteIconPath", new string[] { null });
    metadata.Add("Weight", new double[] { 0D });
    metadata.Add("SmallIconPath", new string[] { null });
    metadata.Add("BackgroundImagePath", new string[] { null });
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
    // The weight "0.556" is greater than all three communication-bus weights (0.555, 0.5551 and
    // 0.5552).
    metadata.Add("SerializedValues", new IEnumerable<string>[]
    {
      new string[]
      {
        "NationalInstruments.SystemDiagram.Design.CSeriesMotionControlPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
        "SDPalette_Motion_Control",
        "{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules",
        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MotionControlPaletteCategory_40x40.xml",
        "0.556"
      }
    });
    metadata.Add("MetadataErrorMessages", new string[] { "" });
    metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
    exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33556032));
    return exports;
  }

  /// <summary>
  /// Last of the five methods, built the same way as ajo.
  /// </summary>
  internal static IEnumerable<ExportDefinition> ajp(ComposablePartDefinition partDefinition)
  {
    ExportDefinition[] exports = new ExportDefinition[1];
    Dictionary<string, object> metadata = new Dictionary<string, object>(16);
    metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}Powertrain");
    metadata.Add("ErrorMessage", null);
    metadata.Add("PaletteIconPath", new string[] { null });
    metadata.Add("Weight", new double[] { 0D });
    metadata.Add("SmallIconPath", new string[] { null });
    metadata.Add("BackgroundImagePath", new string[] { null });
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
    // Shares its parent with ajl and ajo. Its weight "0.557" is the largest of the five.
    metadata.Add("SerializedValues", new IEnumerable<string>[]
    {
      new string[]
      {
        "NationalInstruments.SystemDiagram.Design.CSeriesPowertrainPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
        "SDPalette_Powertrain",
        "{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules",
        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PowertrainPaletteCategory_40x40.xml",
        "0.557"
      }
    });
    metadata.Add("MetadataErrorMessages", new string[] { "" });
    metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
    // The Accessors integer continues the run that starts at 33556029 in ajl and rises by one per
    // method, reaching 33556033 here.
    exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33556033));
    return exports;
  }
}
