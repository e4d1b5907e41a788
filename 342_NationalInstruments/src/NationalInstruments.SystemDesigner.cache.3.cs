/*
 * Describes seven MEF exports as ExportDefinition objects whose contract names, type identities
 * and metadata are written out as literals. Each method takes the ComposablePartDefinition that
 * owns the export and builds a name/value table holding the contract name, a metadata dictionary
 * and an integer under "Accessors". It passes the part and that table to
 * CachingStub0.CreateExportDefinition and returns the result as a one-element array. The methods
 * share no state and need no call order. The last four describe a chain of palette categories,
 * each naming the previous one as its parent, with weights rising from 0.2 to 0.232.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Builds the single export for the IEnvoyServiceFactory contract. Its metadata carries two
    /// project-item interface names under ProvidedInterface and one model definition type name
    /// under BindsToModelDefinitionType. Each is a string array of type names rather than Type
    /// objects, so this method never touches those interfaces, and renaming one of them means
    /// editing the text here as well.
    /// </summary>
    internal static IEnumerable<ExportDefinition> afd(ComposablePartDefinition definition)
    {
        // The returned array always holds exactly one element. The definition argument goes
        // unchanged into CachingStub0.CreateExportDefinition and is not checked first, so a null
        // part is handed on as is. The contract name and ExportTypeIdentity are the same string
        // here, as in every method below.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] 
            {
                "NationalInstruments.ProjectExplorer.IProjectItemInfo", 
                "NationalInstruments.ProjectExplorer.IProjectItemFileSupport"
            }, "BindsToModelDefinitionType", new string[] 
            {
                "SystemManagementDefinition"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555811))
        };
    }

    /// <summary>
    /// Builds the single export for the IProcessServiceBuilder contract. Unlike the other six
    /// methods, its metadata comes from StandardDictionaryGeneratorStub.e rather than .d, with four
    /// name/value pairs: a one-element AssociatedNamespaces string array,
    /// IsRestrictedToInternalNamespaces set to false, the type identity string, and a
    /// CreationPolicy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> afe(ComposablePartDefinition definition)
    {
        // The CreationPolicy value is stored under the full name of MEF's CreationPolicy type, the
        // metadata key MEF uses for an export's creation policy. Shared asks for one instance per
        // container rather than a new one per import. The four values have different types (string
        // array, bool, string, enum). Anything reading ExportDefinition.Metadata, which MEF types
        // as object values, has to cast each one by its key.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] 
            {
                "http://www.ni.com/SystemDesigner/SystemModel"
            }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555816))
        };
    }

    /// <summary>
    /// Builds the single export for the ITypeServiceProvider contract. It advertises
    /// ITypeAssetProvider under ProvidedInterface and binds through one keyword,
    /// "SystemDiagramCable", under BindsToKeywords. Both are one-element string arrays, so adding
    /// another interface or keyword means adding an element to the matching array, not a new
    /// metadata key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aff(ComposablePartDefinition definition)
    {
        // The keyword and interface name are compared as plain text wherever they are read. A
        // spelling change here has to match the text used by whatever looks the keyword up,
        // because no type checking ties them together.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ITypeServiceProvider", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] 
            {
                "NationalInstruments.SourceModel.ITypeAssetProvider"
            }, "BindsToKeywords", new string[] 
            {
                "SystemDiagramCable"
            }, "ExportTypeIdentity", "NationalInstruments.SourceModel.ITypeServiceProvider"), "Accessors", 33555828))
        };
    }

    /// <summary>
    /// Builds the export for the root of the palette category chain, the item whose name ends in
    /// "}PC". Its display data sits in three parallel arrays matched by index: Keys, Types and
    /// SerializedValues. Here each has four entries. For example, index 3 pairs the Weight key with
    /// typeof(double) and the text "0.2". This is the only one of the four categories without a
    /// ParentCategories key, so it has no parent.
    /// </summary>
    internal static IEnumerable<ExportDefinition> afg(ComposablePartDefinition definition)
    {
        // The capacity of 16 equals the number of entries below, so the dictionary is filled
        // without growing. Adding a key still works but grows the table. Weight, icon paths,
        // resource keys and parent fields here hold null, 0.0 or empty arrays, each wrapped in a
        // one-element array. The populated display values appear only as text in SerializedValues,
        // typed by the Types entry at the same index.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16)
            {
                {
                    "ExpandedItemName",
                    "{http://www.ni.com/SystemDesigner/Desktop}PC"
                },
                {
                    "ErrorMessage",
                    null
                },
                {
                    "PaletteIconPath",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "SmallIconPath",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "BackgroundImagePath",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "Weight",
                    new double[] 
                    {
                        0.0
                    }
                },
                {
                    "TooltipResourceKey",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "ShortNameResourceKey",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "SynonymResourceKeys",
                    new IEnumerable<string>[] 
                    {
                        new string[0]
                    }
                },
                {
                    "ParentCategory",
                    new Type[] 
                    {
                        null
                    }
                },
                {
                    "ParentCategories",
                    new IEnumerable<Type>[] 
                    {
                        new Type[0]
                    }
                },
                {
                    "Keys",
                    new IEnumerable<string>[] 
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
                {
                    "Types",
                    new IEnumerable<Type>[] 
                    {
                        new Type[] 
                        {
                            typeof(string), 
                            typeof(string), 
                            typeof(string), 
                            typeof(double)
                        }
                    }
                },
                {
                    "SerializedValues",
                    new IEnumerable<string>[] 
                    {
                        new string[] 
                        {
                            "NationalInstruments.SystemDiagram.Design.DesktopPCPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", 
                            "SDPalette_PC", 
                            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PCPaletteRootCategory_40x40.xml", 
                            "0.2"
                        }
                    }
                },
                {
                    "MetadataErrorMessages",
                    new string[] 
                    {
                        string.Empty
                    }
                },
                {
                    "ExportTypeIdentity",
                    "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
                }
            }, "Accessors", 33555834))
        };
    }

    /// <summary>
    /// Builds the export for the category whose name ends in "}Devices". It has five parallel
    /// entries because ParentCategories is inserted at index 2, typed string[], between DisplayName
    /// and PaletteIconPath. That shifts PaletteIconPath to index 3 and Weight to index 4. If a key
    /// is added or moved, the matching type and serialized value must be added or moved to the same
    /// index, or every later key will be paired with the wrong text.
    /// </summary>
    internal static IEnumerable<ExportDefinition> afh(ComposablePartDefinition definition)
    {
        // The serialized parent at index 2 repeats the ExpandedItemName that afg gives its
        // category, character for character. That is how this category is placed under the PC
        // root: PC then Devices. If either name is edited alone, the link between them no longer
        // matches. The weight text "0.23" is larger than the root's "0.2", while the
        // dictionary-level Weight entry stays 0.0, as in every category here.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16)
            {
                {
                    "ExpandedItemName",
                    "{http://www.ni.com/SystemDesigner/Desktop}Devices"
                },
                {
                    "ErrorMessage",
                    null
                },
                {
                    "PaletteIconPath",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "SmallIconPath",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "BackgroundImagePath",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "Weight",
                    new double[] 
                    {
                        0.0
                    }
                },
                {
                    "TooltipResourceKey",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "ShortNameResourceKey",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "SynonymResourceKeys",
                    new IEnumerable<string>[] 
                    {
                        new string[0]
                    }
                },
                {
                    "ParentCategory",
                    new Type[] 
                    {
                        null
                    }
                },
                {
                    "ParentCategories",
                    new IEnumerable<Type>[] 
                    {
                        new Type[0]
                    }
                },
                {
                    "Keys",
                    new IEnumerable<string>[] 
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
                {
                    "Types",
                    new IEnumerable<Type>[] 
                    {
                        new Type[] 
                        {
                            typeof(string), 
                            typeof(string), 
                            typeof(string[]), 
                            typeof(string), 
                            typeof(double)
                        }
                    }
                },
                {
                    "SerializedValues",
                    new IEnumerable<string>[] 
                    {
                        new string[] 
                        {
                            "NationalInstruments.SystemDiagram.Design.DesktopDevicesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", 
                            "SDPalette_Devices", 
                            "{http://www.ni.com/SystemDesigner/Desktop}PC", 
                            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DevicesPaletteCategory_40x40.xml", 
                            "0.23"
                        }
                    }
                },
                {
                    "MetadataErrorMessages",
                    new string[] 
                    {
                        string.Empty
                    }
                },
                {
                    "ExportTypeIdentity",
                    "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
                }
            }, "Accessors", 33555835))
        };
    }

    /// <summary>
    /// Builds the export for the category whose name ends in "}DataAcquisitionAndControl". It uses
    /// the same five-key layout as afh: AssemblyType, DisplayName, ParentCategories,
    /// PaletteIconPath and Weight, typed string, string, string[], string and double. The
    /// assembly-qualified type name in the first slot identifies the category class by name, so
    /// that class can be renamed or moved only if this string changes with it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> afi(ComposablePartDefinition definition)
    {
        // Index 2 repeats afh's ExpandedItemName, so this category's parent is Devices, giving the
        // chain PC, then Devices, then DataAcquisitionAndControl. Its weight text "0.231" adds a
        // third decimal digit to the parent's "0.23". The DisplayName slot holds
        // "SDPalette_Data_Acquisition_and_Control", and the icon slot holds a pack URI to a 40x40
        // resource in the same assembly.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16)
            {
                {
                    "ExpandedItemName",
                    "{http://www.ni.com/SystemDesigner/Desktop}DataAcquisitionAndControl"
                },
                {
                    "ErrorMessage",
                    null
                },
                {
                    "PaletteIconPath",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "SmallIconPath",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "BackgroundImagePath",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "Weight",
                    new double[] 
                    {
                        0.0
                    }
                },
                {
                    "TooltipResourceKey",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "ShortNameResourceKey",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "SynonymResourceKeys",
                    new IEnumerable<string>[] 
                    {
                        new string[0]
                    }
                },
                {
                    "ParentCategory",
                    new Type[] 
                    {
                        null
                    }
                },
                {
                    "ParentCategories",
                    new IEnumerable<Type>[] 
                    {
                        new Type[0]
                    }
                },
                {
                    "Keys",
                    new IEnumerable<string>[] 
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
                {
                    "Types",
                    new IEnumerable<Type>[] 
                    {
                        new Type[] 
                        {
                            typeof(string), 
                            typeof(string), 
                            typeof(string[]), 
                            typeof(string), 
                            typeof(double)
                        }
                    }
                },
                {
                    "SerializedValues",
                    new IEnumerable<string>[] 
                    {
                        new string[] 
                        {
                            "NationalInstruments.SystemDiagram.Design.DesktopDataAcquisitionAndControlPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", 
                            "SDPalette_Data_Acquisition_and_Control", 
                            "{http://www.ni.com/SystemDesigner/Desktop}Devices", 
                            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DataAcquisitionAndControlPaletteCategory_40x40.xml", 
                            "0.231"
                        }
                    }
                },
                {
                    "MetadataErrorMessages",
                    new string[] 
                    {
                        string.Empty
                    }
                },
                {
                    "ExportTypeIdentity",
                    "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
                }
            }, "Accessors", 33555836))
        };
    }

    /// <summary>
    /// Builds the export for the category whose name ends in "}MultifunctionIO", the deepest of the
    /// four. Index 2 of its serialized values repeats afi's ExpandedItemName, which completes the
    /// chain: PC, then Devices, then DataAcquisitionAndControl, then MultifunctionIO. The weights
    /// along that path read "0.2", "0.23", "0.231" and this category's "0.232". Each is parsed by
    /// whatever reads the slot that Types marks as double.
    /// </summary>
    internal static IEnumerable<ExportDefinition> afj(ComposablePartDefinition definition)
    {
        // As in the other six methods, the table ends with an "Accessors" integer that differs
        // from method to method; it is passed through and not used here. The sixteen dictionary
        // entries match afi's apart from ExpandedItemName and the four SerializedValues that name
        // this category: its type, display key, parent name and icon path. The weight text differs
        // as well.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16)
            {
                {
                    "ExpandedItemName",
                    "{http://www.ni.com/SystemDesigner/Desktop}MultifunctionIO"
                },
                {
                    "ErrorMessage",
                    null
                },
                {
                    "PaletteIconPath",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "SmallIconPath",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "BackgroundImagePath",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "Weight",
                    new double[] 
                    {
                        0.0
                    }
                },
                {
                    "TooltipResourceKey",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "ShortNameResourceKey",
                    new string[] 
                    {
                        null
                    }
                },
                {
                    "SynonymResourceKeys",
                    new IEnumerable<string>[] 
                    {
                        new string[0]
                    }
                },
                {
                    "ParentCategory",
                    new Type[] 
                    {
                        null
                    }
                },
                {
                    "ParentCategories",
                    new IEnumerable<Type>[] 
                    {
                        new Type[0]
                    }
                },
                {
                    "Keys",
                    new IEnumerable<string>[] 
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
                {
                    "Types",
                    new IEnumerable<Type>[] 
                    {
                        new Type[] 
                        {
                            typeof(string), 
                            typeof(string), 
                            typeof(string[]), 
                            typeof(string), 
                            typeof(double)
                        }
                    }
                },
                {
                    "SerializedValues",
                    new IEnumerable<string>[] 
                    {
                        new string[] 
                        {
                            "NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", 
                            "SDPalette_Multifunction_I_O", 
                            "{http://www.ni.com/SystemDesigner/Desktop}DataAcquisitionAndControl", 
                            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MultifunctionIOPaletteCategory_40x40.xml", 
                            "0.232"
                        }
                    }
                },
                {
                    "MetadataErrorMessages",
                    new string[] 
                    {
                        string.Empty
                    }
                },
                {
                    "ExportTypeIdentity",
                    "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
                }
            }, "Accessors", 33555837))
        };
    }
}
