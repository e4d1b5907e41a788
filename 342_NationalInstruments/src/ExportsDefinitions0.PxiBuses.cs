/*
 * Builds Managed Extensibility Framework export definitions for five palette categories, one
 * category per method. Each method hands its part definition to
 * CachingStub0.CreateExportDefinition, together with a fixed contract name, a 16-entry metadata
 * dictionary and an integer under "Accessors", and returns the single result in a one-element
 * array. The methods share no state, so they can be called in any order or more than once, and
 * each call builds fresh arrays and dictionaries. The categories are linked only by their
 * serialized parent names: aif and aij name the same parent string, while aig, aih and aii name
 * aif's ExpandedItemName as their parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns one export for the combined GPIB, serial and Ethernet category. Its ExpandedItemName
    /// is the exact string that aig, aih and aii store as their third serialized value, so renaming
    /// it here means updating those three methods to keep the names matching.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aif(ComposablePartDefinition partDefinition)
    {
        // The arguments to StandardDictionaryGeneratorStub.d alternate a name and a value:
        // "ContractName" with the contract string, "Metadata" with the dictionary, and "Accessors"
        // with a boxed int. The capacity of 16 equals the 16 entries added. Because a collection
        // initializer calls Add, a repeated key would throw ArgumentException when the method
        // runs. Keys, Types and SerializedValues are parallel five-element lists read by position:
        // 0 AssemblyType, 1 DisplayName, 2 ParentCategories, 3 PaletteIconPath and 4 Weight.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16) {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}GPIBSerialAndEthernet" },
            { "ErrorMessage", null },
            { "ParentCategory", new Type[] { null } },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0.0 } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[] {  } } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[] {  } } },
            { "Keys", new IEnumerable<string>[] { new string[] { "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } },
            { "Types", new IEnumerable<Type>[] { new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
            { "SerializedValues", new IEnumerable<string>[] { new string[] { "NationalInstruments.SystemDiagram.Design.PxiGPIBSerialAndEthernetPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Gpib__Serial__and_Ethernet", "{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GPIBSerialAndEthernetPaletteCategory_40x40.xml", "0.841" } } },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        }, "Accessors", (object)33555911)) };
    }

    /// <summary>
    /// Exports the GPIB category, the first of the three children whose serialized parent name is
    /// aif's ExpandedItemName.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aig(ComposablePartDefinition partDefinition)
    {
        // Types declares string[] for ParentCategories at position 2, but SerializedValues holds a
        // single qualified name string there; the value is stored as text either way. Position 0
        // is an assembly-qualified type name and position 3 is a pack URI to an XML image
        // resource. The top-level Weight entry stays 0.0, and the category's weight appears only
        // as the text "0.8411" at position 4.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16) {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}GPIB" },
            { "ErrorMessage", null },
            { "ParentCategory", new Type[] { null } },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0.0 } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[] {  } } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[] {  } } },
            { "Keys", new IEnumerable<string>[] { new string[] { "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } },
            { "Types", new IEnumerable<Type>[] { new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
            { "SerializedValues", new IEnumerable<string>[] { new string[] { "NationalInstruments.SystemDiagram.Design.PxiGPIBPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Gpib", "{http://www.ni.com/SystemDesigner/Pxi}GPIBSerialAndEthernet", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GPIBPaletteCategory_40x40.xml", "0.8411" } } },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        }, "Accessors", (object)33555912)) };
    }

    /// <summary>
    /// Exports the serial category, the second child that names aif's category as its parent.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aih(ComposablePartDefinition partDefinition)
    {
        // Worked example of the Weight texts at position 4 across the file: aif "0.841", aig
        // "0.8411", aih "0.8412", aii "0.8413" and aij "0.842". Read as numbers they rise
        // strictly: 0.841 < 0.8411 < 0.8412 < 0.8413 < 0.842. The three children therefore fall
        // numerically between their parent and aij.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16) {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}Serial" },
            { "ErrorMessage", null },
            { "ParentCategory", new Type[] { null } },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0.0 } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[] {  } } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[] {  } } },
            { "Keys", new IEnumerable<string>[] { new string[] { "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } },
            { "Types", new IEnumerable<Type>[] { new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
            { "SerializedValues", new IEnumerable<string>[] { new string[] { "NationalInstruments.SystemDiagram.Design.PxiSerialPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Serial", "{http://www.ni.com/SystemDesigner/Pxi}GPIBSerialAndEthernet", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SerialPaletteCategory_40x40.xml", "0.8412" } } },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        }, "Accessors", (object)33555913)) };
    }

    /// <summary>
    /// Exports the Ethernet category, the third and last child that names aif's category as its
    /// parent.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aii(ComposablePartDefinition partDefinition)
    {
        // Across all five methods, ContractName, ExportTypeIdentity and every top-level metadata
        // entry except ExpandedItemName are identical. These include the null ErrorMessage, the
        // single-null arrays and the empty SynonymResourceKeys and ParentCategories arrays. Only
        // ExpandedItemName, SerializedValues and the "Accessors" integer differ. That integer
        // rises by one per method in the order shown, from 33555911 in aif to 33555915 in aij.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16) {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}Ethernet" },
            { "ErrorMessage", null },
            { "ParentCategory", new Type[] { null } },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0.0 } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[] {  } } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[] {  } } },
            { "Keys", new IEnumerable<string>[] { new string[] { "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } },
            { "Types", new IEnumerable<Type>[] { new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
            { "SerializedValues", new IEnumerable<string>[] { new string[] { "NationalInstruments.SystemDiagram.Design.PxiEthernetPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Ethernet", "{http://www.ni.com/SystemDesigner/Pxi}GPIBSerialAndEthernet", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/EthernetPaletteCategory_40x40.xml", "0.8413" } } },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        }, "Accessors", (object)33555914)) };
    }

    /// <summary>
    /// Exports the avionics communication buses category. It sits beside aif's category rather than
    /// under it, because its serialized parent name is the same string aif uses, not aif's
    /// ExpandedItemName.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aij(ComposablePartDefinition partDefinition)
    {
        // Every entry in SerializedValues is a string, whatever Types declares for that position:
        // here position 4 is the text "0.842" against typeof(double). Since the three lists are
        // matched by index, any change to Keys must be made at the same index in Types and
        // SerializedValues. For example, dropping Weight means removing index 4 from all three
        // lists, or the remaining positions would no longer line up.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16) {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}AvionicsCommunicationBuses" },
            { "ErrorMessage", null },
            { "ParentCategory", new Type[] { null } },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0.0 } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[] {  } } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[] {  } } },
            { "Keys", new IEnumerable<string>[] { new string[] { "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } },
            { "Types", new IEnumerable<Type>[] { new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } },
            { "SerializedValues", new IEnumerable<string>[] { new string[] { "NationalInstruments.SystemDiagram.Design.PxiAvionicsCommunicationBusesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Avionics_Communication_Buses", "{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AvionicsCommunicationBusesPaletteCategory_40x40.xml", "0.842" } } },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        }, "Accessors", (object)33555915)) };
    }
}
