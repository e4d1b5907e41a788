/*
 * Produces five export definitions, one per method, each bound to the part definition the caller
 * passes in and all declaring the same palette-category contract. Each call builds a new
 * sixteen-entry metadata dictionary and passes it, with the contract name and an integer, to
 * StandardDictionaryGeneratorStub.d. That result and the part definition then go to
 * CachingStub0.CreateExportDefinition, and the single export comes back in a one-element array.
 * The methods share no state and can be called in any order or more than once. They differ only in
 * the expanded item name, four of the five serialized values and the trailing integer, which rises
 * by one from each method to the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns the export for the RF and microwave switches category. In the metadata, Keys, Types
    /// and SerializedValues each wrap one inner array of five entries, and these line up by
    /// position: entry i of Keys is typed by entry i of Types and carried as text in entry i of
    /// SerializedValues. For example, the Weight key at position 4 pairs with typeof(double) and
    /// the text "0.863". Adding, removing or reordering a key therefore means editing all three
    /// arrays at the same index. Most of the remaining entries wrap a single null, zero or empty
    /// collection in a one-element array.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinitions0_Export1(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The collection initializer calls Dictionary.Add for each entry, so a repeated key throws
        // ArgumentException when this runs instead of overwriting the earlier value. The capacity
        // of 16 equals the number of entries, so filling the dictionary needs no resize, and an
        // added entry would need the capacity raised to keep that true. The arguments to d
        // alternate a label string and its value: "ContractName" with the contract, "Metadata"
        // with the dictionary, and "Accessors" with 33556004. ExportTypeIdentity repeats the
        // contract string, so changing one means checking the other.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
            CachingStub0.CreateExportDefinition(partDefinition,         StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new System.Collections.Generic.Dictionary<string, object>(16)
            {
                { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}RFAndMicrowaveSwitches" },
                { "ErrorMessage", null },
                { "PaletteIconPath", new string[]
                {
                    null
                } },
                { "Weight", new double[]
                {
                    0E+000
                } },
                { "SmallIconPath", new string[]
                {
                    null
                } },
                { "BackgroundImagePath", new string[]
                {
                    null
                } },
                { "TooltipResourceKey", new string[]
                {
                    null
                } },
                { "ShortNameResourceKey", new string[]
                {
                    null
                } },
                { "SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                    }
                } },
                { "ParentCategory", new System.Type[]
                {
                    null
                } },
                { "ParentCategories", new System.Collections.Generic.IEnumerable<System.Type>[]
                {
                    new System.Type[]
                    {
                    }
                } },
                { "Keys", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                } },
                { "Types", new System.Collections.Generic.IEnumerable<System.Type>[]
                {
                    new System.Type[]
                    {
                        typeof(string),
                        typeof(string),
                        typeof(string[]),
                        typeof(string),
                        typeof(double)
                    }
                } },
                { "SerializedValues", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                        "NationalInstruments.SystemDiagram.Design.PxiRFAndMicrowaveSwitchesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_RF_and_Microwave_Switches",
                        "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RFAndMicrowaveSwitchesPaletteCategory_40x40.xml",
                        "0.863"
                    }
                } },
                { "MetadataErrorMessages", new string[]
                {
                    ""
                } },
                { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
            }, "Accessors", 33556004))
        };
    }
    
    /// <summary>
    /// Returns the export for the RF attenuators category. It matches the first method except for
    /// the item name, the category type in the first serialized slot, the display-name text, the
    /// icon path, the serialized weight 0.864 and the integer 33556005. The weight that varies
    /// between methods is held as text in SerializedValues. The separate Weight entry is a double
    /// array holding 0 in every method, so editing one does not change the other.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinitions0_Export2(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The third key is typed string[] in Types, but its serialized entry is a single string.
        // That string is the same parent value in all five methods, so moving these categories
        // under another parent means editing that string in each method. Leaving one method
        // unchanged would split the categories between parents. ParentCategory and
        // ParentCategories in the dictionary itself stay null and empty here; they are separate
        // from the serialized parent.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
            CachingStub0.CreateExportDefinition(partDefinition,         StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new System.Collections.Generic.Dictionary<string, object>(16)
            {
                { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}RFAttenuators" },
                { "ErrorMessage", null },
                { "PaletteIconPath", new string[]
                {
                    null
                } },
                { "Weight", new double[]
                {
                    0E+000
                } },
                { "SmallIconPath", new string[]
                {
                    null
                } },
                { "BackgroundImagePath", new string[]
                {
                    null
                } },
                { "TooltipResourceKey", new string[]
                {
                    null
                } },
                { "ShortNameResourceKey", new string[]
                {
                    null
                } },
                { "SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                    }
                } },
                { "ParentCategory", new System.Type[]
                {
                    null
                } },
                { "ParentCategories", new System.Collections.Generic.IEnumerable<System.Type>[]
                {
                    new System.Type[]
                    {
                    }
                } },
                { "Keys", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                } },
                { "Types", new System.Collections.Generic.IEnumerable<System.Type>[]
                {
                    new System.Type[]
                    {
                        typeof(string),
                        typeof(string),
                        typeof(string[]),
                        typeof(string),
                        typeof(double)
                    }
                } },
                { "SerializedValues", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                        "NationalInstruments.SystemDiagram.Design.PxiRFAttenuatorsPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_RF_Attenuators",
                        "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RFAttenuatorsPaletteCategory_40x40.xml",
                        "0.864"
                    }
                } },
                { "MetadataErrorMessages", new string[]
                {
                    ""
                } },
                { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
            }, "Accessors", 33556005))
        };
    }
    
    /// <summary>
    /// Returns the export for the RF signal generators category, with serialized weight 0.865 and
    /// integer 33556006. The first serialized value is an assembly-qualified type name made of
    /// type, assembly, culture and public key token. Because Types declares that slot as string,
    /// the identity is kept as text rather than as a Type object. The same assembly part appears in
    /// all five methods, so any change to the assembly identity means editing this string in every
    /// method.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinitions0_Export3(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The array, dictionary and every inner array here are created anew on each call and
        // shared neither between calls nor between methods. A caller that changes the metadata it
        // receives affects only that instance, and the next call builds the literal values again.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
            CachingStub0.CreateExportDefinition(partDefinition,         StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new System.Collections.Generic.Dictionary<string, object>(16)
            {
                { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}RFSignalGenerators" },
                { "ErrorMessage", null },
                { "PaletteIconPath", new string[]
                {
                    null
                } },
                { "Weight", new double[]
                {
                    0E+000
                } },
                { "SmallIconPath", new string[]
                {
                    null
                } },
                { "BackgroundImagePath", new string[]
                {
                    null
                } },
                { "TooltipResourceKey", new string[]
                {
                    null
                } },
                { "ShortNameResourceKey", new string[]
                {
                    null
                } },
                { "SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                    }
                } },
                { "ParentCategory", new System.Type[]
                {
                    null
                } },
                { "ParentCategories", new System.Collections.Generic.IEnumerable<System.Type>[]
                {
                    new System.Type[]
                    {
                    }
                } },
                { "Keys", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                } },
                { "Types", new System.Collections.Generic.IEnumerable<System.Type>[]
                {
                    new System.Type[]
                    {
                        typeof(string),
                        typeof(string),
                        typeof(string[]),
                        typeof(string),
                        typeof(double)
                    }
                } },
                { "SerializedValues", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                        "NationalInstruments.SystemDiagram.Design.PxiRFSignalGeneratorsPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_RF_Signal_Generators",
                        "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RFSignalGeneratorsPaletteCategory_40x40.xml",
                        "0.865"
                    }
                } },
                { "MetadataErrorMessages", new string[]
                {
                    ""
                } },
                { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
            }, "Accessors", 33556006))
        };
    }
    
    /// <summary>
    /// Returns the export for the spectrum and signal analyzers category, with serialized weight
    /// 0.866 and integer 33556007. Across the five methods the serialized weights run 0.863, 0.864,
    /// 0.865, 0.866 and 0.867, each 0.001 above the one before. The integers run 33556004 through
    /// 33556008 in the same order. An added or reordered method has to keep both sequences in step
    /// with these values.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinitions0_Export4(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The category name appears in three places: ExpandedItemName, the type name in the first
        // serialized slot, and the icon file name in the fourth slot, which adds a _40x40 suffix
        // here. Renaming a category means editing all three, while the second slot holds a
        // separate underscore-joined key.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
            CachingStub0.CreateExportDefinition(partDefinition,         StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new System.Collections.Generic.Dictionary<string, object>(16)
            {
                { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}SpectrumAndSignalAnalyzers" },
                { "ErrorMessage", null },
                { "PaletteIconPath", new string[]
                {
                    null
                } },
                { "Weight", new double[]
                {
                    0E+000
                } },
                { "SmallIconPath", new string[]
                {
                    null
                } },
                { "BackgroundImagePath", new string[]
                {
                    null
                } },
                { "TooltipResourceKey", new string[]
                {
                    null
                } },
                { "ShortNameResourceKey", new string[]
                {
                    null
                } },
                { "SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                    }
                } },
                { "ParentCategory", new System.Type[]
                {
                    null
                } },
                { "ParentCategories", new System.Collections.Generic.IEnumerable<System.Type>[]
                {
                    new System.Type[]
                    {
                    }
                } },
                { "Keys", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                } },
                { "Types", new System.Collections.Generic.IEnumerable<System.Type>[]
                {
                    new System.Type[]
                    {
                        typeof(string),
                        typeof(string),
                        typeof(string[]),
                        typeof(string),
                        typeof(double)
                    }
                } },
                { "SerializedValues", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                        "NationalInstruments.SystemDiagram.Design.PxiSpectrumAndSignalAnalyzersPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_Spectrum_and_Signal_Analyzers",
                        "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SpectrumAndSignalAnalyzersPaletteCategory_40x40.xml",
                        "0.866"
                    }
                } },
                { "MetadataErrorMessages", new string[]
                {
                    ""
                } },
                { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
            }, "Accessors", 33556007))
        };
    }
    
    /// <summary>
    /// Returns the export for the software-defined radio category, the last in these sequences,
    /// with serialized weight 0.867 and integer 33556008. The contract name, ExportTypeIdentity,
    /// the five keys, their five types and the parent value are identical to the other four
    /// methods. A change to any of these shared values must therefore be repeated in every method.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ExportsDefinitions0_Export5(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The declared return type is IEnumerable, but the concrete value is an array holding
        // exactly one export. Enumerating it more than once yields the same export instance each
        // time, while a fresh call to this method yields a new instance.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { 
            CachingStub0.CreateExportDefinition(partDefinition,         StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new System.Collections.Generic.Dictionary<string, object>(16)
            {
                { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}SoftwareDefinedRadio" },
                { "ErrorMessage", null },
                { "PaletteIconPath", new string[]
                {
                    null
                } },
                { "Weight", new double[]
                {
                    0E+000
                } },
                { "SmallIconPath", new string[]
                {
                    null
                } },
                { "BackgroundImagePath", new string[]
                {
                    null
                } },
                { "TooltipResourceKey", new string[]
                {
                    null
                } },
                { "ShortNameResourceKey", new string[]
                {
                    null
                } },
                { "SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                    }
                } },
                { "ParentCategory", new System.Type[]
                {
                    null
                } },
                { "ParentCategories", new System.Collections.Generic.IEnumerable<System.Type>[]
                {
                    new System.Type[]
                    {
                    }
                } },
                { "Keys", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                } },
                { "Types", new System.Collections.Generic.IEnumerable<System.Type>[]
                {
                    new System.Type[]
                    {
                        typeof(string),
                        typeof(string),
                        typeof(string[]),
                        typeof(string),
                        typeof(double)
                    }
                } },
                { "SerializedValues", new System.Collections.Generic.IEnumerable<string>[]
                {
                    new string[]
                    {
                        "NationalInstruments.SystemDiagram.Design.PxiSoftwareDefinedRadioPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_Software_Defined_Radio",
                        "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SoftwareDefinedRadioPaletteCategory_40x40.xml",
                        "0.867"
                    }
                } },
                { "MetadataErrorMessages", new string[]
                {
                    ""
                } },
                { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
            }, "Accessors", 33556008))
        };
    }
}
