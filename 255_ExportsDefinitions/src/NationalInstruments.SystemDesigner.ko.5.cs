/*
 * Builds MEF export definitions for five palette categories, with one static method per category.
 * Each method takes the ComposablePartDefinition that owns the export and returns a one-element
 * array. Every method fills the same sixteen-entry metadata dictionary, changing only the item
 * name, the serialized display values and an Accessors integer. It passes that dictionary and the
 * contract name to StandardDictionaryGeneratorStub.d and hands the result, with the part, to
 * CachingStub0.CreateExportDefinition. The methods share no state and can be called in any order.
 * Three of the categories name the second one in their serialized ParentCategories value.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns the single export for the FlexRIO custom instruments and processing category.
    /// partDefinition is forwarded as received, and this method does not inspect it. Each call
    /// allocates a new dictionary and new arrays, so two calls never hand back the same metadata
    /// objects. Its serialized ParentCategories value names the ElectronicTestAndInstrumentation
    /// item rather than any category built here. Its weight text is 0.84, and the GPIB, serial and
    /// Ethernet group in the next method extends it to 0.841.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetFlexRioCustomInstrumentsAndProcessingExports
    (
        ComposablePartDefinition partDefinition
    )
    {
        // The arguments to d alternate a name and a value: ContractName with the interface name,
        // Metadata with the dictionary, then Accessors with an integer. The dictionary gets
        // exactly sixteen entries, which matches the capacity passed to its constructor, so a
        // seventeenth entry would make it grow past that size. The typed entries such as
        // PaletteIconPath, Weight and ParentCategory hold only one-element arrays of null, 0 or an
        // empty sequence. The display values sit in Keys, Types and SerializedValues, which line
        // up by position: the fifth key, Weight, is typed double and carries the text 0.84.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition
            (
                partDefinition, StandardDictionaryGeneratorStub.d
                (
                    "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata",
                    new Dictionary<string, object>(16)
                    {
                        { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}FlexRIOCustomInstrumentsAndProcessing" },
                        { "ErrorMessage", null },
                        { "PaletteIconPath", new string[] { null } },
                        { "Weight", new double[] { 0 } },
                        { "SmallIconPath", new string[] { null } },
                        { "BackgroundImagePath", new string[] { null } },
                        { "TooltipResourceKey", new string[] { null } },
                        { "ShortNameResourceKey", new string[] { null } },
                        { "SynonymResourceKeys", new IEnumerable<string>[] { new string[]
                        {
                        } } },
                        { "ParentCategory", new Type[] { null } },
                        { "ParentCategories", new IEnumerable<Type>[] { new Type[]
                        {
                        } } },
                        { "Keys", new IEnumerable<string>[] { new[]
                        {
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                        } } },
                        { "Types", new IEnumerable<Type>[] { new[]
                        {
                            typeof(string),
                            typeof(string),
                            typeof(string[]),
                            typeof(string),
                            typeof(double)
                        } } },
                        { "SerializedValues", new IEnumerable<string>[] { new[]
                        {
                            "NationalInstruments.SystemDiagram.Design.PxiFlexRIOCustomInstrumentsAndProcessingPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                            "SDPalette_FlexRio_Custom_Instruments_and_Processing",
                            "{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
                            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/FlexRIOCustomInstrumentsAndProcessingPaletteCategory_40x40.xml",
                            "0.84"
                        } } },
                        { "MetadataErrorMessages", new[]
                        {
                            ""
                        } },
                        { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
                    },

                    "Accessors", 33555994
                )
            )
        };
    }

    /// <summary>
    /// Returns the single export for the GPIB, serial and Ethernet group. Its ExpandedItemName is
    /// the exact string that GetGpibExports, GetSerialExports and GetEthernetExports put in their
    /// serialized ParentCategories value. Renaming this item therefore means editing those three
    /// methods as well. Its own ParentCategories value names the same
    /// ElectronicTestAndInstrumentation item as the FlexRIO category. Its weight text, 0.841, comes
    /// right after that category's 0.84.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetGpibSerialAndEthernetExports
    (
        ComposablePartDefinition partDefinition
    )
    {
        // Compared with the FlexRIO method, only five things change here: the item name, the
        // assembly-qualified category type, the display-name resource key, the icon resource path
        // and the weight text. The Accessors integer also changes and is one greater than in the
        // method above. ContractName and ExportTypeIdentity still carry the same interface name,
        // as they do in every method of this class.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition
            (
                partDefinition, StandardDictionaryGeneratorStub.d
                (
                    "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata",
                    new Dictionary<string, object>(16)
                    {
                        { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}GPIBSerialAndEthernet" },
                        { "ErrorMessage", null },
                        { "PaletteIconPath", new string[] { null } },
                        { "Weight", new double[] { 0 } },
                        { "SmallIconPath", new string[] { null } },
                        { "BackgroundImagePath", new string[] { null } },
                        { "TooltipResourceKey", new string[] { null } },
                        { "ShortNameResourceKey", new string[] { null } },
                        { "SynonymResourceKeys", new IEnumerable<string>[] { new string[]
                        {
                        } } },
                        { "ParentCategory", new Type[] { null } },
                        { "ParentCategories", new IEnumerable<Type>[] { new Type[]
                        {
                        } } },
                        { "Keys", new IEnumerable<string>[] { new[]
                        {
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                        } } },
                        { "Types", new IEnumerable<Type>[] { new[]
                        {
                            typeof(string),
                            typeof(string),
                            typeof(string[]),
                            typeof(string),
                            typeof(double)
                        } } },
                        { "SerializedValues", new IEnumerable<string>[] { new[]
                        {
                            "NationalInstruments.SystemDiagram.Design.PxiGPIBSerialAndEthernetPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                            "SDPalette_Gpib__Serial__and_Ethernet",
                            "{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation",
                            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GPIBSerialAndEthernetPaletteCategory_40x40.xml",
                            "0.841"
                        } } },
                        { "MetadataErrorMessages", new[]
                        {
                            ""
                        } },
                        { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
                    },

                    "Accessors", 33555995
                )
            )
        };
    }

    /// <summary>
    /// Returns the single export for the GPIB category. Its ParentCategories text is the group item
    /// built by GetGpibSerialAndEthernetExports, not a Type. The typed ParentCategories entry is
    /// only an empty Type sequence. Its weight text, 0.8411, adds one digit to the group's 0.841.
    /// Serial and Ethernet continue the same pattern with 0.8412 and 0.8413.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetGpibExports
    (
        ComposablePartDefinition partDefinition
    )
    {
        // Keys, Types and SerializedValues are matched by index, so a change to one of them needs
        // the matching change at the same index in the other two. For example, inserting a key at
        // index two without a type and a value would leave the double type and the weight text
        // lined up against different keys. This dictionary keeps the same five keys in the same
        // order as every other method.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition
            (
                partDefinition, StandardDictionaryGeneratorStub.d
                (
                    "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata",
                    new Dictionary<string, object>(16)
                    {
                        { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}GPIB" },
                        { "ErrorMessage", null },
                        { "PaletteIconPath", new string[] { null } },
                        { "Weight", new double[] { 0 } },
                        { "SmallIconPath", new string[] { null } },
                        { "BackgroundImagePath", new string[] { null } },
                        { "TooltipResourceKey", new string[] { null } },
                        { "ShortNameResourceKey", new string[] { null } },
                        { "SynonymResourceKeys", new IEnumerable<string>[] { new string[]
                        {
                        } } },
                        { "ParentCategory", new Type[] { null } },
                        { "ParentCategories", new IEnumerable<Type>[] { new Type[]
                        {
                        } } },
                        { "Keys", new IEnumerable<string>[] { new[]
                        {
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                        } } },
                        { "Types", new IEnumerable<Type>[] { new[]
                        {
                            typeof(string),
                            typeof(string),
                            typeof(string[]),
                            typeof(string),
                            typeof(double)
                        } } },
                        { "SerializedValues", new IEnumerable<string>[] { new[]
                        {
                            "NationalInstruments.SystemDiagram.Design.PxiGPIBPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                            "SDPalette_Gpib",
                            "{http://www.ni.com/SystemDesigner/Pxi}GPIBSerialAndEthernet",
                            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GPIBPaletteCategory_40x40.xml",
                            "0.8411"
                        } } },
                        { "MetadataErrorMessages", new[]
                        {
                            ""
                        } },
                        { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
                    },

                    "Accessors", 33555996
                )
            )
        };
    }

    /// <summary>
    /// Returns the single export for the serial category, the second child of the GPIB, serial and
    /// Ethernet group. Its parent text is the same string as the GPIB method's. Its weight text is
    /// 0.8412.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetSerialExports
    (
        ComposablePartDefinition partDefinition
    )
    {
        // This method differs from GetGpibExports only in four places: the item name, the category
        // type, the SDPalette_Serial resource key and the icon path. The Accessors integer also
        // differs and is again one greater than in the previous method. The remaining entries are
        // the same null, zero and empty-sequence placeholders.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition
            (
                partDefinition, StandardDictionaryGeneratorStub.d
                (
                    "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata",
                    new Dictionary<string, object>(16)
                    {
                        { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}Serial" },
                        { "ErrorMessage", null },
                        { "PaletteIconPath", new string[] { null } },
                        { "Weight", new double[] { 0 } },
                        { "SmallIconPath", new string[] { null } },
                        { "BackgroundImagePath", new string[] { null } },
                        { "TooltipResourceKey", new string[] { null } },
                        { "ShortNameResourceKey", new string[] { null } },
                        { "SynonymResourceKeys", new IEnumerable<string>[] { new string[]
                        {
                        } } },
                        { "ParentCategory", new Type[] { null } },
                        { "ParentCategories", new IEnumerable<Type>[] { new Type[]
                        {
                        } } },
                        { "Keys", new IEnumerable<string>[] { new[]
                        {
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                        } } },
                        { "Types", new IEnumerable<Type>[] { new[]
                        {
                            typeof(string),
                            typeof(string),
                            typeof(string[]),
                            typeof(string),
                            typeof(double)
                        } } },
                        { "SerializedValues", new IEnumerable<string>[] { new[]
                        {
                            "NationalInstruments.SystemDiagram.Design.PxiSerialPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                            "SDPalette_Serial",
                            "{http://www.ni.com/SystemDesigner/Pxi}GPIBSerialAndEthernet",
                            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SerialPaletteCategory_40x40.xml",
                            "0.8412"
                        } } },
                        { "MetadataErrorMessages", new[]
                        {
                            ""
                        } },
                        { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
                    },

                    "Accessors", 33555997
                )
            )
        };
    }

    /// <summary>
    /// Returns the single export for the Ethernet category, the third child of the GPIB, serial and
    /// Ethernet group. Its weight text is 0.8413. Like its siblings, it names its parent only
    /// through the serialized ParentCategories string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetEthernetExports
    (
        ComposablePartDefinition partDefinition
    )
    {
        // As in the two sibling methods, the item name, category type, resource key, icon path,
        // weight text and Accessors integer are the only values that change. The Accessors integer
        // is one greater than in GetSerialExports. A new child of the same group would copy this
        // dictionary and change those same six values.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition
            (
                partDefinition, StandardDictionaryGeneratorStub.d
                (
                    "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata",
                    new Dictionary<string, object>(16)
                    {
                        { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}Ethernet" },
                        { "ErrorMessage", null },
                        { "PaletteIconPath", new string[] { null } },
                        { "Weight", new double[] { 0 } },
                        { "SmallIconPath", new string[] { null } },
                        { "BackgroundImagePath", new string[] { null } },
                        { "TooltipResourceKey", new string[] { null } },
                        { "ShortNameResourceKey", new string[] { null } },
                        { "SynonymResourceKeys", new IEnumerable<string>[] { new string[]
                        {
                        } } },
                        { "ParentCategory", new Type[] { null } },
                        { "ParentCategories", new IEnumerable<Type>[] { new Type[]
                        {
                        } } },
                        { "Keys", new IEnumerable<string>[] { new[]
                        {
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                        } } },
                        { "Types", new IEnumerable<Type>[] { new[]
                        {
                            typeof(string),
                            typeof(string),
                            typeof(string[]),
                            typeof(string),
                            typeof(double)
                        } } },
                        { "SerializedValues", new IEnumerable<string>[] { new[]
                        {
                            "NationalInstruments.SystemDiagram.Design.PxiEthernetPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                            "SDPalette_Ethernet",
                            "{http://www.ni.com/SystemDesigner/Pxi}GPIBSerialAndEthernet",
                            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/EthernetPaletteCategory_40x40.xml",
                            "0.8413"
                        } } },
                        { "MetadataErrorMessages", new[]
                        {
                            ""
                        } },
                        { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
                    },

                    "Accessors", 33555998
                )
            )
        };
    }
}
