internal static partial class ExportsDefinitions0 {
  /// <summary>
  /// agi takes no decisions of its own. It passes the incoming partDefinition, a constant contract
  /// name, a constant metadata dictionary and a constant accessor value to
  /// CachingStub0.CreateExportDefinition, and wraps that single result in a new one-element array,
  /// so each call returns a fresh array holding exactly one ExportDefinition. The category it
  /// describes has an ExpandedItemName ending in GPIBSerialAndEthernet. That same braced name is
  /// the serialized ParentCategories value in agj, agk and agl, so renaming it here without
  /// changing those three methods would leave them pointing at a parent that no longer matches.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
                                                                                                                                                                      // The arguments to StandardDictionaryGeneratorStub.d
                                                                                                                                                                      // alternate between names and values: ContractName
                                                                                                                                                                      // and its string, Metadata and its dictionary, then
                                                                                                                                                                      // Accessors and a boxed integer. The Metadata
                                                                                                                                                                      // dictionary is created with capacity 16 and holds
                                                                                                                                                                      // exactly 16 entries, so it fills without growing;
                                                                                                                                                                      // adding an entry should raise that number to keep
                                                                                                                                                                      // it so. Keys, Types and SerializedValues are
                                                                                                                                                                      // parallel arrays of five, read by position:
                                                                                                                                                                      // AssemblyType, DisplayName, ParentCategories,
                                                                                                                                                                      // PaletteIconPath and Weight. Every serialized value
                                                                                                                                                                      // is a string, even where Types lists double or
                                                                                                                                                                      // string[]. Reordering one array without the other
                                                                                                                                                                      // two pairs every value with the wrong key.
                                                                                                                                                                      return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                                                                                                                                                                               CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", 
              "Metadata", 
                          new System.Collections.Generic.Dictionary<string, object>(16) {
                              {"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}GPIBSerialAndEthernet"}, 
                              {"ErrorMessage", null}, 
                              {"PaletteIconPath", new string[] {
                                      null}}, 
                              {"SmallIconPath", new string[] {
                                      null}}, 
                              {"BackgroundImagePath", new string[] {
                                      null}}, 
                              {"Weight", new double[] {
                                      0.000000}}, 
                              {"TooltipResourceKey", new string[] {
                                      null}}, 
                              {"ShortNameResourceKey", new string[] {
                                      null}}, 
                              {"SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {}}}, 
                              {"ParentCategory", new System.Type[] {
                                      null}}, 
                              {"ParentCategories", new System.Collections.Generic.IEnumerable<System.Type>[] {
                                      new System.Type[] {}}}, 
                              {"Keys", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {
                                          "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight", 
                                          }}}, 
                              {"Types", new System.Collections.Generic.IEnumerable<System.Type>[] {
                                      new System.Type[] {
                                          typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double), 
                                          }}}, 
                              {"SerializedValues", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {
                                          "NationalInstruments.SystemDiagram.Design.DesktopGPIBSerialAndEthernetPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Gpib__Serial__and_Ethernet", "{http://www.ni.com/SystemDesigner/Desktop}ElectronicTestAndInstrumentation", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GPIBSerialAndEthernetPaletteCategory_40x40.xml", "0.261", 
                                          }}}, 
                              {"MetadataErrorMessages", new string[] {
                                      ""}}, 
                              {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"}}, "Accessors", (object)33555862))
                                                                                                                                                                           };
                                                                                                                                                                  }
                                                                                                                                                                  /// <summary>
                                                                                                                                                                  /// agj follows the same pattern as agi for the
                                                                                                                                                                  /// category whose ExpandedItemName ends in GPIB. Its
                                                                                                                                                                  /// serialized ParentCategories value names the
                                                                                                                                                                  /// category built by agi. Its serialized Weight is
                                                                                                                                                                  /// 0.2611, just above the parent's 0.261 and below
                                                                                                                                                                  /// agk's 0.2612 and agl's 0.2613. Comparing by that
                                                                                                                                                                  /// value therefore always keeps GPIB, Serial and
                                                                                                                                                                  /// Ethernet in that sequence relative to one another.
                                                                                                                                                                  /// The separate top-level Weight entry stays 0.0
                                                                                                                                                                  /// here, as in every method of this class, and is a
                                                                                                                                                                  /// different dictionary entry from the serialized
                                                                                                                                                                  /// Weight text.
                                                                                                                                                                  /// </summary>
                                                                                                                                                                  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
                                                                                                                                                                      // Compared with agi, only a few values change:
                                                                                                                                                                      // ExpandedItemName, the five serialized values, and
                                                                                                                                                                      // the Accessors integer. The serialized values are
                                                                                                                                                                      // the assembly-qualified AssemblyType, the
                                                                                                                                                                      // DisplayName resource key, ParentCategories, the
                                                                                                                                                                      // pack URI of a 40x40 XML image, and Weight. Every
                                                                                                                                                                      // other entry is identical, including the null or
                                                                                                                                                                      // empty one-element arrays and ExportTypeIdentity.
                                                                                                                                                                      // The Accessors value 33555863 is exactly one more
                                                                                                                                                                      // than agi's 33555862. The code here does not
                                                                                                                                                                      // interpret it and passes it through unchanged, so
                                                                                                                                                                      // any edit to it must keep it matched with whatever
                                                                                                                                                                      // reads it.
                                                                                                                                                                      return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                                                                                                                                                                               CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", 
              "Metadata", 
                          new System.Collections.Generic.Dictionary<string, object>(16) {
                              {"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}GPIB"}, 
                              {"ErrorMessage", null}, 
                              {"PaletteIconPath", new string[] {
                                      null}}, 
                              {"SmallIconPath", new string[] {
                                      null}}, 
                              {"BackgroundImagePath", new string[] {
                                      null}}, 
                              {"Weight", new double[] {
                                      0.000000}}, 
                              {"TooltipResourceKey", new string[] {
                                      null}}, 
                              {"ShortNameResourceKey", new string[] {
                                      null}}, 
                              {"SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {}}}, 
                              {"ParentCategory", new System.Type[] {
                                      null}}, 
                              {"ParentCategories", new System.Collections.Generic.IEnumerable<System.Type>[] {
                                      new System.Type[] {}}}, 
                              {"Keys", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {
                                          "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight", 
                                          }}}, 
                              {"Types", new System.Collections.Generic.IEnumerable<System.Type>[] {
                                      new System.Type[] {
                                          typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double), 
                                          }}}, 
                              {"SerializedValues", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {
                                          "NationalInstruments.SystemDiagram.Design.DesktopGPIBPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Gpib", "{http://www.ni.com/SystemDesigner/Desktop}GPIBSerialAndEthernet", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GPIBPaletteCategory_40x40.xml", "0.2611", 
                                          }}}, 
                              {"MetadataErrorMessages", new string[] {
                                      ""}}, 
                              {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"}}, "Accessors", (object)33555863))
                                                                                                                                                                           };
                                                                                                                                                                  }
                                                                                                                                                                  /// <summary>
                                                                                                                                                                  /// agk builds the export for the category whose
                                                                                                                                                                  /// ExpandedItemName ends in Serial, the second of the
                                                                                                                                                                  /// three children of agi's category. Its serialized
                                                                                                                                                                  /// Weight is 0.2612, which places it between agj's
                                                                                                                                                                  /// 0.2611 and agl's 0.2613. Moving Serial ahead of
                                                                                                                                                                  /// GPIB would only need its weight lowered below
                                                                                                                                                                  /// 0.2611 but kept above the parent's 0.261, for
                                                                                                                                                                  /// example 0.26105. No other method has to change for
                                                                                                                                                                  /// that. As with every method here, partDefinition is
                                                                                                                                                                  /// forwarded as given and not checked.
                                                                                                                                                                  /// </summary>
                                                                                                                                                                  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
                                                                                                                                                                      // ExportTypeIdentity repeats the ContractName string
                                                                                                                                                                      // exactly, in this method and in every other method
                                                                                                                                                                      // of the class, so changing the contract means
                                                                                                                                                                      // changing both in step. The top-level
                                                                                                                                                                      // PaletteIconPath, SmallIconPath,
                                                                                                                                                                      // BackgroundImagePath, TooltipResourceKey and
                                                                                                                                                                      // ShortNameResourceKey entries each hold a
                                                                                                                                                                      // one-element array containing null. The icon path
                                                                                                                                                                      // that is actually given lives only in
                                                                                                                                                                      // SerializedValues, as the pack URI of
                                                                                                                                                                      // SerialPaletteCategory_40x40.xml. Filling one of
                                                                                                                                                                      // these places does not fill the other.
                                                                                                                                                                      return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                                                                                                                                                                               CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", 
              "Metadata", 
                          new System.Collections.Generic.Dictionary<string, object>(16) {
                              {"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}Serial"}, 
                              {"ErrorMessage", null}, 
                              {"PaletteIconPath", new string[] {
                                      null}}, 
                              {"SmallIconPath", new string[] {
                                      null}}, 
                              {"BackgroundImagePath", new string[] {
                                      null}}, 
                              {"Weight", new double[] {
                                      0.000000}}, 
                              {"TooltipResourceKey", new string[] {
                                      null}}, 
                              {"ShortNameResourceKey", new string[] {
                                      null}}, 
                              {"SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {}}}, 
                              {"ParentCategory", new System.Type[] {
                                      null}}, 
                              {"ParentCategories", new System.Collections.Generic.IEnumerable<System.Type>[] {
                                      new System.Type[] {}}}, 
                              {"Keys", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {
                                          "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight", 
                                          }}}, 
                              {"Types", new System.Collections.Generic.IEnumerable<System.Type>[] {
                                      new System.Type[] {
                                          typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double), 
                                          }}}, 
                              {"SerializedValues", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {
                                          "NationalInstruments.SystemDiagram.Design.DesktopSerialPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Serial", "{http://www.ni.com/SystemDesigner/Desktop}GPIBSerialAndEthernet", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SerialPaletteCategory_40x40.xml", "0.2612", 
                                          }}}, 
                              {"MetadataErrorMessages", new string[] {
                                      ""}}, 
                              {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"}}, "Accessors", (object)33555864))
                                                                                                                                                                           };
                                                                                                                                                                  }
                                                                                                                                                                  /// <summary>
                                                                                                                                                                  /// agl builds the export for the category whose
                                                                                                                                                                  /// ExpandedItemName ends in Ethernet, the last of the
                                                                                                                                                                  /// three siblings under agi's category. Its
                                                                                                                                                                  /// serialized Weight of 0.2613 is the highest of the
                                                                                                                                                                  /// three. A fourth sibling meant to follow Ethernet
                                                                                                                                                                  /// would need the same parent name and a weight above
                                                                                                                                                                  /// 0.2613, such as 0.2614. It would also need its own
                                                                                                                                                                  /// method built the same way, returning its own
                                                                                                                                                                  /// one-element array.
                                                                                                                                                                  /// </summary>
                                                                                                                                                                  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
                                                                                                                                                                      // The first serialized value is an
                                                                                                                                                                      // assembly-qualified type name, following the
                                                                                                                                                                      // standard .NET format of type name, assembly,
                                                                                                                                                                      // culture and public key token. Renaming or moving
                                                                                                                                                                      // DesktopEthernetPaletteCategory therefore means
                                                                                                                                                                      // updating this string to match. The second value,
                                                                                                                                                                      // SDPalette_Ethernet, is a display-name resource key
                                                                                                                                                                      // rather than visible text. The Accessors value here
                                                                                                                                                                      // is 33555865, continuing the run of consecutive
                                                                                                                                                                      // integers that starts at agi's 33555862.
                                                                                                                                                                      return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                                                                                                                                                                               CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", 
              "Metadata", 
                          new System.Collections.Generic.Dictionary<string, object>(16) {
                              {"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}Ethernet"}, 
                              {"ErrorMessage", null}, 
                              {"PaletteIconPath", new string[] {
                                      null}}, 
                              {"SmallIconPath", new string[] {
                                      null}}, 
                              {"BackgroundImagePath", new string[] {
                                      null}}, 
                              {"Weight", new double[] {
                                      0.000000}}, 
                              {"TooltipResourceKey", new string[] {
                                      null}}, 
                              {"ShortNameResourceKey", new string[] {
                                      null}}, 
                              {"SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {}}}, 
                              {"ParentCategory", new System.Type[] {
                                      null}}, 
                              {"ParentCategories", new System.Collections.Generic.IEnumerable<System.Type>[] {
                                      new System.Type[] {}}}, 
                              {"Keys", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {
                                          "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight", 
                                          }}}, 
                              {"Types", new System.Collections.Generic.IEnumerable<System.Type>[] {
                                      new System.Type[] {
                                          typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double), 
                                          }}}, 
                              {"SerializedValues", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {
                                          "NationalInstruments.SystemDiagram.Design.DesktopEthernetPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Ethernet", "{http://www.ni.com/SystemDesigner/Desktop}GPIBSerialAndEthernet", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/EthernetPaletteCategory_40x40.xml", "0.2613", 
                                          }}}, 
                              {"MetadataErrorMessages", new string[] {
                                      ""}}, 
                              {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"}}, "Accessors", (object)33555865))
                                                                                                                                                                           };
                                                                                                                                                                  }
                                                                                                                                                                  /// <summary>
                                                                                                                                                                  /// agm builds the export for the category whose
                                                                                                                                                                  /// ExpandedItemName ends in Synchronization. Unlike
                                                                                                                                                                  /// agj, agk and agl, its serialized ParentCategories
                                                                                                                                                                  /// value names a category ending in Devices, not
                                                                                                                                                                  /// GPIBSerialAndEthernet, so it is not part of that
                                                                                                                                                                  /// group. Its serialized Weight of 0.27 is compared
                                                                                                                                                                  /// against categories sharing that Devices parent,
                                                                                                                                                                  /// none of which are built in this class. It returns
                                                                                                                                                                  /// a fresh one-element array in the same way as the
                                                                                                                                                                  /// other four methods.
                                                                                                                                                                  /// </summary>
                                                                                                                                                                  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
                                                                                                                                                                      // The layout is unchanged from the other methods: a
                                                                                                                                                                      // ContractName and an identical ExportTypeIdentity,
                                                                                                                                                                      // a 16-entry Metadata dictionary, and parallel
                                                                                                                                                                      // five-entry Keys, Types and SerializedValues
                                                                                                                                                                      // arrays. Only ExpandedItemName, the serialized type
                                                                                                                                                                      // name, the SDPalette_Synchronization key, the
                                                                                                                                                                      // parent name, the image URI and the weight differ.
                                                                                                                                                                      // The Accessors value 33555866 ends the run of five
                                                                                                                                                                      // consecutive integers used across agi to agm, each
                                                                                                                                                                      // method holding a different one.
                                                                                                                                                                      return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                                                                                                                                                                               CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", 
              "Metadata", 
                          new System.Collections.Generic.Dictionary<string, object>(16) {
                              {"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}Synchronization"}, 
                              {"ErrorMessage", null}, 
                              {"PaletteIconPath", new string[] {
                                      null}}, 
                              {"SmallIconPath", new string[] {
                                      null}}, 
                              {"BackgroundImagePath", new string[] {
                                      null}}, 
                              {"Weight", new double[] {
                                      0.000000}}, 
                              {"TooltipResourceKey", new string[] {
                                      null}}, 
                              {"ShortNameResourceKey", new string[] {
                                      null}}, 
                              {"SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {}}}, 
                              {"ParentCategory", new System.Type[] {
                                      null}}, 
                              {"ParentCategories", new System.Collections.Generic.IEnumerable<System.Type>[] {
                                      new System.Type[] {}}}, 
                              {"Keys", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {
                                          "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight", 
                                          }}}, 
                              {"Types", new System.Collections.Generic.IEnumerable<System.Type>[] {
                                      new System.Type[] {
                                          typeof (string), typeof (string), typeof (string[]), typeof (string), typeof (double), 
                                          }}}, 
                              {"SerializedValues", new System.Collections.Generic.IEnumerable<string>[] {
                                      new string[] {
                                          "NationalInstruments.SystemDiagram.Design.DesktopSynchronizationPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Synchronization", "{http://www.ni.com/SystemDesigner/Desktop}Devices", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SynchronizationPaletteCategory_40x40.xml", "0.27", 
                                          }}}, 
                              {"MetadataErrorMessages", new string[] {
                                      ""}}, 
                              {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"}}, "Accessors", (object)33555866))
                                                                                                                                                                           };
                                                                                                                                                                  }
}
