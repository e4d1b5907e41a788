/*
 * Describes five palette categories to the composition system. Each method wraps the caller's part
 * definition in exactly one export whose contract is IPaletteCategoryExport, with metadata that
 * gives the category's type, display-name resource key, parent category, icon path and weight as
 * strings rather than as Type objects or numbers. The five methods are identical except for the
 * ExpandedItemName, the strings in SerializedValues and the number passed under "Accessors". To
 * add a category, copy one method and change only those values. No fields are shared, every call
 * builds a fresh array and dictionary, and the methods can be called in any order.
 */
using System;
using System.Collections.Generic;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Builds the RF attenuators category export. partDefinition is passed unchanged to
    /// CachingStub0.CreateExportDefinition and is not checked here, so whatever that call does with
    /// null applies.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> GetRFAttenuatorsExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Length 1 matches the single export. Adding a second export needs a larger length and a
        // slots[1] store, because writing slots[1] into this array throws
        // IndexOutOfRangeException.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // slots refers to the same array as exports, so the store into slots[0] below is what
        // fills the returned array. The arguments after it alternate names and values:
        // "ContractName", "Metadata" with its dictionary, then "Accessors". The dictionary is
        // given capacity 16, which equals its 16 entries, so it is not resized while being filled.
        // Keys, Types and SerializedValues are read by position. For example, key 0 (AssemblyType)
        // pairs with typeof(string) and the assembly-qualified type name, and key 4 (Weight) pairs
        // with typeof(double) and the text "0.864". Reordering one list without the other two
        // misaligns them.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] slots = exports;
        { System.ComponentModel.Composition.Primitives.ExportDefinition exportDefinition = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16) { { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}RFAttenuators" }, { "ErrorMessage", null }, { "ParentCategory", new Type[] { null } }, { "PaletteIconPath", new string[] { null } }, { "Weight", new double[] { 0d } }, { "SmallIconPath", new string[] { null } }, { "BackgroundImagePath", new string[] { null } }, { "TooltipResourceKey", new string[] { null } }, { "ShortNameResourceKey", new string[] { null } }, { "SynonymResourceKeys", new IEnumerable<string>[] { new string[] { } } }, { "ParentCategories", new IEnumerable<System.Type>[] { new System.Type[] { } } }, { "Keys", new IEnumerable<string>[] { new string[] { "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } }, { "Types", new IEnumerable<System.Type>[] { new System.Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } }, { "SerializedValues", new IEnumerable<string>[] { new string[] { "NationalInstruments.SystemDiagram.Design.PxiRFAttenuatorsPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_RF_Attenuators", "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RFAttenuatorsPaletteCategory_40x40.xml", "0.864" } } }, { "MetadataErrorMessages", new string[] { "" } }, { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" } }, "Accessors", (object)33555921)); slots[0] = exportDefinition; }
        // Returns the array as the sequence, and its only element is the definition stored above.
        return exports;
    }

    /// <summary>
    /// Builds the RF signal generators category export with the same layout as the attenuators
    /// method. Its weight text is "0.865", one step of 0.001 above the attenuators' "0.864", and
    /// its Accessors number is one above the attenuators' value.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> GetRFSignalGeneratorsExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // One slot, for the single export this method produces.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // The top-level entries ParentCategory, PaletteIconPath and Weight hold one-element arrays
        // of null or 0, while this category's real parent, icon and weight appear only as strings
        // in SerializedValues. Changing the top-level entries therefore does not change these
        // values. Edits belong in SerializedValues, kept in step with Keys and Types.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] slots = exports;
        { System.ComponentModel.Composition.Primitives.ExportDefinition exportDefinition = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16) { { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}RFSignalGenerators" }, { "ErrorMessage", null }, { "ParentCategory", new Type[] { null } }, { "PaletteIconPath", new string[] { null } }, { "Weight", new double[] { 0d } }, { "SmallIconPath", new string[] { null } }, { "BackgroundImagePath", new string[] { null } }, { "TooltipResourceKey", new string[] { null } }, { "ShortNameResourceKey", new string[] { null } }, { "SynonymResourceKeys", new IEnumerable<string>[] { new string[] { } } }, { "ParentCategories", new IEnumerable<System.Type>[] { new System.Type[] { } } }, { "Keys", new IEnumerable<string>[] { new string[] { "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } }, { "Types", new IEnumerable<System.Type>[] { new System.Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } }, { "SerializedValues", new IEnumerable<string>[] { new string[] { "NationalInstruments.SystemDiagram.Design.PxiRFSignalGeneratorsPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_RF_Signal_Generators", "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RFSignalGeneratorsPaletteCategory_40x40.xml", "0.865" } } }, { "MetadataErrorMessages", new string[] { "" } }, { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" } }, "Accessors", (object)33555922)); slots[0] = exportDefinition; }
        // The single definition is returned inside the one-element array.
        return exports;
    }

    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> GetSpectrumAndSignalAnalyzersExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Sized for the one export.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // ContractName and the ExportTypeIdentity metadata entry carry the same interface name.
        // The composition engine compares imports against both, so renaming one without the other
        // stops this export from matching IPaletteCategoryExport imports.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] slots = exports;
        { System.ComponentModel.Composition.Primitives.ExportDefinition exportDefinition = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16) { { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}SpectrumAndSignalAnalyzers" }, { "ErrorMessage", null }, { "ParentCategory", new Type[] { null } }, { "PaletteIconPath", new string[] { null } }, { "Weight", new double[] { 0d } }, { "SmallIconPath", new string[] { null } }, { "BackgroundImagePath", new string[] { null } }, { "TooltipResourceKey", new string[] { null } }, { "ShortNameResourceKey", new string[] { null } }, { "SynonymResourceKeys", new IEnumerable<string>[] { new string[] { } } }, { "ParentCategories", new IEnumerable<System.Type>[] { new System.Type[] { } } }, { "Keys", new IEnumerable<string>[] { new string[] { "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } }, { "Types", new IEnumerable<System.Type>[] { new System.Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } }, { "SerializedValues", new IEnumerable<string>[] { new string[] { "NationalInstruments.SystemDiagram.Design.PxiSpectrumAndSignalAnalyzersPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Spectrum_and_Signal_Analyzers", "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SpectrumAndSignalAnalyzersPaletteCategory_40x40.xml", "0.866" } } }, { "MetadataErrorMessages", new string[] { "" } }, { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" } }, "Accessors", (object)33555923)); slots[0] = exportDefinition; }
        // The single definition is returned inside the one-element array.
        return exports;
    }

    /// <summary>
    /// Builds the software defined radio category export. It differs from the other four methods
    /// only in its type name, the resource key SDPalette_Software_Defined_Radio, its icon file, the
    /// weight text "0.867" and its Accessors number.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> GetSoftwareDefinedRadioExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // One slot, for the single export.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // At key index 2, Types declares string[] for ParentCategories, yet the serialized value
        // is one namespaced name, WirelessDesignAndTest. Type and text are kept as written, and
        // whatever reads them resolves the mismatch.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] slots = exports;
        { System.ComponentModel.Composition.Primitives.ExportDefinition exportDefinition = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16) { { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}SoftwareDefinedRadio" }, { "ErrorMessage", null }, { "ParentCategory", new Type[] { null } }, { "PaletteIconPath", new string[] { null } }, { "Weight", new double[] { 0d } }, { "SmallIconPath", new string[] { null } }, { "BackgroundImagePath", new string[] { null } }, { "TooltipResourceKey", new string[] { null } }, { "ShortNameResourceKey", new string[] { null } }, { "SynonymResourceKeys", new IEnumerable<string>[] { new string[] { } } }, { "ParentCategories", new IEnumerable<System.Type>[] { new System.Type[] { } } }, { "Keys", new IEnumerable<string>[] { new string[] { "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } }, { "Types", new IEnumerable<System.Type>[] { new System.Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } }, { "SerializedValues", new IEnumerable<string>[] { new string[] { "NationalInstruments.SystemDiagram.Design.PxiSoftwareDefinedRadioPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Software_Defined_Radio", "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SoftwareDefinedRadioPaletteCategory_40x40.xml", "0.867" } } }, { "MetadataErrorMessages", new string[] { "" } }, { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" } }, "Accessors", (object)33555924)); slots[0] = exportDefinition; }
        // The single definition is returned inside the one-element array.
        return exports;
    }

    /// <summary>
    /// Builds the vector signal transceivers category export. Its weight text "0.868" is the
    /// highest of the five, which run from 0.864 to 0.868 in steps of 0.001 in the order the
    /// methods appear.
    /// </summary>
    internal static IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> GetVectorSignalTransceiversExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Sized for the single export this method creates.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] slots = exports;
        { System.ComponentModel.Composition.Primitives.ExportDefinition exportDefinition = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16) { { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}VectorSignalTransceivers" }, { "ErrorMessage", null }, { "ParentCategory", new Type[] { null } }, { "PaletteIconPath", new string[] { null } }, { "Weight", new double[] { 0d } }, { "SmallIconPath", new string[] { null } }, { "BackgroundImagePath", new string[] { null } }, { "TooltipResourceKey", new string[] { null } }, { "ShortNameResourceKey", new string[] { null } }, { "SynonymResourceKeys", new IEnumerable<string>[] { new string[] { } } }, { "ParentCategories", new IEnumerable<System.Type>[] { new System.Type[] { } } }, { "Keys", new IEnumerable<string>[] { new string[] { "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" } } }, { "Types", new IEnumerable<System.Type>[] { new System.Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) } } }, { "SerializedValues", new IEnumerable<string>[] { new string[] { "NationalInstruments.SystemDiagram.Design.PxiVectorSignalTransceiversPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Vector_Signal_Transceivers", "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VectorSignalTransceiversPaletteCategory_40x40.xml", "0.868" } } }, { "MetadataErrorMessages", new string[] { "" } }, { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" } }, "Accessors", (object)33555925)); slots[0] = exportDefinition; }
        // The single definition is returned inside the one-element array.
        return exports;
    }
}
