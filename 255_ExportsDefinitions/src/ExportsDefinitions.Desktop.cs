/*
 * Builds composition export metadata for five palette categories, one method per category: digital
 * multimeters, frequency counters, oscilloscopes, power supplies and loads, and switches. Each
 * method takes the ComposablePartDefinition that owns the export and returns a sequence holding
 * exactly one ExportDefinition. That definition comes from CachingStub0.CreateExportDefinition,
 * which receives the part and the result of StandardDictionaryGeneratorStub.d. The arguments to d
 * alternate a label string and its value: the contract name, a sixteen-entry metadata dictionary,
 * and an integer under "Accessors". The five methods share no state and need no call order. Their
 * bodies are identical except for the item name, the serialized type name, the display-name key,
 * the icon path, the weight and the trailing integer.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns a one-element array of ExportDefinition for the digital multimeters category. The
    /// method never reads or checks partDefinition; it passes the argument unchanged to
    /// CachingStub0.CreateExportDefinition. Any handling of a null part therefore happens there,
    /// not here. Every call builds a new array, dictionary and metadata arrays before passing them
    /// on, so nothing allocated here is reused between calls.
    /// </summary>
    internal static IEnumerable<ExportDefinition> afz(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[1]
        {
          CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16)
          {
            {
              "ExpandedItemName",
              "{http://www.ni.com/SystemDesigner/Desktop}DigitalMultimeters"
            },
            {
              "ErrorMessage",
              null
            },
            {
              "PaletteIconPath",
              new string[1]{ null }
            },
            {
              "Weight",
              new double[1]
            },
            {
              "SmallIconPath",
              new string[1]{ null }
            },
            {
              "BackgroundImagePath",
              new string[1]
              {
                null
              }
            },
            {
              "TooltipResourceKey",
              new string[1]{ null }
            },
            {
              "ShortNameResourceKey",
              new string[1]
              {
                null
              }
            },
            {
              "SynonymResourceKeys",
              new IEnumerable<string>[1]
              {
                new string[0]
              }
            },
            {
              "ParentCategory",
              new System.Type[1]
              {
                null
              }
            },
            {
              "ParentCategories",
              new IEnumerable<System.Type>[1]
              {
                new System.Type[0]
              }
            },
            {
              "Keys",
              new IEnumerable<string>[1]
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
              new IEnumerable<System.Type>[1]
              {
                new System.Type[5]
                {
                  typeof (string),
                  typeof (string),
                  typeof (string[]),
                  typeof (string),
                  typeof (double)
                }
              }
            },
            {
              "SerializedValues",
              new IEnumerable<string>[1]
              {
                new string[5]
                {
                  "NationalInstruments.SystemDiagram.Design.DesktopDigitalMultimetersPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                  "SDPalette_Digital_Multimeters",
                  "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                  "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalMultimetersPaletteCategory_40x40.xml",
                  "0.254"
                }
              }
            },
            {
              "MetadataErrorMessages",
              new string[1]{ "" }
            },
            {
              "ExportTypeIdentity",
              "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
            }
          }, "Accessors", 33555939))
        };
    }
    /// <summary>
    /// Same shape as the digital multimeters method, but for the frequency counters category. Its
    /// serialized weight is "0.255", one thousandth above the previous method, and its trailing
    /// "Accessors" integer, 33555940, is one higher. Like the other methods, it never reads
    /// partDefinition itself and only forwards it to CachingStub0.CreateExportDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aga(ComposablePartDefinition partDefinition) {
        // Only five literals set this export apart from its siblings: the expanded item name
        // ending in "FrequencyCounters", the type name at index 0 of SerializedValues, the
        // display-name key "SDPalette_Frequency_Counters" at index 1, the icon path at index 3 and
        // the weight at index 4. The parent-category name at index 2 is shared with all five
        // methods. Everything else in the dictionary, including the 16-entry count, the five
        // parallel keys with their types, and the zero-filled Weight array, matches the other
        // methods entry for entry.
        return new ExportDefinition[1]
        {
          CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16)
          {
            {
              "ExpandedItemName",
              "{http://www.ni.com/SystemDesigner/Desktop}FrequencyCounters"
            },
            {
              "ErrorMessage",
              null
            },
            {
              "PaletteIconPath",
              new string[1]{ null }
            },
            {
              "Weight",
              new double[1]
            },
            {
              "SmallIconPath",
              new string[1]{ null }
            },
            {
              "BackgroundImagePath",
              new string[1]
              {
                null
              }
            },
            {
              "TooltipResourceKey",
              new string[1]{ null }
            },
            {
              "ShortNameResourceKey",
              new string[1]
              {
                null
              }
            },
            {
              "SynonymResourceKeys",
              new IEnumerable<string>[1]
              {
                new string[0]
              }
            },
            {
              "ParentCategory",
              new System.Type[1]
              {
                null
              }
            },
            {
              "ParentCategories",
              new IEnumerable<System.Type>[1]
              {
                new System.Type[0]
              }
            },
            {
              "Keys",
              new IEnumerable<string>[1]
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
              new IEnumerable<System.Type>[1]
              {
                new System.Type[5]
                {
                  typeof (string),
                  typeof (string),
                  typeof (string[]),
                  typeof (string),
                  typeof (double)
                }
              }
            },
            {
              "SerializedValues",
              new IEnumerable<string>[1]
              {
                new string[5]
                {
                  "NationalInstruments.SystemDiagram.Design.DesktopFrequencyCountersPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                  "SDPalette_Frequency_Counters",
                  "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                  "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/FrequencyCountersPaletteCategory_40x40.xml",
                  "0.255"
                }
              }
            },
            {
              "MetadataErrorMessages",
              new string[1]{ "" }
            },
            {
              "ExportTypeIdentity",
              "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
            }
          }, "Accessors", 33555940))
        };
    }
    /// <summary>
    /// Returns the single export definition for the oscilloscopes category, with serialized weight
    /// "0.256" and trailing integer 33555941. The weights across the five methods run 0.254, 0.255,
    /// 0.256, 0.257 and 0.258 in the order the methods appear. The trailing integers likewise rise
    /// by exactly one from each method to the next.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agb(ComposablePartDefinition partDefinition) {
        // For this export, index 1 of SerializedValues is "SDPalette_Oscilloscopes" and index 3
        // names the OscilloscopesPaletteCategory_40x40.xml icon. Those entries line up with the
        // DisplayName and PaletteIconPath keys at the same positions in Keys, both typed as string
        // in Types. The PaletteIconPath dictionary entry still holds a null in a one-element
        // array. The icon path therefore appears only in the serialized block, not in that
        // top-level entry.
        return new ExportDefinition[1]
        {
          CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16)
          {
            {
              "ExpandedItemName",
              "{http://www.ni.com/SystemDesigner/Desktop}Oscilloscopes"
            },
            {
              "ErrorMessage",
              null
            },
            {
              "PaletteIconPath",
              new string[1]{ null }
            },
            {
              "Weight",
              new double[1]
            },
            {
              "SmallIconPath",
              new string[1]{ null }
            },
            {
              "BackgroundImagePath",
              new string[1]
              {
                null
              }
            },
            {
              "TooltipResourceKey",
              new string[1]{ null }
            },
            {
              "ShortNameResourceKey",
              new string[1]
              {
                null
              }
            },
            {
              "SynonymResourceKeys",
              new IEnumerable<string>[1]
              {
                new string[0]
              }
            },
            {
              "ParentCategory",
              new System.Type[1]
              {
                null
              }
            },
            {
              "ParentCategories",
              new IEnumerable<System.Type>[1]
              {
                new System.Type[0]
              }
            },
            {
              "Keys",
              new IEnumerable<string>[1]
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
              new IEnumerable<System.Type>[1]
              {
                new System.Type[5]
                {
                  typeof (string),
                  typeof (string),
                  typeof (string[]),
                  typeof (string),
                  typeof (double)
                }
              }
            },
            {
              "SerializedValues",
              new IEnumerable<string>[1]
              {
                new string[5]
                {
                  "NationalInstruments.SystemDiagram.Design.DesktopOscilloscopesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                  "SDPalette_Oscilloscopes",
                  "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                  "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/OscilloscopesPaletteCategory_40x40.xml",
                  "0.256"
                }
              }
            },
            {
              "MetadataErrorMessages",
              new string[1]{ "" }
            },
            {
              "ExportTypeIdentity",
              "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
            }
          }, "Accessors", 33555941))
        };
    }
    /// <summary>
    /// Builds the export for the power supplies and loads category, with serialized weight "0.257"
    /// and trailing integer 33555942. The method has no branches and does no validation: for any
    /// partDefinition, including null, it reaches CachingStub0.CreateExportDefinition with the same
    /// metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agc(ComposablePartDefinition partDefinition) {
        // The display-name key here is "SDPalette_Power_Supplies_and_Loads", which spells "and" in
        // lower case between underscores. The expanded item name and type name instead run the
        // words together as "PowerSuppliesAndLoads". Each string stays exactly as written in its
        // own slot, and the three should not be normalised to match each other. At index 2, the
        // ParentCategories value is one string even though its Types entry is string[].
        return new ExportDefinition[1]
        {
          CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16)
          {
            {
              "ExpandedItemName",
              "{http://www.ni.com/SystemDesigner/Desktop}PowerSuppliesAndLoads"
            },
            {
              "ErrorMessage",
              null
            },
            {
              "PaletteIconPath",
              new string[1]{ null }
            },
            {
              "Weight",
              new double[1]
            },
            {
              "SmallIconPath",
              new string[1]{ null }
            },
            {
              "BackgroundImagePath",
              new string[1]
              {
                null
              }
            },
            {
              "TooltipResourceKey",
              new string[1]{ null }
            },
            {
              "ShortNameResourceKey",
              new string[1]
              {
                null
              }
            },
            {
              "SynonymResourceKeys",
              new IEnumerable<string>[1]
              {
                new string[0]
              }
            },
            {
              "ParentCategory",
              new System.Type[1]
              {
                null
              }
            },
            {
              "ParentCategories",
              new IEnumerable<System.Type>[1]
              {
                new System.Type[0]
              }
            },
            {
              "Keys",
              new IEnumerable<string>[1]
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
              new IEnumerable<System.Type>[1]
              {
                new System.Type[5]
                {
                  typeof (string),
                  typeof (string),
                  typeof (string[]),
                  typeof (string),
                  typeof (double)
                }
              }
            },
            {
              "SerializedValues",
              new IEnumerable<string>[1]
              {
                new string[5]
                {
                  "NationalInstruments.SystemDiagram.Design.DesktopPowerSuppliesAndLoadsPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                  "SDPalette_Power_Supplies_and_Loads",
                  "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                  "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PowerSuppliesAndLoadsPaletteCategory_40x40.xml",
                  "0.257"
                }
              }
            },
            {
              "MetadataErrorMessages",
              new string[1]{ "" }
            },
            {
              "ExportTypeIdentity",
              "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
            }
          }, "Accessors", 33555942))
        };
    }
    /// <summary>
    /// Builds the export for the switches category, the last of the five, with serialized weight
    /// "0.258" and trailing integer 33555943. As in every method here, the returned array always
    /// has length one, so a caller enumerating it receives exactly one ExportDefinition per call.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agd(ComposablePartDefinition partDefinition) {
        // For the switches export, index 0 of SerializedValues holds the assembly-qualified name
        // of the DesktopSwitchesPaletteCategory type, and index 1 holds the key
        // "SDPalette_Switches". A new category written by copying this method needs a new expanded
        // item name, new values at SerializedValues indexes 0, 1, 3 and 4, and its own trailing
        // integer. The dictionary capacity and the five-element lengths of Keys, Types and
        // SerializedValues must stay in step with the entries actually added.
        return new ExportDefinition[1]
        {
          CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16)
          {
            {
              "ExpandedItemName",
              "{http://www.ni.com/SystemDesigner/Desktop}Switches"
            },
            {
              "ErrorMessage",
              null
            },
            {
              "PaletteIconPath",
              new string[1]{ null }
            },
            {
              "Weight",
              new double[1]
            },
            {
              "SmallIconPath",
              new string[1]{ null }
            },
            {
              "BackgroundImagePath",
              new string[1]
              {
                null
              }
            },
            {
              "TooltipResourceKey",
              new string[1]{ null }
            },
            {
              "ShortNameResourceKey",
              new string[1]
              {
                null
              }
            },
            {
              "SynonymResourceKeys",
              new IEnumerable<string>[1]
              {
                new string[0]
              }
            },
            {
              "ParentCategory",
              new System.Type[1]
              {
                null
              }
            },
            {
              "ParentCategories",
              new IEnumerable<System.Type>[1]
              {
                new System.Type[0]
              }
            },
            {
              "Keys",
              new IEnumerable<string>[1]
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
              new IEnumerable<System.Type>[1]
              {
                new System.Type[5]
                {
                  typeof (string),
                  typeof (string),
                  typeof (string[]),
                  typeof (string),
                  typeof (double)
                }
              }
            },
            {
              "SerializedValues",
              new IEnumerable<string>[1]
              {
                new string[5]
                {
                  "NationalInstruments.SystemDiagram.Design.DesktopSwitchesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                  "SDPalette_Switches",
                  "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation",
                  "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SwitchesPaletteCategory_40x40.xml",
                  "0.258"
                }
              }
            },
            {
              "MetadataErrorMessages",
              new string[1]{ "" }
            },
            {
              "ExportTypeIdentity",
              "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
            }
          }, "Accessors", 33555943))
        };
    }
}
