/*
 * Builds MEF export definitions for five palette categories. Each method takes the owning
 * ComposablePartDefinition and returns a one-element ExportDefinition array under the
 * IPaletteCategoryExport contract. The methods share no state. Each call builds a fresh metadata
 * dictionary and passes it to StandardDictionaryGeneratorStub.d, together with the contract name
 * and an integer, each behind a string label. That result goes to
 * CachingStub0.CreateExportDefinition along with the part. The category's class, display name
 * resource, parent, icon and weight are carried as strings, each tagged with a declared type in a
 * parallel list. Warning 1591 for missing XML doc comments is turned off here and restored after
 * the class closes.
 */
#pragma warning disable 1591

using System;
using PF = global::System.ComponentModel.Composition.Primitives;
using SM = System.ComponentModel.Composition;
using IEC=System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>;
#pragma warning disable 1591

#pragma warning disable 1591

internal static partial class ExportsDefinitions0
{

/// <summary>
/// Describes the Temperature category, whose parent is the AnalogIO category and whose weight text
/// is 0.5535. The def argument is used only as the first argument to CreateExportDefinition, and a
/// new array is built on every call.
/// </summary>
internal static IEC ajj(PF.ComposablePartDefinition def)
{
// The dictionary is created with capacity 16 and receives exactly 16 entries, so it never has to
// grow while it is filled. Index i of Keys pairs with index i of Types and SerializedValues. For
// example, the ParentCategories key is typed string[] but its serialized value is the single
// string {…}AnalogIO, and the Weight key is typed double with the text 0.5535. Any edit must keep
// the three lists the same length and order to preserve this pairing.
return new PF.ExportDefinition[] { CachingStub0.CreateExportDefinition(def, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new System.Collections.Generic.Dictionary<string, object>(16)
{
{ @"ExpandedItemName", @"{http://www.ni.com/SystemDesigner/CSeries}Temperature" }
, { @"ErrorMessage", null }
, { @"ParentCategory", new Type[]{ null }}
, { @"PaletteIconPath", new string[]{ null }}
, { @"Weight", new double[]{ 0D }}
, { @"SmallIconPath", new string[]{ null }}
, { @"BackgroundImagePath", new string[]{ null }}
, { @"TooltipResourceKey", new string[]{ null }}
, { @"ShortNameResourceKey", new string[]{ null }}
, { @"SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[]{ new string[0]}}
, { @"ParentCategories", new System.Collections.Generic.IEnumerable<global::System.Type>[]{ new Type[0]}}
, { @"Keys", new System.Collections.Generic.IEnumerable<string>[]{ new string[]{ @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}}
, { @"Types", new System.Collections.Generic.IEnumerable<global::System.Type>[]{ new Type[]{ typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}}
, { @"SerializedValues", new System.Collections.Generic.IEnumerable<string>[]{ new string[]{ @"NationalInstruments.SystemDiagram.Design.CSeriesTemperaturePaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", @"SDPalette_Temperature", @"{http://www.ni.com/SystemDesigner/CSeries}AnalogIO", @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/TemperaturePaletteCategory_40x40.xml", @"0.5535"}}}
, { @"MetadataErrorMessages", new string[]{ @""}}
, { @"ExportTypeIdentity", @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
}, "Accessors", 33555941)) };
}

/// <summary>
/// Describes the ElectromagneticSignature category, also under AnalogIO, with weight text 0.5536.
/// That is 0.0001 above Temperature's 0.5535 and 0.0001 below Voltage's 0.5537.
/// </summary>
internal static IEC ajk(PF.ComposablePartDefinition def)
{
// The layout matches the Temperature export entry for entry. Only these differ: ExpandedItemName,
// the assembly-qualified class name, the SDPalette resource key, the icon path, the weight text,
// and the trailing integer 33555942, which is one past the value in ajj. The typed single-value
// entries such as ParentCategory, PaletteIconPath and Weight hold only null or 0 here. The
// category-specific data therefore sits only in ExpandedItemName and SerializedValues.
return new PF.ExportDefinition[] { CachingStub0.CreateExportDefinition(def, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new System.Collections.Generic.Dictionary<string, object>(16)
{
{ @"ExpandedItemName", @"{http://www.ni.com/SystemDesigner/CSeries}ElectromagneticSignature" }
, { @"ErrorMessage", null }
, { @"ParentCategory", new Type[]{ null }}
, { @"PaletteIconPath", new string[]{ null }}
, { @"Weight", new double[]{ 0D }}
, { @"SmallIconPath", new string[]{ null }}
, { @"BackgroundImagePath", new string[]{ null }}
, { @"TooltipResourceKey", new string[]{ null }}
, { @"ShortNameResourceKey", new string[]{ null }}
, { @"SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[]{ new string[0]}}
, { @"ParentCategories", new System.Collections.Generic.IEnumerable<global::System.Type>[]{ new Type[0]}}
, { @"Keys", new System.Collections.Generic.IEnumerable<string>[]{ new string[]{ @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}}
, { @"Types", new System.Collections.Generic.IEnumerable<global::System.Type>[]{ new Type[]{ typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}}
, { @"SerializedValues", new System.Collections.Generic.IEnumerable<string>[]{ new string[]{ @"NationalInstruments.SystemDiagram.Design.CSeriesElectromagneticSignaturePaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", @"SDPalette_Electromagnetic_Signature", @"{http://www.ni.com/SystemDesigner/CSeries}AnalogIO", @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/ElectromagneticSignaturePaletteCategory_40x40.xml", @"0.5536"}}}
, { @"MetadataErrorMessages", new string[]{ @""}}
, { @"ExportTypeIdentity", @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
}, "Accessors", 33555942)) };
}

/// <summary>
/// Describes the Voltage category, the third and last child of AnalogIO here, with weight text
/// 0.5537.
/// </summary>
internal static IEC ajl(PF.ComposablePartDefinition def)
{
// Across the three AnalogIO categories, the weight texts step by 0.0001 (0.5535, 0.5536, 0.5537)
// and the trailing integers step by one (33555941, 33555942, 33555943). In this method the third
// serialized value, {…}AnalogIO, uses the same braced-namespace form as ExpandedItemName values
// such as {…}Voltage.
return new PF.ExportDefinition[] { CachingStub0.CreateExportDefinition(def, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new System.Collections.Generic.Dictionary<string, object>(16)
{
{ @"ExpandedItemName", @"{http://www.ni.com/SystemDesigner/CSeries}Voltage" }
, { @"ErrorMessage", null }
, { @"ParentCategory", new Type[]{ null }}
, { @"PaletteIconPath", new string[]{ null }}
, { @"Weight", new double[]{ 0D }}
, { @"SmallIconPath", new string[]{ null }}
, { @"BackgroundImagePath", new string[]{ null }}
, { @"TooltipResourceKey", new string[]{ null }}
, { @"ShortNameResourceKey", new string[]{ null }}
, { @"SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[]{ new string[0]}}
, { @"ParentCategories", new System.Collections.Generic.IEnumerable<global::System.Type>[]{ new Type[0]}}
, { @"Keys", new System.Collections.Generic.IEnumerable<string>[]{ new string[]{ @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}}
, { @"Types", new System.Collections.Generic.IEnumerable<global::System.Type>[]{ new Type[]{ typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}}
, { @"SerializedValues", new System.Collections.Generic.IEnumerable<string>[]{ new string[]{ @"NationalInstruments.SystemDiagram.Design.CSeriesVoltagePaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", @"SDPalette_Voltage", @"{http://www.ni.com/SystemDesigner/CSeries}AnalogIO", @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VoltagePaletteCategory_40x40.xml", @"0.5537"}}}
, { @"MetadataErrorMessages", new string[]{ @""}}
, { @"ExportTypeIdentity", @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
}, "Accessors", 33555943)) };
}

/// <summary>
/// Describes the MultifunctionIO category. Unlike the three before it, its parent value is
/// {…}CSeriesModules rather than {…}AnalogIO, and its weight text is 0.554.
/// </summary>
internal static IEC ajm(PF.ComposablePartDefinition def)
{
// The weight text 0.554 has one fewer digit than the AnalogIO weights, but as a double it is the
// same number as 0.5540, which sits above all three of them. The resource key
// SDPalette_Multifunction_I_O and the icon file name MultifunctionIOPaletteCategory_40x40.xml are
// the only places where this category's display name and icon differ from its siblings. The
// trailing integer is 33555944.
return new PF.ExportDefinition[] { CachingStub0.CreateExportDefinition(def, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new System.Collections.Generic.Dictionary<string, object>(16)
{
{ @"ExpandedItemName", @"{http://www.ni.com/SystemDesigner/CSeries}MultifunctionIO" }
, { @"ErrorMessage", null }
, { @"ParentCategory", new Type[]{ null }}
, { @"PaletteIconPath", new string[]{ null }}
, { @"Weight", new double[]{ 0D }}
, { @"SmallIconPath", new string[]{ null }}
, { @"BackgroundImagePath", new string[]{ null }}
, { @"TooltipResourceKey", new string[]{ null }}
, { @"ShortNameResourceKey", new string[]{ null }}
, { @"SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[]{ new string[0]}}
, { @"ParentCategories", new System.Collections.Generic.IEnumerable<global::System.Type>[]{ new Type[0]}}
, { @"Keys", new System.Collections.Generic.IEnumerable<string>[]{ new string[]{ @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}}
, { @"Types", new System.Collections.Generic.IEnumerable<global::System.Type>[]{ new Type[]{ typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}}
, { @"SerializedValues", new System.Collections.Generic.IEnumerable<string>[]{ new string[]{ @"NationalInstruments.SystemDiagram.Design.CSeriesMultifunctionIOPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", @"SDPalette_Multifunction_I_O", @"{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules", @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MultifunctionIOPaletteCategory_40x40.xml", @"0.554"}}}
, { @"MetadataErrorMessages", new string[]{ @""}}
, { @"ExportTypeIdentity", @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
}, "Accessors", 33555944)) };
}

/// <summary>
/// Describes the CommunicationBuses category, the second child of CSeriesModules here, with weight
/// text 0.555.
/// </summary>
internal static IEC ajn(PF.ComposablePartDefinition def)
{
// This is the last of the five exports, with trailing integer 33555945, which ends the run that
// begins at 33555941 in ajj. Its weight text 0.555 is the largest of the five listed values.
// ParentCategories and SynonymResourceKeys are each an array holding one empty array, so neither
// typed list carries any entries for this category. The only parent it names is the CSeriesModules
// string in SerializedValues.
return new PF.ExportDefinition[] { CachingStub0.CreateExportDefinition(def, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new System.Collections.Generic.Dictionary<string, object>(16)
{
{ @"ExpandedItemName", @"{http://www.ni.com/SystemDesigner/CSeries}CommunicationBuses" }
, { @"ErrorMessage", null }
, { @"ParentCategory", new Type[]{ null }}
, { @"PaletteIconPath", new string[]{ null }}
, { @"Weight", new double[]{ 0D }}
, { @"SmallIconPath", new string[]{ null }}
, { @"BackgroundImagePath", new string[]{ null }}
, { @"TooltipResourceKey", new string[]{ null }}
, { @"ShortNameResourceKey", new string[]{ null }}
, { @"SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[]{ new string[0]}}
, { @"ParentCategories", new System.Collections.Generic.IEnumerable<global::System.Type>[]{ new Type[0]}}
, { @"Keys", new System.Collections.Generic.IEnumerable<string>[]{ new string[]{ @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}}
, { @"Types", new System.Collections.Generic.IEnumerable<global::System.Type>[]{ new Type[]{ typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}}
, { @"SerializedValues", new System.Collections.Generic.IEnumerable<string>[]{ new string[]{ @"NationalInstruments.SystemDiagram.Design.CSeriesCommunicationBusesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", @"SDPalette_Communication_Buses", @"{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules", @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CommunicationBusesPaletteCategory_40x40.xml", @"0.555"}}}
, { @"MetadataErrorMessages", new string[]{ @""}}
, { @"ExportTypeIdentity", @"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
}, "Accessors", 33555945)) };
}
}
#pragma warning restore 1591
