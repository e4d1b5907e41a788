/*
 * Builds the composition library's export definitions for five palette categories. Each method
 * fills a sixteen-entry metadata dictionary, then passes it with a contract name and an integer
 * under "Accessors" to StandardDictionaryGeneratorStub.d, and gives the result, along with the
 * part definition, to CachingStub0.CreateExportDefinition. The methods share no state and need no
 * call order, since every call allocates a fresh array and dictionary. The five bodies differ only
 * in the item name, the serialized values and the Accessors integer, which runs from 33555954 to
 * 33555958 in steps of one. Four categories list the same parent among their serialized values,
 * while the category built by ags lists the item that agr exports as its parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns a sequence holding one export for the RF and microwave switches category. The
    /// partDefinition argument is never inspected here and is only handed on to
    /// CachingStub0.CreateExportDefinition, so how a null argument behaves depends on that method.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ago(ComposablePartDefinition partDefinition)
    {
        // Exactly one slot, filled further down, so callers always enumerate a single export from
        // this method.
        ExportDefinition[] exports = new ExportDefinition[1];
        // The capacity of 16 equals the number of initializer entries, so the dictionary never
        // grows while it is filled. Because collection initializers call Add, a repeated key would
        // throw ArgumentException at run time. Keys, Types and SerializedValues are laid out in
        // parallel, so index 4 pairs the Weight key with typeof(double) and the text "0.283". The
        // typed slots such as PaletteIconPath and Weight each hold a one-element array containing
        // null or 0, while the display name, parent, icon path and weight appear only as text in
        // SerializedValues.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}RFAndMicrowaveSwitches" },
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
            { "Keys", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            { "Types", new IEnumerable<Type>[]
                {
                    new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
                }
            },
            { "SerializedValues", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        "NationalInstruments.SystemDiagram.Design.DesktopRFAndMicrowaveSwitchesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_RF_and_Microwave_Switches",
                        "{http://www.ni.com/SystemDesigner/Desktop}WirelessDesignAndTest",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RFAndMicrowaveSwitchesPaletteCategory_40x40.xml",
                        "0.283"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // The six arguments to d are three pairs, each a string followed by a value: ContractName
        // with the contract string, Metadata with the dictionary above, and Accessors with
        // 33555954. The contract string is the same text as the ExportTypeIdentity entry, and the
        // two must be kept equal if either one changes.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555954));
        // Nothing is cached in this class, so a second call builds another definition around a new
        // metadata dictionary.
        return exports;
    }

    /// <summary>
    /// Same layout as ago, for the signal generators category. Only the item name, the serialized
    /// assembly type, the display name key, the icon path, the weight text "0.284" and the
    /// Accessors value 33555955 differ.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agp(ComposablePartDefinition partDefinition)
    {
        // One slot again, which callers see as a sequence of length one.
        ExportDefinition[] exports = new ExportDefinition[1];
        // Same keys and the same null, zero and empty defaults as in ago. If a key is added here
        // and not in the other four methods, the dictionaries stop sharing one shape, and the
        // capacity of 16 no longer matches the entry count.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}SignalGenerators" },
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
            { "Keys", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            { "Types", new IEnumerable<Type>[]
                {
                    new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
                }
            },
            { "SerializedValues", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        "NationalInstruments.SystemDiagram.Design.DesktopSignalGeneratorsPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_Signal_Generators",
                        "{http://www.ni.com/SystemDesigner/Desktop}WirelessDesignAndTest",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SignalGeneratorsPaletteCategory_40x40.xml",
                        "0.284"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // The Accessors value is one above the value ago passes. All five methods use the same
        // contract string, so their exports differ only in metadata and in this integer.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555955));
        // Returns the freshly built array, and no reference to it is kept.
        return exports;
    }

    /// <summary>
    /// Builds the export for the spectrum and signal analyzers category, with the weight text
    /// "0.285" and the same parent as ago and agp.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agq(ComposablePartDefinition partDefinition)
    {
        // Holds the single export produced below.
        ExportDefinition[] exports = new ExportDefinition[1];
        // Only ExpandedItemName and the first, second, fourth and fifth serialized values differ
        // from agp. The third value, the parent, is the same string used by ago and agp.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}SpectrumAndSignalAnalyzers" },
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
            { "Keys", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            { "Types", new IEnumerable<Type>[]
                {
                    new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
                }
            },
            { "SerializedValues", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        "NationalInstruments.SystemDiagram.Design.DesktopSpectrumAndSignalAnalyzersPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_Spectrum_and_Signal_Analyzers",
                        "{http://www.ni.com/SystemDesigner/Desktop}WirelessDesignAndTest",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SpectrumAndSignalAnalyzersPaletteCategory_40x40.xml",
                        "0.285"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Passes 33555956 under Accessors and the same contract name as the other methods.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555956));
        // Each call returns a new array, so changes a caller makes to one result do not affect
        // later calls.
        return exports;
    }

    /// <summary>
    /// Builds the export for the software defined radio category. Its ExpandedItemName is the exact
    /// string that ags lists as its parent, so renaming it here also means changing the third
    /// serialized value in ags.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agr(ComposablePartDefinition partDefinition)
    {
        // One slot for the single export.
        ExportDefinition[] exports = new ExportDefinition[1];
        // Follows the same pattern as the earlier methods. The weight text "0.286" matches
        // typeof(double) at index 4 of Types, and the parent text matches typeof(string[]) at
        // index 2.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}SoftwareDefinedRadio" },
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
            { "Keys", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            { "Types", new IEnumerable<Type>[]
                {
                    new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
                }
            },
            { "SerializedValues", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        "NationalInstruments.SystemDiagram.Design.DesktopSoftwareDefinedRadioPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_Software_Defined_Radio",
                        "{http://www.ni.com/SystemDesigner/Desktop}WirelessDesignAndTest",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SoftwareDefinedRadioPaletteCategory_40x40.xml",
                        "0.286"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Passes 33555957 under Accessors, which is one below the value ags passes.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555957));
        // Returns the one-element array without keeping any state.
        return exports;
    }

    /// <summary>
    /// Builds the export for the USRP category. Its weight text is "0.2861", with four decimals
    /// where the other methods use three.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ags(ComposablePartDefinition partDefinition)
    {
        // A single slot, filled from CachingStub0.CreateExportDefinition below.
        ExportDefinition[] exports = new ExportDefinition[1];
        // Unlike the other four dictionaries, the third serialized value points to the software
        // defined radio item exported by agr instead of the wireless design and test item. The
        // icon path text also uses an upper-case file name prefix, while the assembly type and
        // display name key use mixed case.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}USRP" },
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
            { "Keys", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            { "Types", new IEnumerable<Type>[]
                {
                    new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
                }
            },
            { "SerializedValues", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        "NationalInstruments.SystemDiagram.Design.DesktopUsrpPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_Usrp",
                        "{http://www.ni.com/SystemDesigner/Desktop}SoftwareDefinedRadio",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/USRPPaletteCategory_40x40.xml",
                        "0.2861"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Passes 33555958, the highest Accessors value in this class, with the shared contract
        // name and this method's own metadata dictionary.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555958));
        // Returns the array holding the USRP export.
        return exports;
    }
}
