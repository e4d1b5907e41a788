internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Builds the single export that describes the memory catalog entry for partDefinition. Each
    /// call allocates a new result array, a new metadata dictionary and new synonym arrays. Results
    /// from separate calls therefore share no mutable object, and changing one result leaves every
    /// other call's output untouched. The method keeps no state between calls, so it can be called
    /// any number of times and in any order relative to its siblings.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aib(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // One slot is enough because exactly one export is produced. The returned IEnumerable
        // therefore always yields a single element, and that element is whatever the final
        // CreateExportDefinition call returned.
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // target is a second reference to the same array, not a copy, so storing through
        // target[index] fills the array that is later returned as exports.
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] target = exports;
        // index never changes from 0. It addresses the only slot, and any other value would throw
        // IndexOutOfRangeException on the store at the end.
        int index = 0;
        // The part definition is passed through unchanged and unchecked to CreateExportDefinition.
        // This method adds no null handling of its own.
        global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = partDefinition;
        // The two key names and contractName are handed to d as alternating key and value
        // arguments, together with the "Accessors" pair at the end.
        string contractNameKey = "ContractName";
        // The same string is stored again under "ExportTypeIdentity" at the end of the metadata.
        // Editing one without the other would make the two values disagree.
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
        string metadataKey = "Metadata";
        // The capacity of 25 equals the number of Add calls below. That is six name and icon keys,
        // then the synonym-key entry, seven more entries through "Tooltip", and eleven from
        // "FullyQualifiedParentName" through "ExportTypeIdentity", so 6 + 1 + 7 + 11 = 25. The
        // dictionary never has to grow. A new key would still work, but it would trigger a resize.
        global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(25);
        // Dictionary.Add throws ArgumentException on a duplicate key. Every key in this method is
        // distinct, so repeating one while editing would fail each time the method runs, not at
        // compile time.
        metadata.Add("DisplayNameResourceKey", (object)"FpgaCatalogConstants_MemoryDisplayName");
        // The icon paths use the WPF pack URI form. They are stored as plain strings here and are
        // never resolved or validated by this method, so a mistyped path only shows up in whatever
        // code reads this entry.
        metadata.Add("SmallIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddMemory_16x16.png");
        metadata.Add("LargeIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddMemory_32x32.png");
        // Palette, parts-view and icon-view entries all hold the same path string, while the small
        // and large icons point to separate 16x16 and 32x32 images.
        metadata.Add("PaletteIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/MemoryGResourceDoc_32x32.xml");
        metadata.Add("PartsViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/MemoryGResourceDoc_32x32.xml");
        metadata.Add("IconViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/MemoryGResourceDoc_32x32.xml");
        // metadataForKeys is another reference to the same dictionary, so the Add made through it
        // lands in metadata alongside every other entry.
        global::System.Collections.Generic.Dictionary<string, object> metadataForKeys = metadata;
        string synonymKeysKey = "SynonymResourceKeys";
        // Three resource keys here pair up with the three literal synonyms built further down. The
        // counts match in this method, but no code here checks that they match.
        string[] synonymKeys = new string[3];
        synonymKeys[0] = "MemorySynonyms_Memory";
        synonymKeys[1] = "MemorySynonyms_BRAM";
        synonymKeys[2] = "MemorySynonyms_LUT";
        // The array itself is stored, not a copy. Writing to synonymKeys after this point would
        // change what the metadata holds.
        metadataForKeys.Add(synonymKeysKey, (object)synonymKeys);
        // The boxed value is a double. A reader must unbox it as double, because casting this
        // object straight to float or decimal throws InvalidCastException.
        metadata.Add("Weight", (object)0.5);
        // The key is present with a null value. ContainsKey("ErrorMessage") returns true while the
        // value is null, so readers that test only for presence will see an entry with nothing in
        // it.
        metadata.Add("ErrorMessage", (object)null);
        // DisplayName, ShortName and Tooltip all receive this same escaped literal, and
        // DisplayNameResourceKey above is also set for this entry.
        metadata.Add("DisplayName", (object)"\u30e1\u30e2\u30ea");
        metadata.Add("ShortName", (object)"\u30e1\u30e2\u30ea");
        // A third name for the one metadata dictionary. The Synonyms array added through it
        // appears in metadata directly.
        global::System.Collections.Generic.Dictionary<string, object> metadataForSynonyms = metadata;
        string synonymsKey = "Synonyms";
        string[] synonyms = new string[3];
        // The first synonym is the same escaped literal used as the display name, and the other
        // two are plain ASCII terms. This gives three searchable strings in total.
        synonyms[0] = "\u30e1\u30e2\u30ea";
        synonyms[1] = "BRAM";
        synonyms[2] = "LUT";
        metadataForSynonyms.Add(synonymsKey, (object)synonyms);
        metadata.Add("Tooltip", (object)"\u30e1\u30e2\u30ea");
        // Both qualified names use the "{namespace}local" form. The parent value is identical in
        // all eight methods of this class, while the catalog item name differs in each.
        metadata.Add("FullyQualifiedParentName", (object)"{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", (object)null);
        metadata.Add("ShortNameResourceKey", (object)null);
        // The local part after the closing brace, Memory here, is what distinguishes this entry's
        // qualified catalog item name from its siblings.
        metadata.Add("FullyQualifiedCatalogItemName", (object)"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Memory");
        // The model definition type entries are null here and in every sibling method, so readers
        // get a present key with no value.
        metadata.Add("ModelDefinitionTypeLocalName", (object)null);
        metadata.Add("ModelDefinitionTypeNamespace", (object)null);
        // All four context-help entries and ExampleIdentifier are null for every entry built in
        // this class.
        metadata.Add("ContextHelpDomain", (object)null);
        metadata.Add("ContextHelpId", (object)null);
        metadata.Add("ContextHelpMoc", (object)null);
        metadata.Add("ContextHelpDifferentiator", (object)null);
        metadata.Add("ExampleIdentifier", (object)null);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // d receives six arguments that alternate key and value. The whole metadata dictionary
        // becomes the value for "Metadata", and a boxed int becomes the value for "Accessors". The
        // int must be unboxed as int. The d result and the part definition then go to
        // CreateExportDefinition, whose output fills slot 0. If either call throws, nothing is
        // returned.
        target[index] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555510));
        // The filled array is returned as IEnumerable, so a caller sees one export. The metadata
        // dictionary inside it is still the mutable instance built above.
        return exports;
    }

    /// <summary>
    /// Builds the one export for the DRAM memory catalog entry. Its sequence of keys matches the
    /// memory entry's exactly, while its icon paths, resource key, names, two synonyms and catalog
    /// item name differ. It also passes an Accessors integer one higher than the memory entry's.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aic(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The single-slot array again yields exactly one export definition to the caller.
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] target = exports;
        int index = 0;
        global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
        string metadataKey = "Metadata";
        // The two-element synonym arrays do not change the key count. It stays at 25 entries,
        // because each array is stored as one value under one key.
        global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(25);
        // This resource key is set, as in the memory entry, while the four FIFO entries further
        // down leave it null.
        metadata.Add("DisplayNameResourceKey", (object)"FpgaCatalogConstants_DramDisplayName");
        metadata.Add("SmallIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDramMemory_16x16.png");
        metadata.Add("LargeIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDramMemory_32x32.png");
        metadata.Add("PaletteIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/DRAMGResourceDoc_32x32.xml");
        metadata.Add("PartsViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/DRAMGResourceDoc_32x32.xml");
        metadata.Add("IconViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/DRAMGResourceDoc_32x32.xml");
        // This alias and the later metadataForSynonyms both refer to the same dictionary as
        // metadata.
        global::System.Collections.Generic.Dictionary<string, object> metadataForKeys = metadata;
        string synonymKeysKey = "SynonymResourceKeys";
        // Two resource keys here pair with the two literal synonyms built below.
        string[] synonymKeys = new string[2];
        synonymKeys[0] = "DramMemorySynonyms_Memory";
        synonymKeys[1] = "DramMemorySynonyms_DRAM";
        metadataForKeys.Add(synonymKeysKey, (object)synonymKeys);
        // Same boxed double weight as every sibling entry, so no entry in this class ranks above
        // another by this value.
        metadata.Add("Weight", (object)0.5);
        metadata.Add("ErrorMessage", (object)null);
        // The display text is the ASCII prefix DRAM followed by the same escaped text that the
        // memory entry uses alone. ShortName and Tooltip repeat this combined string.
        metadata.Add("DisplayName", (object)"DRAM\u30e1\u30e2\u30ea");
        metadata.Add("ShortName", (object)"DRAM\u30e1\u30e2\u30ea");
        global::System.Collections.Generic.Dictionary<string, object> metadataForSynonyms = metadata;
        string synonymsKey = "Synonyms";
        string[] synonyms = new string[2];
        // The first synonym is the memory entry's display text, not this entry's DisplayName.
        // Searching for that text would match both entries.
        synonyms[0] = "\u30e1\u30e2\u30ea";
        synonyms[1] = "DRAM";
        metadataForSynonyms.Add(synonymsKey, (object)synonyms);
        metadata.Add("Tooltip", (object)"DRAM\u30e1\u30e2\u30ea");
        metadata.Add("FullyQualifiedParentName", (object)"{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", (object)null);
        metadata.Add("ShortNameResourceKey", (object)null);
        // DramMemory is the distinguishing local name. Keeping it distinct from Memory keeps the
        // two catalog item names apart.
        metadata.Add("FullyQualifiedCatalogItemName", (object)"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}DramMemory");
        metadata.Add("ModelDefinitionTypeLocalName", (object)null);
        metadata.Add("ModelDefinitionTypeNamespace", (object)null);
        metadata.Add("ContextHelpDomain", (object)null);
        metadata.Add("ContextHelpId", (object)null);
        metadata.Add("ContextHelpMoc", (object)null);
        metadata.Add("ContextHelpDifferentiator", (object)null);
        metadata.Add("ExampleIdentifier", (object)null);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // Passes 33555511 under "Accessors", one above the memory entry's value. Each method in
        // this class passes a different integer here.
        target[index] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555511));
        return exports;
    }

    /// <summary>
    /// Builds the one export for the register catalog entry. It follows the same key sequence and
    /// capacity as the memory and DRAM entries, but its resource-key and literal synonym arrays
    /// each have a single element.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aid(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] target = exports;
        int index = 0;
        global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
        string metadataKey = "Metadata";
        // The entry count is again exactly 25, because the synonym arrays contribute one key each
        // whatever their length.
        global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(25);
        // Register resource key, set like those of the two memory entries above.
        metadata.Add("DisplayNameResourceKey", (object)"FpgaCatalogConstants_RegisterDisplayName");
        metadata.Add("SmallIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddRegister_16x16.png");
        metadata.Add("LargeIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddRegister_32x32.png");
        metadata.Add("PaletteIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/RegisterGResourceDoc_32x32.xml");
        metadata.Add("PartsViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/RegisterGResourceDoc_32x32.xml");
        metadata.Add("IconViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/RegisterGResourceDoc_32x32.xml");
        global::System.Collections.Generic.Dictionary<string, object> metadataForKeys = metadata;
        string synonymKeysKey = "SynonymResourceKeys";
        // A single resource key, paired with the single literal synonym created below.
        string[] synonymKeys = new string[1];
        synonymKeys[0] = "RegisterSynonyms_Register";
        metadataForKeys.Add(synonymKeysKey, (object)synonymKeys);
        metadata.Add("Weight", (object)0.5);
        metadata.Add("ErrorMessage", (object)null);
        // One escaped literal serves as DisplayName, ShortName, Tooltip and the only synonym, so
        // all four readers see identical text.
        metadata.Add("DisplayName", (object)"\u30ec\u30b8\u30b9\u30bf");
        metadata.Add("ShortName", (object)"\u30ec\u30b8\u30b9\u30bf");
        global::System.Collections.Generic.Dictionary<string, object> metadataForSynonyms = metadata;
        string synonymsKey = "Synonyms";
        // The one-element array holds the display text itself. Synonym search therefore offers
        // nothing beyond the display name for this entry.
        string[] synonyms = new string[1];
        synonyms[0] = "\u30ec\u30b8\u30b9\u30bf";
        metadataForSynonyms.Add(synonymsKey, (object)synonyms);
        metadata.Add("Tooltip", (object)"\u30ec\u30b8\u30b9\u30bf");
        metadata.Add("FullyQualifiedParentName", (object)"{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", (object)null);
        metadata.Add("ShortNameResourceKey", (object)null);
        // Register is the distinguishing local name within the shared catalog namespace.
        metadata.Add("FullyQualifiedCatalogItemName", (object)"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Register");
        metadata.Add("ModelDefinitionTypeLocalName", (object)null);
        metadata.Add("ModelDefinitionTypeNamespace", (object)null);
        metadata.Add("ContextHelpDomain", (object)null);
        metadata.Add("ContextHelpId", (object)null);
        metadata.Add("ContextHelpMoc", (object)null);
        metadata.Add("ContextHelpDifferentiator", (object)null);
        metadata.Add("ExampleIdentifier", (object)null);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // Passes 33555512 under "Accessors", continuing the one-per-method sequence.
        target[index] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555512));
        return exports;
    }

    /// <summary>
    /// Builds the one export for the handshake catalog entry. Its metadata follows the register
    /// entry's shape, with single-element synonym arrays and a set display-name resource key, but
    /// with its own icons, text and catalog item name.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aie(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] target = exports;
        int index = 0;
        global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
        string metadataKey = "Metadata";
        // As in its siblings, 25 Adds follow, matching this capacity.
        global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(25);
        metadata.Add("DisplayNameResourceKey", (object)"FpgaCatalogConstants_HandshakeDisplayName");
        metadata.Add("SmallIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddHandshake_16x16.png");
        metadata.Add("LargeIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddHandshake_32x32.png");
        metadata.Add("PaletteIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/HandshakeGResourceDoc_32x32.xml");
        metadata.Add("PartsViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/HandshakeGResourceDoc_32x32.xml");
        metadata.Add("IconViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/HandshakeGResourceDoc_32x32.xml");
        global::System.Collections.Generic.Dictionary<string, object> metadataForKeys = metadata;
        string synonymKeysKey = "SynonymResourceKeys";
        // A single resource key, paired with the single literal synonym below.
        string[] synonymKeys = new string[1];
        synonymKeys[0] = "HandshakeSynonyms_Handshake";
        metadataForKeys.Add(synonymKeysKey, (object)synonymKeys);
        metadata.Add("Weight", (object)0.5);
        metadata.Add("ErrorMessage", (object)null);
        // DisplayName, ShortName, Tooltip and the one synonym all reuse this escaped literal.
        metadata.Add("DisplayName", (object)"\u30cf\u30f3\u30c9\u30b7\u30a7\u30a4\u30af");
        metadata.Add("ShortName", (object)"\u30cf\u30f3\u30c9\u30b7\u30a7\u30a4\u30af");
        global::System.Collections.Generic.Dictionary<string, object> metadataForSynonyms = metadata;
        string synonymsKey = "Synonyms";
        // The sole synonym repeats the display text, as in the register entry.
        string[] synonyms = new string[1];
        synonyms[0] = "\u30cf\u30f3\u30c9\u30b7\u30a7\u30a4\u30af";
        metadataForSynonyms.Add(synonymsKey, (object)synonyms);
        metadata.Add("Tooltip", (object)"\u30cf\u30f3\u30c9\u30b7\u30a7\u30a4\u30af");
        metadata.Add("FullyQualifiedParentName", (object)"{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", (object)null);
        metadata.Add("ShortNameResourceKey", (object)null);
        // Handshake is the distinguishing local name for this entry.
        metadata.Add("FullyQualifiedCatalogItemName", (object)"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Handshake");
        metadata.Add("ModelDefinitionTypeLocalName", (object)null);
        metadata.Add("ModelDefinitionTypeNamespace", (object)null);
        metadata.Add("ContextHelpDomain", (object)null);
        metadata.Add("ContextHelpId", (object)null);
        metadata.Add("ContextHelpMoc", (object)null);
        metadata.Add("ContextHelpDifferentiator", (object)null);
        metadata.Add("ExampleIdentifier", (object)null);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // Passes 33555513 under "Accessors".
        target[index] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555513));
        return exports;
    }

    /// <summary>
    /// Builds the one export for the target-to-host FIFO catalog entry. Unlike the four entries
    /// above, it leaves both resource keys null and adds the synonym entries directly rather than
    /// through alias variables. It still adds the same 25 keys.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aif(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] target = exports;
        int index = 0;
        global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
        string metadataKey = "Metadata";
        // The count is still 25, because SynonymResourceKeys and Synonyms are each added once,
        // directly.
        global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(25);
        // A null resource key, unlike the four entries above. Readers must fall back on the
        // literal DisplayName for this entry.
        metadata.Add("DisplayNameResourceKey", (object)null);
        metadata.Add("SmallIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddTargetToHostFifo_16x16");
        metadata.Add("LargeIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddTargetToHostFifo_32x32");
        // This FIFOUp path is shared with the peer-to-peer writer entry, and FIFODown serves the
        // other two FIFO entries.
        metadata.Add("PaletteIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOUpGResourceDoc_32x32.xml");
        metadata.Add("PartsViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOUpGResourceDoc_32x32.xml");
        metadata.Add("IconViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOUpGResourceDoc_32x32.xml");
        // Null rather than an empty array. Code reading this key has to handle null, whereas the
        // Synonyms value below is a non-null empty array.
        metadata.Add("SynonymResourceKeys", (object)null);
        metadata.Add("Weight", (object)0.5);
        metadata.Add("ErrorMessage", (object)null);
        // The escaped literal ends in ASCII FIFO and is reused for ShortName and Tooltip.
        metadata.Add("DisplayName", (object)"\u30bf\u30fc\u30b2\u30c3\u30c8\u304b\u3089\u30db\u30b9\u30c8FIFO");
        metadata.Add("ShortName", (object)"\u30bf\u30fc\u30b2\u30c3\u30c8\u304b\u3089\u30db\u30b9\u30c8FIFO");
        // An empty string array, Length 0, so enumerating the synonyms yields nothing without any
        // null check.
        metadata.Add("Synonyms", (object)new global::System.String[0]);
        metadata.Add("Tooltip", (object)"\u30bf\u30fc\u30b2\u30c3\u30c8\u304b\u3089\u30db\u30b9\u30c8FIFO");
        metadata.Add("FullyQualifiedParentName", (object)"{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", (object)null);
        metadata.Add("ShortNameResourceKey", (object)null);
        // TargetToHostFifo is the distinguishing local name.
        metadata.Add("FullyQualifiedCatalogItemName", (object)"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}TargetToHostFifo");
        metadata.Add("ModelDefinitionTypeLocalName", (object)null);
        metadata.Add("ModelDefinitionTypeNamespace", (object)null);
        metadata.Add("ContextHelpDomain", (object)null);
        metadata.Add("ContextHelpId", (object)null);
        metadata.Add("ContextHelpMoc", (object)null);
        metadata.Add("ContextHelpDifferentiator", (object)null);
        metadata.Add("ExampleIdentifier", (object)null);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // Passes 33555514 under "Accessors".
        target[index] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555514));
        return exports;
    }

    /// <summary>
    /// Builds the one export for the host-to-target FIFO catalog entry, using the same direct-Add
    /// shape as the target-to-host entry. It has a null resource key, null synonym keys and an
    /// empty synonym array.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aig(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] target = exports;
        int index = 0;
        global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
        string metadataKey = "Metadata";
        // As in the other FIFO entries, 25 Adds follow, matching the capacity.
        global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(25);
        metadata.Add("DisplayNameResourceKey", (object)null);
        metadata.Add("SmallIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddHostToTargetFifo_16x16");
        metadata.Add("LargeIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddHostToTargetFifo_32x32");
        // FIFODown palette image, also used by the peer-to-peer reader entry.
        metadata.Add("PaletteIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFODownGResourceDoc_32x32.xml");
        metadata.Add("PartsViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFODownGResourceDoc_32x32.xml");
        metadata.Add("IconViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFODownGResourceDoc_32x32.xml");
        // Null synonym resource keys, with an empty array for Synonyms two entries later, as in
        // the other FIFO entries.
        metadata.Add("SynonymResourceKeys", (object)null);
        metadata.Add("Weight", (object)0.5);
        metadata.Add("ErrorMessage", (object)null);
        // The escaped display text is repeated for ShortName and Tooltip.
        metadata.Add("DisplayName", (object)"\u30db\u30b9\u30c8\u304b\u3089\u30bf\u30fc\u30b2\u30c3\u30c8FIFO");
        metadata.Add("ShortName", (object)"\u30db\u30b9\u30c8\u304b\u3089\u30bf\u30fc\u30b2\u30c3\u30c8FIFO");
        // An empty array rather than null, so readers can iterate it directly.
        metadata.Add("Synonyms", (object)new global::System.String[0]);
        metadata.Add("Tooltip", (object)"\u30db\u30b9\u30c8\u304b\u3089\u30bf\u30fc\u30b2\u30c3\u30c8FIFO");
        metadata.Add("FullyQualifiedParentName", (object)"{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", (object)null);
        metadata.Add("ShortNameResourceKey", (object)null);
        // HostToTargetFifo is the distinguishing local name.
        metadata.Add("FullyQualifiedCatalogItemName", (object)"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}HostToTargetFifo");
        metadata.Add("ModelDefinitionTypeLocalName", (object)null);
        metadata.Add("ModelDefinitionTypeNamespace", (object)null);
        metadata.Add("ContextHelpDomain", (object)null);
        metadata.Add("ContextHelpId", (object)null);
        metadata.Add("ContextHelpMoc", (object)null);
        metadata.Add("ContextHelpDifferentiator", (object)null);
        metadata.Add("ExampleIdentifier", (object)null);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // Passes 33555515 under "Accessors".
        target[index] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555515));
        return exports;
    }

    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aih(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] target = exports;
        int index = 0;
        global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
        string metadataKey = "Metadata";
        // Again exactly 25 entries.
        global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(25);
        metadata.Add("DisplayNameResourceKey", (object)null);
        metadata.Add("SmallIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddPeerToPeerReaderFifo_16x16");
        metadata.Add("LargeIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddPeerToPeerReaderFifo_32x32");
        // Shares the FIFODown palette path with the host-to-target entry.
        metadata.Add("PaletteIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFODownGResourceDoc_32x32.xml");
        metadata.Add("PartsViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFODownGResourceDoc_32x32.xml");
        metadata.Add("IconViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFODownGResourceDoc_32x32.xml");
        // Null here, while Synonyms below is an empty array. The two keys need different handling
        // by readers.
        metadata.Add("SynonymResourceKeys", (object)null);
        metadata.Add("Weight", (object)0.5);
        metadata.Add("ErrorMessage", (object)null);
        metadata.Add("DisplayName", (object)"ピアツーピアリーダFIFO");
        metadata.Add("ShortName", (object)"ピアツーピアリーダFIFO");
        // Zero-length synonym array.
        metadata.Add("Synonyms", (object)new global::System.String[0]);
        metadata.Add("Tooltip", (object)"ピアツーピアリーダFIFO");
        metadata.Add("FullyQualifiedParentName", (object)"{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", (object)null);
        metadata.Add("ShortNameResourceKey", (object)null);
        // PeerToPeerReaderFifo is the distinguishing local name.
        metadata.Add("FullyQualifiedCatalogItemName", (object)"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}PeerToPeerReaderFifo");
        metadata.Add("ModelDefinitionTypeLocalName", (object)null);
        metadata.Add("ModelDefinitionTypeNamespace", (object)null);
        metadata.Add("ContextHelpDomain", (object)null);
        metadata.Add("ContextHelpId", (object)null);
        metadata.Add("ContextHelpMoc", (object)null);
        metadata.Add("ContextHelpDifferentiator", (object)null);
        metadata.Add("ExampleIdentifier", (object)null);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // Passes 33555516 under "Accessors".
        target[index] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555516));
        return exports;
    }

    /// <summary>
    /// Builds the one export for the peer-to-peer writer FIFO catalog entry, the reader's
    /// counterpart. It pairs with the FIFOUp palette image and otherwise has the same null and
    /// empty settings as the other three FIFO entries.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aii(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] target = exports;
        int index = 0;
        global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
        string metadataKey = "Metadata";
        // The capacity again equals the 25 Adds that follow.
        global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(25);
        metadata.Add("DisplayNameResourceKey", (object)null);
        metadata.Add("SmallIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddPeerToPeerWriterFifo_16x16");
        metadata.Add("LargeIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddPeerToPeerWriterFifo_32x32");
        // Shares the FIFOUp palette path with the target-to-host entry.
        metadata.Add("PaletteIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOUpGResourceDoc_32x32.xml");
        metadata.Add("PartsViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOUpGResourceDoc_32x32.xml");
        metadata.Add("IconViewIconPath", (object)"pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOUpGResourceDoc_32x32.xml");
        // Null synonym resource keys, as in every FIFO entry.
        metadata.Add("SynonymResourceKeys", (object)null);
        metadata.Add("Weight", (object)0.5);
        metadata.Add("ErrorMessage", (object)null);
        // The same literal display text is stored for DisplayName, ShortName and Tooltip.
        metadata.Add("DisplayName", (object)"ピアツーピアライタFIFO");
        metadata.Add("ShortName", (object)"ピアツーピアライタFIFO");
        // Empty synonym array, so no extra search terms.
        metadata.Add("Synonyms", (object)new global::System.String[0]);
        metadata.Add("Tooltip", (object)"ピアツーピアライタFIFO");
        metadata.Add("FullyQualifiedParentName", (object)"{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", (object)null);
        metadata.Add("ShortNameResourceKey", (object)null);
        // PeerToPeerWriterFifo is the distinguishing local name.
        metadata.Add("FullyQualifiedCatalogItemName", (object)"{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}PeerToPeerWriterFifo");
        metadata.Add("ModelDefinitionTypeLocalName", (object)null);
        metadata.Add("ModelDefinitionTypeNamespace", (object)null);
        metadata.Add("ContextHelpDomain", (object)null);
        metadata.Add("ContextHelpId", (object)null);
        metadata.Add("ContextHelpMoc", (object)null);
        metadata.Add("ContextHelpDifferentiator", (object)null);
        metadata.Add("ExampleIdentifier", (object)null);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // Passes 33555517, the last of the consecutive values 33555510 through 33555517 that the
        // eight methods pass, one each. Reusing a value would remove the difference between two
        // entries' "Accessors" arguments.
        target[index] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555517));
        return exports;
    }
}
