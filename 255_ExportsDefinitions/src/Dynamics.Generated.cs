/*
 * Describes five palette categories as composition exports. Each method builds one metadata
 * dictionary, passes it with a contract name and an integer to CachingStub0.CreateExportDefinition
 * together with the caller's part definition, and returns the result as the only element of a new
 * array. All five methods use the same contract string and the same sixteen metadata keys. They
 * differ only in the item name, the five serialized display values and the trailing integer. A
 * category names its parent by expanded item name, so one method's serialized parent can equal
 * another method's ExpandedItemName. The methods share no state and can be called in any order,
 * and every call allocates fresh arrays and a fresh dictionary.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns the chassis category export. partDefinition is handed on unchanged and is not
    /// checked for null in this method. The serialized parent of this category, with local name
    /// CSeriesChassis, is not the ExpandedItemName of any method in this class.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> CompactRioChassisCategoryExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The call's arguments alternate a key string and its value: ContractName, then Metadata,
        // then Accessors. The dictionary is created with capacity 16, which equals its sixteen
        // entries, so filling it never resizes it. Keys, Types and SerializedValues are parallel
        // five-element arrays. For example, index 4 pairs the Weight key with typeof(double) and
        // the text 0.513. Index 2 pairs ParentCategories with typeof(string[]) although its text
        // is a single expanded name. The direct Weight entry is a zero-filled double[1], and the
        // other one-element entries hold null, so the real display values appear only in
        // SerializedValues.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new global::System.Collections.Generic.Dictionary<string, object>(16) {
        {
          "ExpandedItemName",
          "{http://www.ni.com/SystemDesigner/CSeries}CompactRIOChassis"
        },
        {
          "ErrorMessage",
          null
        },
        {
          "PaletteIconPath",
          new string[1] { null }
        },
        {
          "Weight",
          new double[1]
        },
        {
          "SmallIconPath",
          new string[1] { null }
        },
        {
          "BackgroundImagePath",
          new string[1] { null }
        },
        {
          "TooltipResourceKey",
          new string[1] { null }
        },
        {
          "ShortNameResourceKey",
          new string[1] { null }
        },
        {
          "SynonymResourceKeys",
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[0]
          }
        },
        {
          "ParentCategory",
          new global::System.Type[1] { null }
        },
        {
          "ParentCategories",
          new global::System.Collections.Generic.IEnumerable<global::System.Type>[1]
          {
            new global::System.Type[0]
          }
        },
        {
          "Keys",
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[5]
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
          new global::System.Collections.Generic.IEnumerable<global::System.Type>[1]
          {
            new global::System.Type[5]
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
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[5]
            {
              "NationalInstruments.SystemDiagram.Design.CompactRIOChassisPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
              "SDPalette_CompactRio_Chassis",
              "{http://www.ni.com/SystemDesigner/CSeries}CSeriesChassis",
              "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CompactRIOChassisPaletteCategory_40x40.xml",
              "0.513"
            }
          }
        },
        {
          "MetadataErrorMessages",
          new string[1] { "" }
        },
        {
          "ExportTypeIdentity",
          "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
        }
      }, "Accessors", 33556014)) };
    }

    /// <summary>
    /// Returns the controllers category export. Its ExpandedItemName, local name
    /// CSeriesControllers, is the exact text that CompactDaqControllerCategoryExports gives as its
    /// parent, so the two strings have to change together for that link to hold.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> CSeriesControllersCategoryExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Built the same way as the chassis export. Only these values differ: the item name, the
        // text paired with DisplayName, the parent, the icon path, the weight text 0.53 and the
        // integer 33556015. The parent's local name, CSeries, also appears as the parent in
        // CSeriesModulesCategoryExports. The contract string appears twice, as ContractName and
        // ExportTypeIdentity, and it is identical in all five methods.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new global::System.Collections.Generic.Dictionary<string, object>(16) {
        {
          "ExpandedItemName",
          "{http://www.ni.com/SystemDesigner/CSeries}CSeriesControllers"
        },
        {
          "ErrorMessage",
          null
        },
        {
          "PaletteIconPath",
          new string[1] { null }
        },
        {
          "Weight",
          new double[1]
        },
        {
          "SmallIconPath",
          new string[1] { null }
        },
        {
          "BackgroundImagePath",
          new string[1] { null }
        },
        {
          "TooltipResourceKey",
          new string[1] { null }
        },
        {
          "ShortNameResourceKey",
          new string[1] { null }
        },
        {
          "SynonymResourceKeys",
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[0]
          }
        },
        {
          "ParentCategory",
          new global::System.Type[1] { null }
        },
        {
          "ParentCategories",
          new global::System.Collections.Generic.IEnumerable<global::System.Type>[1]
          {
            new global::System.Type[0]
          }
        },
        {
          "Keys",
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[5]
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
          new global::System.Collections.Generic.IEnumerable<global::System.Type>[1]
          {
            new global::System.Type[5]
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
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[5]
            {
              "NationalInstruments.SystemDiagram.Design.CSeriesControllersPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
              "SDPalette_C_Series_Controllers",
              "{http://www.ni.com/SystemDesigner/CSeries}CSeries",
              "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CSeriesControllersPaletteCategory_40x40.xml",
              "0.53"
            }
          }
        },
        {
          "MetadataErrorMessages",
          new string[1] { "" }
        },
        {
          "ExportTypeIdentity",
          "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
        }
      }, "Accessors", 33556015)) };
    }

    /// <summary>
    /// Returns a controller category nested one level below the category from
    /// CSeriesControllersCategoryExports. Its serialized parent matches that method's
    /// ExpandedItemName character for character.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> CompactDaqControllerCategoryExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Only the item name, the DisplayName text, the parent, the icon path, the weight and the
        // integer 33556016 differ from the other methods. Its weight text 0.531 is its parent's
        // 0.53 plus 0.001. The same step shows up between the modules and digital I/O categories,
        // 0.55 to 0.551. Across the methods in order, the weights read 0.513, 0.53, 0.531, 0.55
        // and 0.551. A new weight should be checked against these five before it is picked.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new global::System.Collections.Generic.Dictionary<string, object>(16) {
        {
          "ExpandedItemName",
          "{http://www.ni.com/SystemDesigner/CSeries}CompactDAQController"
        },
        {
          "ErrorMessage",
          null
        },
        {
          "PaletteIconPath",
          new string[1] { null }
        },
        {
          "Weight",
          new double[1]
        },
        {
          "SmallIconPath",
          new string[1] { null }
        },
        {
          "BackgroundImagePath",
          new string[1] { null }
        },
        {
          "TooltipResourceKey",
          new string[1] { null }
        },
        {
          "ShortNameResourceKey",
          new string[1] { null }
        },
        {
          "SynonymResourceKeys",
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[0]
          }
        },
        {
          "ParentCategory",
          new global::System.Type[1] { null }
        },
        {
          "ParentCategories",
          new global::System.Collections.Generic.IEnumerable<global::System.Type>[1]
          {
            new global::System.Type[0]
          }
        },
        {
          "Keys",
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[5]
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
          new global::System.Collections.Generic.IEnumerable<global::System.Type>[1]
          {
            new global::System.Type[5]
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
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[5]
            {
              "NationalInstruments.SystemDiagram.Design.CompactDAQControllerPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
              "SDPalette_CompactDaq_Controller",
              "{http://www.ni.com/SystemDesigner/CSeries}CSeriesControllers",
              "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CompactDAQControllerPaletteCategory_40x40.xml",
              "0.531"
            }
          }
        },
        {
          "MetadataErrorMessages",
          new string[1] { "" }
        },
        {
          "ExportTypeIdentity",
          "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
        }
      }, "Accessors", 33556016)) };
    }

    /// <summary>
    /// Returns the modules category export. It has the same CSeries parent as the controllers
    /// category, and DigitalIOCategoryExports names this method's ExpandedItemName as its own
    /// parent.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> CSeriesModulesCategoryExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Same sixteen-entry layout as the other methods. The weight text is 0.55 and the integer
        // is 33556017. From the first method to the last, the integer argument rises by exactly
        // one per method, from 33556014 to 33556018. The icon path at index 3 follows the same
        // pattern as the other methods, which all use a file ending in PaletteCategory_40x40.xml.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new global::System.Collections.Generic.Dictionary<string, object>(16) {
        {
          "ExpandedItemName",
          "{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules"
        },
        {
          "ErrorMessage",
          null
        },
        {
          "PaletteIconPath",
          new string[1] { null }
        },
        {
          "Weight",
          new double[1]
        },
        {
          "SmallIconPath",
          new string[1] { null }
        },
        {
          "BackgroundImagePath",
          new string[1] { null }
        },
        {
          "TooltipResourceKey",
          new string[1] { null }
        },
        {
          "ShortNameResourceKey",
          new string[1] { null }
        },
        {
          "SynonymResourceKeys",
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[0]
          }
        },
        {
          "ParentCategory",
          new global::System.Type[1] { null }
        },
        {
          "ParentCategories",
          new global::System.Collections.Generic.IEnumerable<global::System.Type>[1]
          {
            new global::System.Type[0]
          }
        },
        {
          "Keys",
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[5]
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
          new global::System.Collections.Generic.IEnumerable<global::System.Type>[1]
          {
            new global::System.Type[5]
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
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[5]
            {
              "NationalInstruments.SystemDiagram.Design.CSeriesModulesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
              "SDPalette_C_Series_Modules",
              "{http://www.ni.com/SystemDesigner/CSeries}CSeries",
              "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CSeriesModulesPaletteCategory_40x40.xml",
              "0.55"
            }
          }
        },
        {
          "MetadataErrorMessages",
          new string[1] { "" }
        },
        {
          "ExportTypeIdentity",
          "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
        }
      }, "Accessors", 33556017)) };
    }

    /// <summary>
    /// Returns the digital I/O category export, a child of the modules category. The three names
    /// here do not match each other. The ExpandedItemName's local name is DigitalIO, the type name
    /// at index 0 of SerializedValues is CSeriesDigitalIOPaletteCategory, and the icon file starts
    /// with DigitalIOPaletteCategory. None of them can be derived from another when one is edited.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> DigitalIOCategoryExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The weight text is 0.551, one step of 0.001 above its parent's 0.55, and the integer is
        // 33556018. Like every method here, this one returns an array of exactly one export
        // definition, so a caller enumerating the result sees a single item.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new global::System.Collections.Generic.Dictionary<string, object>(16) {
        {
          "ExpandedItemName",
          "{http://www.ni.com/SystemDesigner/CSeries}DigitalIO"
        },
        {
          "ErrorMessage",
          null
        },
        {
          "PaletteIconPath",
          new string[1] { null }
        },
        {
          "Weight",
          new double[1]
        },
        {
          "SmallIconPath",
          new string[1] { null }
        },
        {
          "BackgroundImagePath",
          new string[1] { null }
        },
        {
          "TooltipResourceKey",
          new string[1] { null }
        },
        {
          "ShortNameResourceKey",
          new string[1] { null }
        },
        {
          "SynonymResourceKeys",
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[0]
          }
        },
        {
          "ParentCategory",
          new global::System.Type[1] { null }
        },
        {
          "ParentCategories",
          new global::System.Collections.Generic.IEnumerable<global::System.Type>[1]
          {
            new global::System.Type[0]
          }
        },
        {
          "Keys",
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[5]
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
          new global::System.Collections.Generic.IEnumerable<global::System.Type>[1]
          {
            new global::System.Type[5]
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
          new global::System.Collections.Generic.IEnumerable<string>[1]
          {
            new string[5]
            {
              "NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
              "SDPalette_Digital_I_O",
              "{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules",
              "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalIOPaletteCategory_40x40.xml",
              "0.551"
            }
          }
        },
        {
          "MetadataErrorMessages",
          new string[1] { "" }
        },
        {
          "ExportTypeIdentity",
          "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
        }
      }, "Accessors", 33556018)) };
    }
}
