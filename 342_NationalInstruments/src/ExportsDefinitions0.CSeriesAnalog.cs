internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// aje returns the single export for the given part definition: a one-element ExportDefinition
    /// array whose only entry pairs the part with palette-category metadata under the contract
    /// name, which is also repeated as ExportTypeIdentity. Its serialized parent is not AnalogIO,
    /// and its own ExpandedItemName is AnalogIO. That AnalogIO name is the parent that ajf through
    /// aji give, so the category built here is the one the other four methods attach to.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aje(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
    {
        // The array holds exactly one slot because each method here produces exactly one export,
        // so a caller that enumerates the result sees a single definition for the part.
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exportDefinitions = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // The metadata dictionary holds sixteen entries and is created with capacity 16, so it
        // fills without growing. The collection initializer calls Add, so a repeated key would
        // throw ArgumentException when the method runs. Keys, Types and SerializedValues are
        // parallel five-element lists in which position i of each describes one property. For
        // example, position 4 pairs the Weight key with typeof(double) and the text "0.553". The
        // typed entries such as Weight, PaletteIconPath and ParentCategory hold only 0d or null,
        // so every per-category value is carried as a string in SerializedValues.
        exportDefinitions[0] = CachingStub0.CreateExportDefinition(
            composablePartDefinition, 
            StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", 
                new global::System.Collections.Generic.Dictionary<string, object>(16)
                    {
                        { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}AnalogIO" }, 
                        { "ErrorMessage", null }, 
                        { "ParentCategory", new[]{(global::System.Type)null} }, 
                        { "PaletteIconPath", new[]{(string)null} }, 
                        { "Weight", new[]{(double)0d} }, 
                        { "SmallIconPath", new[]{(string)null} }, 
                        { "BackgroundImagePath", new[]{(string)null} }, 
                        { "TooltipResourceKey", new[]{(string)null} }, 
                        { "ShortNameResourceKey", new[]{(string)null} }, 
                        { "SynonymResourceKeys", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{}} }, 
                        { "ParentCategories", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new global::System.Type[]{}} }, 
                        { "Keys", new global::System.Collections.Generic.IEnumerable<string>[]{new[]{"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}} }, 
                        { "Types", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new[]{typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}} }, 
                        { "SerializedValues", new global::System.Collections.Generic.IEnumerable<string>[]{new[]{@"NationalInstruments.SystemDiagram.Design.CSeriesAnalogIOPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Analog_I_O", "{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules", @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AnalogIOPaletteCategory_40x40.xml", "0.553"}} }, 
                        { "MetadataErrorMessages", new[]{@""} }, 
                        { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
                    }, 
                "Accessors", 
                33555936));
        // The array itself is returned with no copy, so the IEnumerable the caller receives is
        // this one-element array.
        return exportDefinitions;
    }
    /// <summary>
    /// ajf builds the same shape of export as aje for the Current category. Only ExpandedItemName,
    /// the SerializedValues strings and the trailing integer argument differ. Its serialized parent
    /// is the AnalogIO name that aje exports, which ties this category to aje's.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
    {
        // As in aje, one slot holds the single definition this method produces.
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exportDefinitions = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // SerializedValues lists five strings in order: the assembly-qualified type name of the
        // category class, the display name value, the parent item name, a WPF pack URI for a 40x40
        // icon, and the weight as text. The weight "0.5531" is 0.0001 above aje's "0.553". The
        // later methods continue the same step with 0.5532, 0.5533 and 0.5534. The trailing
        // integer also rises by one per method, from 33555936 in aje to 33555940 in aji.
        exportDefinitions[0] = CachingStub0.CreateExportDefinition(
            composablePartDefinition, 
            StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", 
                new global::System.Collections.Generic.Dictionary<string, object>(16)
                    {
                        { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}Current" }, 
                        { "ErrorMessage", null }, 
                        { "ParentCategory", new[]{(global::System.Type)null} }, 
                        { "PaletteIconPath", new[]{(string)null} }, 
                        { "Weight", new[]{(double)0d} }, 
                        { "SmallIconPath", new[]{(string)null} }, 
                        { "BackgroundImagePath", new[]{(string)null} }, 
                        { "TooltipResourceKey", new[]{(string)null} }, 
                        { "ShortNameResourceKey", new[]{(string)null} }, 
                        { "SynonymResourceKeys", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{}} }, 
                        { "ParentCategories", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new global::System.Type[]{}} }, 
                        { "Keys", new global::System.Collections.Generic.IEnumerable<string>[]{new[]{"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}} }, 
                        { "Types", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new[]{typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}} }, 
                        { "SerializedValues", new global::System.Collections.Generic.IEnumerable<string>[]{new[]{@"NationalInstruments.SystemDiagram.Design.CSeriesCurrentPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Current", "{http://www.ni.com/SystemDesigner/CSeries}AnalogIO", @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CurrentPaletteCategory_40x40.xml", "0.5531"}} }, 
                        { "MetadataErrorMessages", new[]{@""} }, 
                        { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
                    }, 
                "Accessors", 
                33555937));
        // The returned sequence holds exactly one definition, built from the part passed in.
        return exportDefinitions;
    }
    /// <summary>
    /// ajg produces the export for the Position/Displacement category. Its parent is AnalogIO and
    /// its serialized weight is "0.5532"; every other metadata entry matches ajf's.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
    {
        // There is one slot because this method, like its siblings, describes exactly one export.
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exportDefinitions = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // SynonymResourceKeys and ParentCategories each hold a one-element array whose element is
        // an empty sequence. A reader of these entries therefore finds one value that has no
        // items, rather than a null or a missing key. The Types list gives string[] for the
        // ParentCategories key, while its serialized form here is a single item name.
        exportDefinitions[0] = CachingStub0.CreateExportDefinition(
            composablePartDefinition, 
            StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", 
                new global::System.Collections.Generic.Dictionary<string, object>(16)
                    {
                        { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}PositionDisplacement" }, 
                        { "ErrorMessage", null }, 
                        { "ParentCategory", new[]{(global::System.Type)null} }, 
                        { "PaletteIconPath", new[]{(string)null} }, 
                        { "Weight", new[]{(double)0d} }, 
                        { "SmallIconPath", new[]{(string)null} }, 
                        { "BackgroundImagePath", new[]{(string)null} }, 
                        { "TooltipResourceKey", new[]{(string)null} }, 
                        { "ShortNameResourceKey", new[]{(string)null} }, 
                        { "SynonymResourceKeys", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{}} }, 
                        { "ParentCategories", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new global::System.Type[]{}} }, 
                        { "Keys", new global::System.Collections.Generic.IEnumerable<string>[]{new[]{"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}} }, 
                        { "Types", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new[]{typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}} }, 
                        { "SerializedValues", new global::System.Collections.Generic.IEnumerable<string>[]{new[]{@"NationalInstruments.SystemDiagram.Design.CSeriesPositionDisplacementPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Position_Displacement", "{http://www.ni.com/SystemDesigner/CSeries}AnalogIO", @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PositionDisplacementPaletteCategory_40x40.xml", "0.5532"}} }, 
                        { "MetadataErrorMessages", new[]{@""} }, 
                        { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
                    }, 
                "Accessors", 
                33555938));
        // The one-element array goes back as the part's export sequence.
        return exportDefinitions;
    }
    /// <summary>
    /// ajh produces the export for the Sound and Vibration category. It sits under AnalogIO with
    /// the serialized weight "0.5533" and the trailing integer 33555939.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
    {
        // There is one slot for the single definition produced below.
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exportDefinitions = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // ContractName and the ExportTypeIdentity entry carry the same interface name, as in every
        // method here. Changing one without the other would leave the contract name and the
        // recorded export type in disagreement for this category.
        exportDefinitions[0] = CachingStub0.CreateExportDefinition(
            composablePartDefinition, 
            StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", 
                new global::System.Collections.Generic.Dictionary<string, object>(16)
                    {
                        { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}SoundAndVibration" }, 
                        { "ErrorMessage", null }, 
                        { "ParentCategory", new[]{(global::System.Type)null} }, 
                        { "PaletteIconPath", new[]{(string)null} }, 
                        { "Weight", new[]{(double)0d} }, 
                        { "SmallIconPath", new[]{(string)null} }, 
                        { "BackgroundImagePath", new[]{(string)null} }, 
                        { "TooltipResourceKey", new[]{(string)null} }, 
                        { "ShortNameResourceKey", new[]{(string)null} }, 
                        { "SynonymResourceKeys", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{}} }, 
                        { "ParentCategories", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new global::System.Type[]{}} }, 
                        { "Keys", new global::System.Collections.Generic.IEnumerable<string>[]{new[]{"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}} }, 
                        { "Types", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new[]{typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}} }, 
                        { "SerializedValues", new global::System.Collections.Generic.IEnumerable<string>[]{new[]{@"NationalInstruments.SystemDiagram.Design.CSeriesSoundAndVibrationPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Sound_and_Vibration", "{http://www.ni.com/SystemDesigner/CSeries}AnalogIO", @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SoundAndVibrationPaletteCategory_40x40.xml", "0.5533"}} }, 
                        { "MetadataErrorMessages", new[]{@""} }, 
                        { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
                    }, 
                "Accessors", 
                33555939));
        // The single-definition array is returned as built.
        return exportDefinitions;
    }
    /// <summary>
    /// aji produces the export for the Strain, Pressure and Force category. This is the last
    /// AnalogIO child here, with the serialized weight "0.5534" and the trailing integer 33555940.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aji(System.ComponentModel.Composition.Primitives.ComposablePartDefinition composablePartDefinition)
    {
        // There is one slot, matching the other four methods.
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exportDefinitions = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // Between the methods, only ExpandedItemName, the five SerializedValues strings and the
        // trailing integer change. A new sibling copied from this method therefore needs new
        // values in exactly those places. Keeping the parent string as the AnalogIO name places it
        // with ajf through aji.
        exportDefinitions[0] = CachingStub0.CreateExportDefinition(
            composablePartDefinition, 
            StandardDictionaryGeneratorStub.d(
                "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", 
                new global::System.Collections.Generic.Dictionary<string, object>(16)
                    {
                        { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}StrainPressureAndForce" }, 
                        { "ErrorMessage", null }, 
                        { "ParentCategory", new[]{(global::System.Type)null} }, 
                        { "PaletteIconPath", new[]{(string)null} }, 
                        { "Weight", new[]{(double)0d} }, 
                        { "SmallIconPath", new[]{(string)null} }, 
                        { "BackgroundImagePath", new[]{(string)null} }, 
                        { "TooltipResourceKey", new[]{(string)null} }, 
                        { "ShortNameResourceKey", new[]{(string)null} }, 
                        { "SynonymResourceKeys", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{}} }, 
                        { "ParentCategories", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new global::System.Type[]{}} }, 
                        { "Keys", new global::System.Collections.Generic.IEnumerable<string>[]{new[]{"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}} }, 
                        { "Types", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new[]{typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}} }, 
                        { "SerializedValues", new global::System.Collections.Generic.IEnumerable<string>[]{new[]{@"NationalInstruments.SystemDiagram.Design.CSeriesStrainPressureAndForcePaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Strain__Pressure_and_Force", "{http://www.ni.com/SystemDesigner/CSeries}AnalogIO", @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/StrainPressureAndForcePaletteCategory_40x40.xml", "0.5534"}} }, 
                        { "MetadataErrorMessages", new[]{@""} }, 
                        { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
                    }, 
                "Accessors", 
                33555940));
        // The caller receives this category's one export definition.
        return exportDefinitions;
    }
}
