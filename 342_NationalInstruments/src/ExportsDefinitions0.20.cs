/*
 * Builds MEF export definitions for five palette categories, one method per category, and each
 * method returns a single ExportDefinition under the IPaletteCategoryExport contract. Every method
 * fills a new sixteen-entry metadata dictionary. It then passes the part definition, the contract
 * name, that metadata and an accessor number to CachingStub0.CreateExportDefinition. Categories
 * refer to each other only through strings: the third SerializedValues string of each entry names
 * a parent by its ExpandedItemName. CompactDAQController sits under CSeriesControllers, DigitalIO
 * and CounterIO sit under CSeriesModules, and those two sit under CSeries, which is not declared
 * in this file. No method reads state that another writes, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Describes the CSeriesControllers category. partDefinition goes unchanged to CachingStub0.
    /// This entry's ExpandedItemName is the parent string that aja names, so renaming it here
    /// without changing aja breaks that link.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aiz (ComposablePartDefinition partDefinition)
    {
        // The capacity of 16 equals the number of entries, so filling the dictionary never grows
        // it. A collection initializer calls Add, so a repeated key throws ArgumentException when
        // the method runs and does not overwrite the earlier value. The single-element arrays from
        // ParentCategory through ParentCategories hold only defaults (null, 0d and empty
        // sequences). The per-category values are in ExpandedItemName and SerializedValues.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", @"{http://www.ni.com/SystemDesigner/CSeries}CSeriesControllers" },
            { "ErrorMessage", null },
            { "ParentCategory", new Type[] { null } },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0d } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            { "Keys", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            { "Types", new IEnumerable<Type>[]
                {
                    new Type[] { typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double) }
                }
            },
            { "SerializedValues", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        @"NationalInstruments.SystemDiagram.Design.CSeriesControllersPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                        "SDPalette_C_Series_Controllers",
                        @"{http://www.ni.com/SystemDesigner/CSeries}CSeries",
                        @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CSeriesControllersPaletteCategory_40x40.xml",
                        "0.53"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // The returned array holds exactly one definition. ExportTypeIdentity in the metadata
        // repeats the ContractName string passed here, so change both together. The accessor
        // number is one of five consecutive values used in this file, one per method.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition (partDefinition, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555931))
        };
    }

    /// <summary>
    /// Describes the CompactDAQController category, whose parent is CSeriesControllers from aiz.
    /// Its weight string 0.531 adds one digit to the parent's 0.53, and the CSeriesModules branch
    /// follows the same pattern (0.55, then 0.551 and 0.552).
    /// </summary>
    internal static IEnumerable<ExportDefinition> aja (ComposablePartDefinition partDefinition)
    {
        // Keys, Types and SerializedValues are matched by position: the i-th key belongs with the
        // i-th type and the i-th string. For index 4, the key is
        // PaletteDisplayInfoMetadata.Weight, the type is double and the value is the text "0.531".
        // For index 2, ParentCategories is typed string[] but is given one parent name as a plain
        // string. Adding or removing a key needs the same change at the same position in both
        // other lists, or every later pairing shifts.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", @"{http://www.ni.com/SystemDesigner/CSeries}CompactDAQController" },
            { "ErrorMessage", null },
            { "ParentCategory", new Type[] { null } },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0d } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            { "Keys", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            { "Types", new IEnumerable<Type>[]
                {
                    new Type[] { typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double) }
                }
            },
            { "SerializedValues", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        @"NationalInstruments.SystemDiagram.Design.CompactDAQControllerPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                        "SDPalette_CompactDaq_Controller",
                        @"{http://www.ni.com/SystemDesigner/CSeries}CSeriesControllers",
                        @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CompactDAQControllerPaletteCategory_40x40.xml",
                        "0.531"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Returns one definition for CompactDAQController under the same contract as the other
        // four methods. Its accessor number is one higher than the one in aiz.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition (partDefinition, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555932))
        };
    }

    /// <summary>
    /// Describes the CSeriesModules category, which shares the parent CSeries with
    /// CSeriesControllers. It is the parent that ajc and ajd name, and its weight 0.55 is the base
    /// that their weights extend.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ajb (ComposablePartDefinition partDefinition)
    {
        // Only ExpandedItemName and the five SerializedValues strings differ from aiz. The other
        // fourteen entries are identical in all five methods, so a change to a shared key, type or
        // default has to be copied into each method.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", @"{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules" },
            { "ErrorMessage", null },
            { "ParentCategory", new Type[] { null } },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0d } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            { "Keys", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            { "Types", new IEnumerable<Type>[]
                {
                    new Type[] { typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double) }
                }
            },
            { "SerializedValues", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        @"NationalInstruments.SystemDiagram.Design.CSeriesModulesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                        "SDPalette_C_Series_Modules",
                        @"{http://www.ni.com/SystemDesigner/CSeries}CSeries",
                        @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CSeriesModulesPaletteCategory_40x40.xml",
                        "0.55"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Returns one definition for CSeriesModules. The metadata dictionary is built anew on
        // every call, so changes a caller makes to one returned definition's dictionary don't
        // reach later calls.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition (partDefinition, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555933))
        };
    }

    /// <summary>
    /// Describes the DigitalIO category under CSeriesModules. Its type name uses
    /// CSeriesDigitalIOPaletteCategory, but its icon file is DigitalIOPaletteCategory_40x40.xml.
    /// Neither string is derived from the other, so each has to be edited on its own.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ajc (ComposablePartDefinition partDefinition)
    {
        // The first serialized value is an assembly-qualified type name, including assembly name,
        // culture and public key token. Because it is only a string, moving or renaming that class
        // produces no compile error here, so the string must be updated by hand. The fourth value
        // is a WPF pack URI that names an XML resource inside the SystemDesigner assembly.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", @"{http://www.ni.com/SystemDesigner/CSeries}DigitalIO" },
            { "ErrorMessage", null },
            { "ParentCategory", new Type[] { null } },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0d } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            { "Keys", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            { "Types", new IEnumerable<Type>[]
                {
                    new Type[] { typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double) }
                }
            },
            { "SerializedValues", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        @"NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                        "SDPalette_Digital_I_O",
                        @"{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules",
                        @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalIOPaletteCategory_40x40.xml",
                        "0.551"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Returns one definition for DigitalIO, and its accessor number follows the one used by
        // ajb.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition (partDefinition, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555934))
        };
    }

    /// <summary>
    /// Describes the CounterIO category, a sibling of DigitalIO under CSeriesModules. Its weight
    /// 0.552 is next after DigitalIO's 0.551 under the same parent.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ajd (ComposablePartDefinition partDefinition)
    {
        // Compared with ajc, only ExpandedItemName, the type name, the display string, the icon
        // path and the weight change. The parent string CSeriesModules stays the same, which keeps
        // the two categories under one parent.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16)
        {
            { "ExpandedItemName", @"{http://www.ni.com/SystemDesigner/CSeries}CounterIO" },
            { "ErrorMessage", null },
            { "ParentCategory", new Type[] { null } },
            { "PaletteIconPath", new string[] { null } },
            { "Weight", new double[] { 0d } },
            { "SmallIconPath", new string[] { null } },
            { "BackgroundImagePath", new string[] { null } },
            { "TooltipResourceKey", new string[] { null } },
            { "ShortNameResourceKey", new string[] { null } },
            { "SynonymResourceKeys", new IEnumerable<string>[] { new string[0] } },
            { "ParentCategories", new IEnumerable<Type>[] { new Type[0] } },
            { "Keys", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                        @"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                    }
                }
            },
            { "Types", new IEnumerable<Type>[]
                {
                    new Type[] { typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double) }
                }
            },
            { "SerializedValues", new IEnumerable<string>[]
                {
                    new string[]
                    {
                        @"NationalInstruments.SystemDiagram.Design.CSeriesCounterIOPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                        "SDPalette_Counter_I_O",
                        @"{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules",
                        @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CounterIOPaletteCategory_40x40.xml",
                        "0.552"
                    }
                }
            },
            { "MetadataErrorMessages", new string[] { "" } },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
        };
        // Returns one definition for CounterIO. Across the five methods the accessor numbers run
        // from 33555931 to 33555935 in declaration order, one per category, so a copied method
        // needs its own number.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition (partDefinition, StandardDictionaryGeneratorStub.d ("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", 33555935))
        };
    }
}
