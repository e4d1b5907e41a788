/*
 * Builds Managed Extensibility Framework export definitions for five palette categories, one
 * static method per category, each taking the owning part definition and returning a one-element
 * sequence. Every method takes the same path: it sets the contract name, fills a sixteen-entry
 * metadata dictionary, passes the contract name, metadata and an integer accessor value as
 * alternating name/value arguments to StandardDictionaryGeneratorStub.d, and hands that result
 * with the part to CachingStub0.CreateExportDefinition. The methods share no state and can be
 * called in any order. Their metadata are linked by value: the item name in ait reappears as the
 * parent category in aiu, and the item name in aiu reappears as the parent in aiv.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable 436
#pragma warning disable 618
#pragma warning disable 1591

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Describes the vector signal transceivers palette category. Its serialized parent category is
    /// a plain string naming another expanded item, not a Type; the ParentCategory and
    /// ParentCategories entries in the dictionary stay empty.
    /// </summary>
    internal static IEnumerable<ExportDefinition> air(ComposablePartDefinition partDefinition)
    {
        // The contract name is the same string in all five methods and equals the
        // ExportTypeIdentity entry at the end of the dictionary, so matching on either one finds
        // the same exports.
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        // The capacity of 16 equals the exact number of entries, so the dictionary never resizes
        // while it is filled. Entries from PaletteIconPath through ParentCategories hold only
        // defaults (null, 0d, empty arrays) in single-element arrays. The display values are
        // instead carried as strings in SerializedValues. Keys, Types and SerializedValues each
        // wrap one inner array and are read by position. At index 4, the Weight key pairs with
        // typeof(double) and the string "0.868", so a reader must parse that text as a double. At
        // index 2, ParentCategories is typed string[] but serialized as a single string.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}VectorSignalTransceivers" },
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
                        "NationalInstruments.SystemDiagram.Design.PxiVectorSignalTransceiversPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_Vector_Signal_Transceivers",
                        "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VectorSignalTransceiversPaletteCategory_40x40.xml",
                        "0.868"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Returns exactly one export. Besides the metadata, the Accessors integer is the only
        // argument that differs between the five methods, so each export is tied to its own
        // accessor value.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", contractName, "Metadata", metadata, "Accessors", 33556009))
        };
    }
    /// <summary>
    /// Has the same shape as air with five parallel keys. Only the expanded item name, the
    /// serialized category type, the display-name resource key, the parent item, the icon path and
    /// the weight differ.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ais(ComposablePartDefinition partDefinition)
    {
        // Same contract as every other method here; changing it in one method alone would move
        // that category to a different contract.
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        // Follows the same layout as in air: sixteen entries, placeholder defaults, and the
        // five-element Keys/Types/SerializedValues triple. Here the weight is the string "0.89",
        // parsed against typeof(double) at index 4.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}RemoteControl" },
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
                        "NationalInstruments.SystemDiagram.Design.PxiRemoteControlPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_Remote_Control",
                        "{http://www.ni.com/SystemDesigner/Pxi}PXIModules",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RemoteControlPaletteCategory_40x40.xml",
                        "0.89"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Uses the same single-export construction as air, differing only by its own Accessors
        // value.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", contractName, "Metadata", metadata, "Accessors", 33556010))
        };
    }
    /// <summary>
    /// Unlike the other four methods, this one leaves ParentCategories out of Keys, so all three
    /// parallel arrays hold four elements instead of five. Its expanded item name is the one that
    /// aiu names as its parent, which makes this the root of the chain ait, aiu, aiv.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ait(ComposablePartDefinition partDefinition)
    {
        // Same shared contract name.
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        // Because ParentCategories is absent, every later position shifts down by one. The icon
        // path moves to index 2 and Weight to index 3, where typeof(double) pairs with "0.5".
        // Adding a key to one of the three arrays without adding it to the other two would
        // misalign every value after it.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}CSeries" },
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
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            { "Types", new IEnumerable<Type>[]
                {
                    new Type[] { typeof(string), typeof(string), typeof(string), typeof(double) }
                }
            },
            { "SerializedValues", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        "NationalInstruments.SystemDiagram.Design.CSeriesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_C_Series",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CSeriesPaletteCategory_40x40.xml",
                        "0.5"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Builds the single export for this category with its own Accessors value.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", contractName, "Metadata", metadata, "Accessors", 33556011))
        };
    }
    /// <summary>
    /// The serialized parent at index 2 is the exact expanded item name from ait. A palette built
    /// from this metadata can therefore nest this category under that one only if the two strings
    /// stay identical. The weight serializes as "0.51".
    /// </summary>
    internal static IEnumerable<ExportDefinition> aiu(ComposablePartDefinition partDefinition)
    {
        // Same shared contract name.
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        // Uses the five-key layout with ParentCategories typed string[] and serialized as one
        // string, here naming the item exported by ait.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}CSeriesChassis" },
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
                        "NationalInstruments.SystemDiagram.Design.CSeriesChassisPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_C_Series_Chassis",
                        "{http://www.ni.com/SystemDesigner/CSeries}CSeries",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CSeriesChassisPaletteCategory_40x40.xml",
                        "0.51"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Builds the single export for this category with its own Accessors value.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", contractName, "Metadata", metadata, "Accessors", 33556012))
        };
    }
    /// <summary>
    /// Its serialized parent is the expanded item name from aiu, which makes it the deepest of the
    /// three linked categories. Along that chain, the weights read "0.5", "0.51" and "0.511" for
    /// ait, aiu and aiv.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aiv(ComposablePartDefinition partDefinition)
    {
        // Same shared contract name.
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        // Uses the same five-key layout as aiu. Index 2 names aiu's expanded item and index 4
        // holds "0.511", which is parsed against typeof(double).
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}CompactDAQChassis" },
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
                        "NationalInstruments.SystemDiagram.Design.CompactDAQChassisPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                        "SDPalette_CompactDaq_Chassis",
                        "{http://www.ni.com/SystemDesigner/CSeries}CSeriesChassis",
                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CompactDAQChassisPaletteCategory_40x40.xml",
                        "0.511"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Builds the last of the five single-element exports; its Accessors value differs from
        // those of the other four methods.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", contractName, "Metadata", metadata, "Accessors", 33556013))
        };
    }
}
