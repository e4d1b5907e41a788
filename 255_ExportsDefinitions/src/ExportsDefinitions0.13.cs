/*
 * Produces five composition export definitions, one per method, that share one contract name and
 * one metadata layout. They differ only in the item name, four of the five serialized values and
 * the trailing integer. Each method takes the ComposablePartDefinition that will own the export
 * and builds a sixteen-entry metadata dictionary inline. It passes the contract, metadata and
 * accessors labels with their values to StandardDictionaryGeneratorStub.d, hands that result and
 * the part to CachingStub0.CreateExportDefinition, and returns the definition in a one-element
 * array. No method reads or writes a field of this class or calls another, so they can run in any
 * order and more than once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
    /// <summary>
    /// Builds the export for the CounterIO item. Its serialized weight string is "0.815" and its
    /// trailing integer is 33555979, the lowest of the five methods in both values, so ordering the
    /// methods by either value puts this one first.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ahn(ComposablePartDefinition part) {
        // A fixed one-element array serves directly as the returned IEnumerable. Slot 0 is its
        // only slot and is assigned before the method returns.
        ExportDefinition[] definition0 = new ExportDefinition[1];

        // Every metadata value except ExpandedItemName, ErrorMessage and ExportTypeIdentity is
        // wrapped in a one-element array, and list-valued entries hold their whole list as that
        // single element. For example, SynonymResourceKeys holds one empty string array and Keys
        // holds one array of five names. Keep the same wrapping when adding an entry so it has the
        // same shape as its neighbours. ExportTypeIdentity repeats the contract name string passed
        // just before the metadata label.
        definition0[0] = CachingStub0.CreateExportDefinition(
            part, 
            StandardDictionaryGeneratorStub.d(
                "ContractName", 
                "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", 
                "Metadata", 
                new Dictionary<string, object>(16) {
                    { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}CounterIO" }, 
                    { "ErrorMessage", null }, 
                    { "PaletteIconPath", new string[] {
                            null, 
                        }
                    }, 
                    { "Weight", new double[] {
                            0D, 
                        }
                    }, 
                    { "SmallIconPath", new string[] {
                            null, 
                        }
                    }, 
                    { "BackgroundImagePath", new string[] {
                            null, 
                        }
                    }, 
                    { "TooltipResourceKey", new string[] {
                            null, 
                        }
                    }, 
                    { "ShortNameResourceKey", new string[] {
                            null, 
                        }
                    }, 
                    { "SynonymResourceKeys", new IEnumerable<string>[] {
                            new string[] {
                                }, 
                        }
                    }, 
                    { "ParentCategory", new Type[] {
                            null, 
                        }
                    }, 
                    { "ParentCategories", new IEnumerable<Type>[] {
                            new Type[] {
                                }, 
                        }
                    }, 
                    { "Keys", new IEnumerable<string>[] {
                            new string[] {
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight", 
                                }
                        }
                    }, 
                    { "Types", new IEnumerable<Type>[] {
                            new Type[] {
                                    typeof(string), 
                                    typeof(string), 
                                    typeof(string[]), 
                                    typeof(string), 
                                    typeof(double), 
                                }
                        }
                    }, 
                    { "SerializedValues", new IEnumerable<string>[] {
                            new string[] {
                                    "NationalInstruments.SystemDiagram.Design.PxiCounterIOPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", 
                                    "SDPalette_Counter_I_O", 
                                    "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl", 
                                    "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CounterIOPaletteCategory_40x40.xml", 
                                    "0.815", 
                                }
                        }
                    }, 
                    { "MetadataErrorMessages", new string[] {
                            "", 
                        }
                    }, 
                    { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }, 
                }, 
                "Accessors", 
                33555979));
        // Returning the array satisfies the IEnumerable return type without an iterator. The
        // definition is therefore built eagerly, before the method exits, instead of being
        // deferred until a caller first enumerates the result.
        return definition0;
    }

    /// <summary>
    /// Uses the same layout as ahn for the IndustrialCommunicationBuses item. Its weight string
    /// "0.816" and integer 33555980 are each one step above ahn's values (0.815 + 0.001 and
    /// 33555979 + 1).
    /// </summary>
    internal static IEnumerable<ExportDefinition> aho(ComposablePartDefinition part) {
        // The length is 1 because exactly one export is described. To add a second export, raise
        // this length and also assign index 1; otherwise the extra slot stays null in the returned
        // sequence.
        ExportDefinition[] definition0 = new ExportDefinition[1];

        // Keys, Types and SerializedValues line up by position, so entry i of each describes the
        // same item. For example, the fifth key (Weight) pairs with typeof(double) and the string
        // "0.816", and the third key (ParentCategories) pairs with typeof(string[]). All three
        // currently hold five elements. Inserting, removing or reordering an element in one of
        // them without the same change in the other two misaligns every later entry.
        definition0[0] = CachingStub0.CreateExportDefinition(
            part, 
            StandardDictionaryGeneratorStub.d(
                "ContractName", 
                "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", 
                "Metadata", 
                new Dictionary<string, object>(16) {
                    { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}IndustrialCommunicationBuses" }, 
                    { "ErrorMessage", null }, 
                    { "PaletteIconPath", new string[] {
                            null, 
                        }
                    }, 
                    { "Weight", new double[] {
                            0D, 
                        }
                    }, 
                    { "SmallIconPath", new string[] {
                            null, 
                        }
                    }, 
                    { "BackgroundImagePath", new string[] {
                            null, 
                        }
                    }, 
                    { "TooltipResourceKey", new string[] {
                            null, 
                        }
                    }, 
                    { "ShortNameResourceKey", new string[] {
                            null, 
                        }
                    }, 
                    { "SynonymResourceKeys", new IEnumerable<string>[] {
                            new string[] {
                                }, 
                        }
                    }, 
                    { "ParentCategory", new Type[] {
                            null, 
                        }
                    }, 
                    { "ParentCategories", new IEnumerable<Type>[] {
                            new Type[] {
                                }, 
                        }
                    }, 
                    { "Keys", new IEnumerable<string>[] {
                            new string[] {
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight", 
                                }
                        }
                    }, 
                    { "Types", new IEnumerable<Type>[] {
                            new Type[] {
                                    typeof(string), 
                                    typeof(string), 
                                    typeof(string[]), 
                                    typeof(string), 
                                    typeof(double), 
                                }
                        }
                    }, 
                    { "SerializedValues", new IEnumerable<string>[] {
                            new string[] {
                                    "NationalInstruments.SystemDiagram.Design.PxiIndustrialCommunicationBusesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", 
                                    "SDPalette_Industrial_Communication_Buses", 
                                    "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl", 
                                    "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/IndustrialCommunicationBusesPaletteCategory_40x40.xml", 
                                    "0.816", 
                                }
                        }
                    }, 
                    { "MetadataErrorMessages", new string[] {
                            "", 
                        }
                    }, 
                    { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }, 
                }, 
                "Accessors", 
                33555980));
        // This line is reached only if neither the collection initializer nor the two calls above
        // throws. Any exception from them propagates to the caller, and no partial array is
        // returned.
        return definition0;
    }

    /// <summary>
    /// Builds the VehicleCommunicationBuses export, with weight string "0.817" and integer
    /// 33555981. Apart from the item name and its three matching serialized strings, every metadata
    /// entry is identical to the ones in ahn and aho.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ahp(ComposablePartDefinition part) {
        // The array is allocated on every call, so two calls to ahp return two distinct arrays
        // even though their contents are built from the same constants.
        ExportDefinition[] definition0 = new ExportDefinition[1];

        // The dictionary is created with capacity 16, which matches its sixteen initializer
        // entries, so filling it needs no internal resize. Adding a seventeenth entry still works,
        // but the dictionary then grows. Keep the capacity in step with the entry count when
        // editing.
        definition0[0] = CachingStub0.CreateExportDefinition(
            part, 
            StandardDictionaryGeneratorStub.d(
                "ContractName", 
                "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", 
                "Metadata", 
                new Dictionary<string, object>(16) {
                    { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}VehicleCommunicationBuses" }, 
                    { "ErrorMessage", null }, 
                    { "PaletteIconPath", new string[] {
                            null, 
                        }
                    }, 
                    { "Weight", new double[] {
                            0D, 
                        }
                    }, 
                    { "SmallIconPath", new string[] {
                            null, 
                        }
                    }, 
                    { "BackgroundImagePath", new string[] {
                            null, 
                        }
                    }, 
                    { "TooltipResourceKey", new string[] {
                            null, 
                        }
                    }, 
                    { "ShortNameResourceKey", new string[] {
                            null, 
                        }
                    }, 
                    { "SynonymResourceKeys", new IEnumerable<string>[] {
                            new string[] {
                                }, 
                        }
                    }, 
                    { "ParentCategory", new Type[] {
                            null, 
                        }
                    }, 
                    { "ParentCategories", new IEnumerable<Type>[] {
                            new Type[] {
                                }, 
                        }
                    }, 
                    { "Keys", new IEnumerable<string>[] {
                            new string[] {
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight", 
                                }
                        }
                    }, 
                    { "Types", new IEnumerable<Type>[] {
                            new Type[] {
                                    typeof(string), 
                                    typeof(string), 
                                    typeof(string[]), 
                                    typeof(string), 
                                    typeof(double), 
                                }
                        }
                    }, 
                    { "SerializedValues", new IEnumerable<string>[] {
                            new string[] {
                                    "NationalInstruments.SystemDiagram.Design.PxiVehicleCommunicationBusesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", 
                                    "SDPalette_Vehicle_Communication_Buses", 
                                    "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl", 
                                    "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VehicleCommunicationBusesPaletteCategory_40x40.xml", 
                                    "0.817", 
                                }
                        }
                    }, 
                    { "MetadataErrorMessages", new string[] {
                            "", 
                        }
                    }, 
                    { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }, 
                }, 
                "Accessors", 
                33555981));
        // Every element of this sequence is produced eagerly. A caller that enumerates the result
        // twice gets the same definition object both times, because the array is not rebuilt.
        return definition0;
    }

    /// <summary>
    /// Builds the MachineVision export, with weight string "0.818" and integer 33555982. The third
    /// serialized value, the parent category name, is the same string in all five methods, so all
    /// five items name one shared parent.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ahq(ComposablePartDefinition part) {
        // As an array rather than a list, the result's length is fixed at creation. Writing any
        // index other than 0 would throw IndexOutOfRangeException.
        ExportDefinition[] definition0 = new ExportDefinition[1];

        // The collection initializer calls Add once per entry. Repeating a key such as Weight
        // would therefore throw ArgumentException when the method runs, instead of overwriting the
        // earlier value. Each of the sixteen keys currently appears once.
        definition0[0] = CachingStub0.CreateExportDefinition(
            part, 
            StandardDictionaryGeneratorStub.d(
                "ContractName", 
                "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", 
                "Metadata", 
                new Dictionary<string, object>(16) {
                    { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}MachineVision" }, 
                    { "ErrorMessage", null }, 
                    { "PaletteIconPath", new string[] {
                            null, 
                        }
                    }, 
                    { "Weight", new double[] {
                            0D, 
                        }
                    }, 
                    { "SmallIconPath", new string[] {
                            null, 
                        }
                    }, 
                    { "BackgroundImagePath", new string[] {
                            null, 
                        }
                    }, 
                    { "TooltipResourceKey", new string[] {
                            null, 
                        }
                    }, 
                    { "ShortNameResourceKey", new string[] {
                            null, 
                        }
                    }, 
                    { "SynonymResourceKeys", new IEnumerable<string>[] {
                            new string[] {
                                }, 
                        }
                    }, 
                    { "ParentCategory", new Type[] {
                            null, 
                        }
                    }, 
                    { "ParentCategories", new IEnumerable<Type>[] {
                            new Type[] {
                                }, 
                        }
                    }, 
                    { "Keys", new IEnumerable<string>[] {
                            new string[] {
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight", 
                                }
                        }
                    }, 
                    { "Types", new IEnumerable<Type>[] {
                            new Type[] {
                                    typeof(string), 
                                    typeof(string), 
                                    typeof(string[]), 
                                    typeof(string), 
                                    typeof(double), 
                                }
                        }
                    }, 
                    { "SerializedValues", new IEnumerable<string>[] {
                            new string[] {
                                    "NationalInstruments.SystemDiagram.Design.PxiMachineVisionPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", 
                                    "SDPalette_Machine_Vision", 
                                    "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl", 
                                    "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MachineVisionPaletteCategory_40x40.xml", 
                                    "0.818", 
                                }
                        }
                    }, 
                    { "MetadataErrorMessages", new string[] {
                            "", 
                        }
                    }, 
                    { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }, 
                }, 
                "Accessors", 
                33555982));
        // Materialised, the result always holds exactly one element. A caller that merges the
        // outputs of several of these methods gets one definition per method called.
        return definition0;
    }

    /// <summary>
    /// Builds the MotionControl export, the last of the five, with weight string "0.819" and
    /// integer 33555983, the highest values here. Nothing in this code checks that the weights or
    /// the integers stay unique or increasing across methods, so any new method must keep them
    /// consistent by hand.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ahr(ComposablePartDefinition part) {
        // The array is created fresh on each call, as in the other four methods, and is never
        // stored in a field.
        ExportDefinition[] definition0 = new ExportDefinition[1];

        // PaletteIconPath, SmallIconPath, BackgroundImagePath, TooltipResourceKey,
        // ShortNameResourceKey and ParentCategory each hold a single null. Weight holds a single 0
        // and ParentCategories a single empty Type array. The values actually listed for this item
        // are carried as strings in SerializedValues. There the weight is the dot-separated
        // decimal string "0.819", stored next to its Types entry typeof(double) rather than as a
        // double.
        definition0[0] = CachingStub0.CreateExportDefinition(
            part, 
            StandardDictionaryGeneratorStub.d(
                "ContractName", 
                "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", 
                "Metadata", 
                new Dictionary<string, object>(16) {
                    { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Pxi}MotionControl" }, 
                    { "ErrorMessage", null }, 
                    { "PaletteIconPath", new string[] {
                            null, 
                        }
                    }, 
                    { "Weight", new double[] {
                            0D, 
                        }
                    }, 
                    { "SmallIconPath", new string[] {
                            null, 
                        }
                    }, 
                    { "BackgroundImagePath", new string[] {
                            null, 
                        }
                    }, 
                    { "TooltipResourceKey", new string[] {
                            null, 
                        }
                    }, 
                    { "ShortNameResourceKey", new string[] {
                            null, 
                        }
                    }, 
                    { "SynonymResourceKeys", new IEnumerable<string>[] {
                            new string[] {
                                }, 
                        }
                    }, 
                    { "ParentCategory", new Type[] {
                            null, 
                        }
                    }, 
                    { "ParentCategories", new IEnumerable<Type>[] {
                            new Type[] {
                                }, 
                        }
                    }, 
                    { "Keys", new IEnumerable<string>[] {
                            new string[] {
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", 
                                    "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight", 
                                }
                        }
                    }, 
                    { "Types", new IEnumerable<Type>[] {
                            new Type[] {
                                    typeof(string), 
                                    typeof(string), 
                                    typeof(string[]), 
                                    typeof(string), 
                                    typeof(double), 
                                }
                        }
                    }, 
                    { "SerializedValues", new IEnumerable<string>[] {
                            new string[] {
                                    "NationalInstruments.SystemDiagram.Design.PxiMotionControlPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", 
                                    "SDPalette_Motion_Control", 
                                    "{http://www.ni.com/SystemDesigner/Pxi}DataAcquisitionAndControl", 
                                    "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MotionControlPaletteCategory_40x40.xml", 
                                    "0.819", 
                                }
                        }
                    }, 
                    { "MetadataErrorMessages", new string[] {
                            "", 
                        }
                    }, 
                    { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }, 
                }, 
                "Accessors", 
                33555983));
        // The sequence handed back holds only the MotionControl definition. None of the five
        // methods calls another or combines their results.
        return definition0;
    }
}
