/*
 * Builds composition export definitions for five palette categories, one category per method, and
 * returns each as a one-element array. Every method passes its partDefinition to
 * CachingStub0.CreateExportDefinition, together with alternating key and value arguments: a
 * contract name, a sixteen-entry metadata dictionary, and an integer under "Accessors" that goes
 * up by one from each method to the next. The methods share no state and allocate new arrays and
 * dictionaries on every call, so they can be called in any order and any number of times. The
 * metadata links the categories: the first two name the same parent, and the last three name as
 * their parent the category that ajc defines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns the single export for the first category, passing 33556019 under Accessors with a
    /// serialized weight of "0.552", the lowest of the five weights in this file. The result
    /// depends on partDefinition only through the call to CachingStub0.CreateExportDefinition,
    /// because every other argument is a literal. Each call to this method builds its own
    /// dictionary and arrays, so no metadata object is shared between calls or between methods,
    /// even though the contents match entry by entry on repeated calls.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ajb(ComposablePartDefinition partDefinition)
    {
        // The dictionary's capacity of 16 equals the number of entries the initializer adds, so it
        // is filled without resizing. The initializer calls Add for each pair, which means a
        // duplicated key would throw ArgumentException when this method runs, not at compile time.
        // Keys, Types and SerializedValues are parallel five-element arrays matched by index. For
        // example, index 4 pairs the Weight key with typeof(double) and the string "0.552". The
        // top-level Weight entry holds only the placeholder 0.0, so this category's real weight
        // appears only in SerializedValues.
        ExportDefinition[] exports = new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
                    "Metadata", new Dictionary<string, object>(16)
                        {
                            {
                                "ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}CounterIO"
                            }, {
                                "ErrorMessage", null
                            }, {
                                "PaletteIconPath", new string[]
                                {
                                    null
                                }
                            }, {
                                "Weight", new double[]
                                {
                                    0.0
                                }
                            }, {
                                "SmallIconPath", new string[]
                                {
                                    null
                                }
                            }, {
                                "BackgroundImagePath", new string[]
                                {
                                    null
                                }
                            }, {
                                "TooltipResourceKey", new string[]
                                {
                                    null
                                }
                            }, {
                                "ShortNameResourceKey", new string[]
                                {
                                    null
                                }
                            }, {
                                "SynonymResourceKeys", new IEnumerable<string>[]
                                {
                                    (new string[0])
                                }
                            }, {
                                "ParentCategory", new Type[]
                                {
                                    (null)
                                }
                            }, {
                                "ParentCategories", new IEnumerable<Type>[]
                                {
                                    (new Type[0])
                                }
                            }, {
                                "Keys", new IEnumerable<string>[]
                                {
                                    (new string[]
                                    {
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                                    })
                                }
                            }, {
                                "Types", new IEnumerable<Type>[]
                                {
                                    (new Type[]
                                    {
                                        typeof (string),
                                        typeof (string),
                                        typeof (string[]),
                                        typeof (string),
                                        typeof (double)
                                    })
                                }
                            }, {
                                "SerializedValues", new IEnumerable<string>[]
                                {
                                    (new string[]
                                    {
                                        "NationalInstruments.SystemDiagram.Design.CSeriesCounterIOPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                                        "SDPalette_Counter_I_O",
                                        "{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules",
                                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CounterIOPaletteCategory_40x40.xml",
                                        "0.552"
                                    })
                                }
                            }, {
                                "MetadataErrorMessages", new string[]
                                {
                                    ""
                                }
                            }, {
                                "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
                            }
                        },
                    "Accessors", 33556019))
            };
        // The array always holds exactly one element, so a caller that enumerates the result gets
        // one export per call. It is returned through the IEnumerable interface.
        return exports;
    }
    /// <summary>
    /// Returns the export for the second category, passing 33556020 under Accessors with weight
    /// "0.553". Its ExpandedItemName is the exact string that ajd, aje and ajf put at index 2 of
    /// SerializedValues, the ParentCategories slot. If that name is changed here and not in those
    /// three methods, they will point at a parent that no export in this file carries. Index 2 of
    /// its own SerializedValues names the same parent that ajb names, so the first two categories
    /// are siblings.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ajc(ComposablePartDefinition partDefinition)
    {
        // Here the parent appears in two forms that do not agree in shape. The top-level
        // ParentCategory entry is a one-element Type array holding null, and ParentCategories
        // holds one empty Type array. The parent actually named by this metadata is the string at
        // index 2 of SerializedValues. The Types list declares that slot as string[] even though a
        // single string is serialized there, so code that reads the pair must accept a lone string
        // where the declared type is an array.
        ExportDefinition[] exports = new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
                    "Metadata", new Dictionary<string, object>(16)
                        {
                            {
                                "ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}AnalogIO"
                            }, {
                                "ErrorMessage", null
                            }, {
                                "PaletteIconPath", new string[]
                                {
                                    null
                                }
                            }, {
                                "Weight", new double[]
                                {
                                    0.0
                                }
                            }, {
                                "SmallIconPath", new string[]
                                {
                                    null
                                }
                            }, {
                                "BackgroundImagePath", new string[]
                                {
                                    null
                                }
                            }, {
                                "TooltipResourceKey", new string[]
                                {
                                    null
                                }
                            }, {
                                "ShortNameResourceKey", new string[]
                                {
                                    null
                                }
                            }, {
                                "SynonymResourceKeys", new IEnumerable<string>[]
                                {
                                    (new string[0])
                                }
                            }, {
                                "ParentCategory", new Type[]
                                {
                                    (null)
                                }
                            }, {
                                "ParentCategories", new IEnumerable<Type>[]
                                {
                                    (new Type[0])
                                }
                            }, {
                                "Keys", new IEnumerable<string>[]
                                {
                                    (new string[]
                                    {
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                                    })
                                }
                            }, {
                                "Types", new IEnumerable<Type>[]
                                {
                                    (new Type[]
                                    {
                                        typeof (string),
                                        typeof (string),
                                        typeof (string[]),
                                        typeof (string),
                                        typeof (double)
                                    })
                                }
                            }, {
                                "SerializedValues", new IEnumerable<string>[]
                                {
                                    (new string[]
                                    {
                                        "NationalInstruments.SystemDiagram.Design.CSeriesAnalogIOPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                                        "SDPalette_Analog_I_O",
                                        "{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules",
                                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AnalogIOPaletteCategory_40x40.xml",
                                        "0.553"
                                    })
                                }
                            }, {
                                "MetadataErrorMessages", new string[]
                                {
                                    ""
                                }
                            }, {
                                "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
                            }
                        },
                    "Accessors", 33556020))
            };
        // Nothing else holds a reference to the array this method just built, so the caller is its
        // only owner.
        return exports;
    }
    /// <summary>
    /// Returns the export for the first of the three child categories, passing 33556021 under
    /// Accessors. Its weight "0.5531" is numerically greater than the parent's "0.553" and less
    /// than its siblings' "0.5532" and "0.5533". Its parent, at index 2 of SerializedValues, is the
    /// second category's name and not the name shared by ajb and ajc. A new child added between
    /// these siblings would therefore need a weight that fits into this four-decimal sequence.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ajd(ComposablePartDefinition partDefinition)
    {
        // Every entry in Keys uses the same qualified prefix, followed by the display-info field
        // name. For each category, indices 0, 1 and 3 of SerializedValues are strings, matching
        // typeof(string) in Types. Index 0 is an assembly-qualified type name, index 1 is the
        // display name and index 3 is the icon path. These values are stored only as text and
        // nothing in this method parses them. The weight string "0.5531" uses a period as its
        // decimal separator, which a conversion to double under a culture that uses a comma would
        // read differently.
        ExportDefinition[] exports = new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
                    "Metadata", new Dictionary<string, object>(16)
                        {
                            {
                                "ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}Current"
                            }, {
                                "ErrorMessage", null
                            }, {
                                "PaletteIconPath", new string[]
                                {
                                    null
                                }
                            }, {
                                "Weight", new double[]
                                {
                                    0.0
                                }
                            }, {
                                "SmallIconPath", new string[]
                                {
                                    null
                                }
                            }, {
                                "BackgroundImagePath", new string[]
                                {
                                    null
                                }
                            }, {
                                "TooltipResourceKey", new string[]
                                {
                                    null
                                }
                            }, {
                                "ShortNameResourceKey", new string[]
                                {
                                    null
                                }
                            }, {
                                "SynonymResourceKeys", new IEnumerable<string>[]
                                {
                                    (new string[0])
                                }
                            }, {
                                "ParentCategory", new Type[]
                                {
                                    (null)
                                }
                            }, {
                                "ParentCategories", new IEnumerable<Type>[]
                                {
                                    (new Type[0])
                                }
                            }, {
                                "Keys", new IEnumerable<string>[]
                                {
                                    (new string[]
                                    {
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                                    })
                                }
                            }, {
                                "Types", new IEnumerable<Type>[]
                                {
                                    (new Type[]
                                    {
                                        typeof (string),
                                        typeof (string),
                                        typeof (string[]),
                                        typeof (string),
                                        typeof (double)
                                    })
                                }
                            }, {
                                "SerializedValues", new IEnumerable<string>[]
                                {
                                    (new string[]
                                    {
                                        "NationalInstruments.SystemDiagram.Design.CSeriesCurrentPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                                        "SDPalette_Current",
                                        "{http://www.ni.com/SystemDesigner/CSeries}AnalogIO",
                                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CurrentPaletteCategory_40x40.xml",
                                        "0.5531"
                                    })
                                }
                            }, {
                                "MetadataErrorMessages", new string[]
                                {
                                    ""
                                }
                            }, {
                                "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
                            }
                        },
                    "Accessors", 33556021))
            };
        // The array is returned as soon as it is built. The method performs no lookups and has no
        // branches, so partDefinition is the only input that can affect the result.
        return exports;
    }
    /// <summary>
    /// Returns the export for the second child category, passing 33556022 under Accessors with
    /// weight "0.5532". Across the five methods, the arguments differ only in ExpandedItemName, the
    /// five SerializedValues strings and the Accessors integer. Every other key and value repeats
    /// exactly. Adding a category means copying one method and changing all seven of those values
    /// together, while keeping the Accessors integer distinct from the ones already used, 33556019
    /// through 33556023.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aje(ComposablePartDefinition partDefinition)
    {
        // Most of the entries here are placeholders. ErrorMessage is null, and each of
        // PaletteIconPath, SmallIconPath, BackgroundImagePath, TooltipResourceKey and
        // ShortNameResourceKey is a one-element string array holding null. SynonymResourceKeys and
        // ParentCategories each wrap one empty array. As a result, a reader that takes element 0
        // of any of these wrapped entries gets null or an empty sequence rather than an
        // IndexOutOfRangeException.
        ExportDefinition[] exports = new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
                    "Metadata", new Dictionary<string, object>(16)
                        {
                            {
                                "ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}PositionDisplacement"
                            }, {
                                "ErrorMessage", null
                            }, {
                                "PaletteIconPath", new string[]
                                {
                                    null
                                }
                            }, {
                                "Weight", new double[]
                                {
                                    0.0
                                }
                            }, {
                                "SmallIconPath", new string[]
                                {
                                    null
                                }
                            }, {
                                "BackgroundImagePath", new string[]
                                {
                                    null
                                }
                            }, {
                                "TooltipResourceKey", new string[]
                                {
                                    null
                                }
                            }, {
                                "ShortNameResourceKey", new string[]
                                {
                                    null
                                }
                            }, {
                                "SynonymResourceKeys", new IEnumerable<string>[]
                                {
                                    (new string[0])
                                }
                            }, {
                                "ParentCategory", new Type[]
                                {
                                    (null)
                                }
                            }, {
                                "ParentCategories", new IEnumerable<Type>[]
                                {
                                    (new Type[0])
                                }
                            }, {
                                "Keys", new IEnumerable<string>[]
                                {
                                    (new string[]
                                    {
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                                    })
                                }
                            }, {
                                "Types", new IEnumerable<Type>[]
                                {
                                    (new Type[]
                                    {
                                        typeof (string),
                                        typeof (string),
                                        typeof (string[]),
                                        typeof (string),
                                        typeof (double)
                                    })
                                }
                            }, {
                                "SerializedValues", new IEnumerable<string>[]
                                {
                                    (new string[]
                                    {
                                        "NationalInstruments.SystemDiagram.Design.CSeriesPositionDisplacementPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                                        "SDPalette_Position_Displacement",
                                        "{http://www.ni.com/SystemDesigner/CSeries}AnalogIO",
                                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PositionDisplacementPaletteCategory_40x40.xml",
                                        "0.5532"
                                    })
                                }
                            }, {
                                "MetadataErrorMessages", new string[]
                                {
                                    ""
                                }
                            }, {
                                "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
                            }
                        },
                    "Accessors", 33556022))
            };
        // The return value is never null. It is always a new one-element array whose only element
        // is whatever CachingStub0.CreateExportDefinition returned.
        return exports;
    }
    /// <summary>
    /// Returns the export for the last child category, passing 33556023 under Accessors, the
    /// highest integer in this file, with weight "0.5533", the highest child weight. Its
    /// SerializedValues name the same parent as ajd and aje, so the three children differ in the
    /// type name at index 0, the display name at index 1, the icon path at index 3 and the weight
    /// at index 4.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ajf(ComposablePartDefinition partDefinition)
    {
        // In every method, ExportTypeIdentity repeats the ContractName string exactly. Changing
        // the contract in one place therefore requires the same change in the other.
        // MetadataErrorMessages is a one-element string array, and because the five methods share
        // its literal unchanged, it gives no way to tell one category from another.
        ExportDefinition[] exports = new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
                    "Metadata", new Dictionary<string, object>(16)
                        {
                            {
                                "ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}SoundAndVibration"
                            }, {
                                "ErrorMessage", null
                            }, {
                                "PaletteIconPath", new string[]
                                {
                                    null
                                }
                            }, {
                                "Weight", new double[]
                                {
                                    0.0
                                }
                            }, {
                                "SmallIconPath", new string[]
                                {
                                    null
                                }
                            }, {
                                "BackgroundImagePath", new string[]
                                {
                                    null
                                }
                            }, {
                                "TooltipResourceKey", new string[]
                                {
                                    null
                                }
                            }, {
                                "ShortNameResourceKey", new string[]
                                {
                                    null
                                }
                            }, {
                                "SynonymResourceKeys", new IEnumerable<string>[]
                                {
                                    (new string[0])
                                }
                            }, {
                                "ParentCategory", new Type[]
                                {
                                    (null)
                                }
                            }, {
                                "ParentCategories", new IEnumerable<Type>[]
                                {
                                    (new Type[0])
                                }
                            }, {
                                "Keys", new IEnumerable<string>[]
                                {
                                    (new string[]
                                    {
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                                        "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
                                    })
                                }
                            }, {
                                "Types", new IEnumerable<Type>[]
                                {
                                    (new Type[]
                                    {
                                        typeof (string),
                                        typeof (string),
                                        typeof (string[]),
                                        typeof (string),
                                        typeof (double)
                                    })
                                }
                            }, {
                                "SerializedValues", new IEnumerable<string>[]
                                {
                                    (new string[]
                                    {
                                        "NationalInstruments.SystemDiagram.Design.CSeriesSoundAndVibrationPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d",
                                        "SDPalette_Sound_and_Vibration",
                                        "{http://www.ni.com/SystemDesigner/CSeries}AnalogIO",
                                        "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SoundAndVibrationPaletteCategory_40x40.xml",
                                        "0.5533"
                                    })
                                }
                            }, {
                                "MetadataErrorMessages", new string[]
                                {
                                    ""
                                }
                            }, {
                                "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
                            }
                        },
                    "Accessors", 33556023))
            };
        // As with the other four methods, the one export is returned in an array newly allocated
        // for this call.
        return exports;
    }
}
