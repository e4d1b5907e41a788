/*
 * Supplies Managed Extensibility Framework export definitions for five palette categories, with
 * one static method per category; each takes the owning ComposablePartDefinition and returns a
 * one-element array. Every method takes the same steps: it fills a dictionary of sixteen metadata
 * entries, passes it with a contract name and an integer to StandardDictionaryGeneratorStub.d, and
 * hands that result and the part to CachingStub0.CreateExportDefinition. Each category is
 * described by three parallel lists (Keys, Types, SerializedValues), where the same index in each
 * list forms one property. The methods share no state and can be called in any order, but
 * categories refer to each other by name: agw and agx list agv's expanded item name as their
 * parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
internal static partial class ExportsDefinitions0
{
/// <summary>
/// Builds the export for the USRPRIO category, which has five properties; its third property, typed
/// string[], holds the parent category as one braced-namespace name, here the Desktop
/// SoftwareDefinedRadio name.
/// </summary>
internal static IEnumerable<ExportDefinition> agt(ComposablePartDefinition partDefinition)
{
// The capacity of 16 equals the number of entries added, so the dictionary never resizes while
// filling. Only ExpandedItemName, ErrorMessage and ExportTypeIdentity are plain values; every
// other entry is a one-element array, mostly holding a default such as null, 0d or an empty list.
var metadata = new Dictionary<string, object>(16)
{
{ "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}USRPRIO" },
{ "ErrorMessage", null },
{ "PaletteIconPath", new string[] { null } },
{ "Weight", new double[] { 0d } },
{ "SmallIconPath", new string[] { null } },
{ "BackgroundImagePath", new string[] { null } },
{ "TooltipResourceKey", new string[] { null } },
{ "ShortNameResourceKey", new string[] { null } },
{ "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
{ "ParentCategory", new Type[] { null } },
{ "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
{ "Keys", new IEnumerable<string>[] { new[]
{
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
} } },
{ "Types", new IEnumerable<Type>[] { new[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
{ "SerializedValues", new IEnumerable<string>[] { new[]
{
"NationalInstruments.SystemDiagram.Design.DesktopUsrpRioPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
"SDPalette_Usrp_Rio",
"{http://www.ni.com/SystemDesigner/Desktop}SoftwareDefinedRadio",
"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/USRPRIOPaletteCategory_40x40.xml",
"0.2862"
} } },
{ "MetadataErrorMessages", new[] { "" } },
{ "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
};
// Each part yields exactly one export, so the array length is fixed at one.
var exports = new ExportDefinition[1];
// The arguments to d alternate a name and its value: ContractName, Metadata, then Accessors. The
// contract name repeats the ExportTypeIdentity entry, so an import that matches by contract name
// and one that matches by type identity both see the same interface name.
exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555959));
return exports;
}
/// <summary>
/// Builds the export for the RemoteControl category, whose parent in SerializedValues is the
/// Desktop Devices name and whose weight text is "0.29".
/// </summary>
internal static IEnumerable<ExportDefinition> agu(ComposablePartDefinition partDefinition)
{
// Keys, Types and SerializedValues must stay aligned index by index: for the Weight property,
// Keys[4] names Weight, Types[4] is typeof(double) and SerializedValues[4] is the text "0.29", so
// a value is stored as text while its declared type comes from the matching Types slot.
var metadata = new Dictionary<string, object>(16)
{
{ "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}RemoteControl" },
{ "ErrorMessage", null },
{ "PaletteIconPath", new string[] { null } },
{ "Weight", new double[] { 0d } },
{ "SmallIconPath", new string[] { null } },
{ "BackgroundImagePath", new string[] { null } },
{ "TooltipResourceKey", new string[] { null } },
{ "ShortNameResourceKey", new string[] { null } },
{ "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
{ "ParentCategory", new Type[] { null } },
{ "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
{ "Keys", new IEnumerable<string>[] { new[]
{
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
} } },
{ "Types", new IEnumerable<Type>[] { new[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
{ "SerializedValues", new IEnumerable<string>[] { new[]
{
"NationalInstruments.SystemDiagram.Design.DesktopRemoteControlPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
"SDPalette_Remote_Control",
"{http://www.ni.com/SystemDesigner/Desktop}Devices",
"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RemoteControlPaletteCategory_40x40.xml",
"0.29"
} } },
{ "MetadataErrorMessages", new[] { "" } },
{ "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
};
var exports = new ExportDefinition[1];
// Same call shape as in agt; only the Accessors value differs, and it rises by one in each method,
// from 33555959 here in agt to 33555963 in agx.
exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555960));
return exports;
}
/// <summary>
/// Builds the export for the PXI category, the only category here with no parent: its lists drop
/// the ParentCategories key, so each list has four items instead of five.
/// </summary>
internal static IEnumerable<ExportDefinition> agv(ComposablePartDefinition partDefinition)
{
// Dropping a key means dropping the entry at the same index from Types and SerializedValues; here
// the string[] slot is gone, which leaves string, string, string, double against four serialized
// values.
var metadata = new Dictionary<string, object>(16)
{
{ "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}PXI" },
{ "ErrorMessage", null },
{ "PaletteIconPath", new string[] { null } },
{ "Weight", new double[] { 0d } },
{ "SmallIconPath", new string[] { null } },
{ "BackgroundImagePath", new string[] { null } },
{ "TooltipResourceKey", new string[] { null } },
{ "ShortNameResourceKey", new string[] { null } },
{ "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
{ "ParentCategory", new Type[] { null } },
{ "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
{ "Keys", new IEnumerable<string>[] { new[]
{
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
} } },
{ "Types", new IEnumerable<Type>[] { new[] { typeof(string), typeof(string), typeof(string), typeof(double) } } },
{ "SerializedValues", new IEnumerable<string>[] { new[]
{
"NationalInstruments.SystemDiagram.Design.PXIPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
"SDPalette_Pxi",
"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PXIPaletteCategory_40x40.xml",
"0.3"
} } },
{ "MetadataErrorMessages", new[] { "" } },
{ "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
};
var exports = new ExportDefinition[1];
// The Accessors value is 33555961, one more than in agu.
exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555961));
return exports;
}
/// <summary>
/// Builds the export for the PXIChassis category; it nests under agv's category because its third
/// serialized value is the same string as agv's ExpandedItemName.
/// </summary>
internal static IEnumerable<ExportDefinition> agw(ComposablePartDefinition partDefinition)
{
// The weight text "0.3" is the same as agv's, so the chassis category carries the same weight as
// its parent.
var metadata = new Dictionary<string, object>(16)
{
{ "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}PXIChassis" },
{ "ErrorMessage", null },
{ "PaletteIconPath", new string[] { null } },
{ "Weight", new double[] { 0d } },
{ "SmallIconPath", new string[] { null } },
{ "BackgroundImagePath", new string[] { null } },
{ "TooltipResourceKey", new string[] { null } },
{ "ShortNameResourceKey", new string[] { null } },
{ "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
{ "ParentCategory", new Type[] { null } },
{ "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
{ "Keys", new IEnumerable<string>[] { new[]
{
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
} } },
{ "Types", new IEnumerable<Type>[] { new[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
{ "SerializedValues", new IEnumerable<string>[] { new[]
{
"NationalInstruments.SystemDiagram.Design.PXIChassisPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
"SDPalette_Pxi_Chassis",
"{http://www.ni.com/SystemDesigner/Pxi}PXI",
"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PXIChassisPaletteCategory_40x40.xml",
"0.3"
} } },
{ "MetadataErrorMessages", new[] { "" } },
{ "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
};
var exports = new ExportDefinition[1];
// The Accessors value 33555962 keeps this export apart from the other four, which all pass the
// same contract name.
exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555962));
return exports;
}
/// <summary>
/// Builds the export for PXIControllers, a second child of agv's PXI category; its weight text
/// "0.5" is the highest of the five categories.
/// </summary>
internal static IEnumerable<ExportDefinition> agx(ComposablePartDefinition partDefinition)
{
// The ParentCategories entry near the top stays an empty Type list even though Keys names a
// parent; the parent appears only in the serialized lists, as text.
var metadata = new Dictionary<string, object>(16)
{
{ "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}PXIControllers" },
{ "ErrorMessage", null },
{ "PaletteIconPath", new string[] { null } },
{ "Weight", new double[] { 0d } },
{ "SmallIconPath", new string[] { null } },
{ "BackgroundImagePath", new string[] { null } },
{ "TooltipResourceKey", new string[] { null } },
{ "ShortNameResourceKey", new string[] { null } },
{ "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
{ "ParentCategory", new Type[] { null } },
{ "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
{ "Keys", new IEnumerable<string>[] { new[]
{
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
} } },
{ "Types", new IEnumerable<Type>[] { new[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
{ "SerializedValues", new IEnumerable<string>[] { new[]
{
"NationalInstruments.SystemDiagram.Design.PXIControllersPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
"SDPalette_Pxi_Controllers",
"{http://www.ni.com/SystemDesigner/Pxi}PXI",
"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PXIControllersPaletteCategory_40x40.xml",
"0.5"
} } },
{ "MetadataErrorMessages", new[] { "" } },
{ "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
};
var exports = new ExportDefinition[1];
// The last Accessors value in the sequence, 33555963.
exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555963));
return exports;
}
}
