/*
 * Builds the export definitions through which eight catalog items (memory, DRAM, register,
 * handshake and four FIFO kinds) are offered under the ICatalogItemDisplayInfo contract. Each
 * internal static method takes a ComposablePartDefinition and fills a fresh 25-entry metadata
 * dictionary of names, tooltips, synonyms, icon paths and null placeholders. It then passes that
 * dictionary, the contract name and an Accessors number to StandardDictionaryGeneratorStub.d, and
 * hands the result with the part to CachingStub0.CreateExportDefinition. The methods share no
 * fields and keep no state between calls, so they can run in any order and any number of times,
 * each time building new objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Describes the memory item. Its three SynonymResourceKeys line up with its three literal
    /// Synonyms. DisplayName, ShortName and Tooltip all hold the same localized text, so an edit to
    /// one of them usually needs the same edit in the other two.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aib(ComposablePartDefinition part)
    {
        // Sized for exactly one export, because the part publishes a single contract. A second
        // export would need a larger array and a second CreateExportDefinition call filling the
        // new slot.
        ExportDefinition[] exports = new ExportDefinition[1];
        // The capacity of 25 equals the number of entries below, so filling the dictionary never
        // triggers a resize. A collection initializer calls Add for each entry, so a repeated key
        // throws ArgumentException at run time. Keys with no value for this item are still added
        // with null rather than left out, so every method produces the same key set.
        Dictionary<String,Object> metadata = new Dictionary<String,Object>(25)
        {
            { "DisplayNameResourceKey", "FpgaCatalogConstants_MemoryDisplayName" },
            { "SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddMemory_16x16.png" },
            { "LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddMemory_32x32.png" },
            { "PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/MemoryGResourceDoc_32x32.xml" },
            { "PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/MemoryGResourceDoc_32x32.xml" },
            { "IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/MemoryGResourceDoc_32x32.xml" },
            { "SynonymResourceKeys", new String[] { "MemorySynonyms_Memory", "MemorySynonyms_BRAM", "MemorySynonyms_LUT" } },
            { "Weight", 0.5 },
            { "ErrorMessage", null },
            { "DisplayName", "存储器" },
            { "ShortName", "存储器" },
            { "Synonyms", new String[] { "存储器", "BRAM", "LUT" } },
            { "Tooltip", "存储器" },
            { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette" },
            { "TooltipResourceKey", null },
            { "ShortNameResourceKey", null },
            { "FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Memory" },
            { "ModelDefinitionTypeLocalName", null },
            { "ModelDefinitionTypeNamespace", null },
            { "ContextHelpDomain", null },
            { "ContextHelpId", null },
            { "ContextHelpMoc", null },
            { "ContextHelpDifferentiator", null },
            { "ExampleIdentifier", null },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" }
        };
        // The ContractName here and the ExportTypeIdentity entry in the metadata hold the same
        // interface name, and the two must be kept equal when either changes. Accessors is
        // 33555510 in this method, and each later method passes the next number up, ending at
        // 33555517 in aii, so no two methods share a value. The part argument is used only here,
        // passed straight through.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555510));
        // Returns the array itself as the sequence. Callers always get exactly one element, never
        // an empty sequence.
        return exports;
    }

    /// <summary>
    /// Describes the DRAM item in the same layout as aib. Here two SynonymResourceKeys pair with
    /// two Synonyms. The first synonym is the same text as aib's first synonym, so a search on it
    /// matches both items.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aic(ComposablePartDefinition part)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        // Only the item-specific values differ from aib: the resource key, the DRAM icon and
        // palette images, and the catalog item name ending in DramMemory. Weight stays at 0.5 and
        // ErrorMessage stays null, as in every method here.
        Dictionary<String,Object> metadata = new Dictionary<String,Object>(25)
        {
            { "DisplayNameResourceKey", "FpgaCatalogConstants_DramDisplayName" },
            { "SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDramMemory_16x16.png" },
            { "LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDramMemory_32x32.png" },
            { "PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/DRAMGResourceDoc_32x32.xml" },
            { "PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/DRAMGResourceDoc_32x32.xml" },
            { "IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/DRAMGResourceDoc_32x32.xml" },
            { "SynonymResourceKeys", new String[] { "DramMemorySynonyms_Memory", "DramMemorySynonyms_DRAM" } },
            { "Weight", 0.5 },
            { "ErrorMessage", null },
            { "DisplayName", "DRAM存储器" },
            { "ShortName", "DRAM存储器" },
            { "Synonyms", new String[] { "存储器", "DRAM" } },
            { "Tooltip", "DRAM存储器" },
            { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette" },
            { "TooltipResourceKey", null },
            { "ShortNameResourceKey", null },
            { "FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}DramMemory" },
            { "ModelDefinitionTypeLocalName", null },
            { "ModelDefinitionTypeNamespace", null },
            { "ContextHelpDomain", null },
            { "ContextHelpId", null },
            { "ContextHelpMoc", null },
            { "ContextHelpDifferentiator", null },
            { "ExampleIdentifier", null },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" }
        };
        // Accessors 33555511, one above aib. It keeps the same contract name as every other method
        // here.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555511));
        return exports;
    }

    /// <summary>
    /// Describes the register item. It has a single synonym resource key and a single synonym,
    /// where the memory items have two or three.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aid(ComposablePartDefinition part)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        // The DisplayNameResourceKey and the three Register image paths are what mark this entry
        // apart. The nulled context-help and model-definition keys match those in every other
        // method in the class.
        Dictionary<String,Object> metadata = new Dictionary<String,Object>(25)
        {
            { "DisplayNameResourceKey", "FpgaCatalogConstants_RegisterDisplayName" },
            { "SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddRegister_16x16.png" },
            { "LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddRegister_32x32.png" },
            { "PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/RegisterGResourceDoc_32x32.xml" },
            { "PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/RegisterGResourceDoc_32x32.xml" },
            { "IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/RegisterGResourceDoc_32x32.xml" },
            { "SynonymResourceKeys", new String[] { "RegisterSynonyms_Register" } },
            { "Weight", 0.5 },
            { "ErrorMessage", null },
            { "DisplayName", "寄存器" },
            { "ShortName", "寄存器" },
            { "Synonyms", new String[] { "寄存器" } },
            { "Tooltip", "寄存器" },
            { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette" },
            { "TooltipResourceKey", null },
            { "ShortNameResourceKey", null },
            { "FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Register" },
            { "ModelDefinitionTypeLocalName", null },
            { "ModelDefinitionTypeNamespace", null },
            { "ContextHelpDomain", null },
            { "ContextHelpId", null },
            { "ContextHelpMoc", null },
            { "ContextHelpDifferentiator", null },
            { "ExampleIdentifier", null },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" }
        };
        // Accessors 33555512. The single-element array and return path are the same as in the
        // methods above.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555512));
        return exports;
    }

    /// <summary>
    /// Describes the handshake item. Like aid, it has one synonym resource key and one matching
    /// synonym, all four texts being the same localized word.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aie(ComposablePartDefinition part)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        // Besides the display texts and the Handshake image paths, the only item-specific value is
        // the catalog item name ending in Handshake. Everything else repeats the shared layout.
        Dictionary<String,Object> metadata = new Dictionary<String,Object>(25)
        {
            { "DisplayNameResourceKey", "FpgaCatalogConstants_HandshakeDisplayName" },
            { "SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddHandshake_16x16.png" },
            { "LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddHandshake_32x32.png" },
            { "PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/HandshakeGResourceDoc_32x32.xml" },
            { "PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/HandshakeGResourceDoc_32x32.xml" },
            { "IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/HandshakeGResourceDoc_32x32.xml" },
            { "SynonymResourceKeys", new String[] { "HandshakeSynonyms_Handshake" } },
            { "Weight", 0.5 },
            { "ErrorMessage", null },
            { "DisplayName", "握手" },
            { "ShortName", "握手" },
            { "Synonyms", new String[] { "握手" } },
            { "Tooltip", "握手" },
            { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette" },
            { "TooltipResourceKey", null },
            { "ShortNameResourceKey", null },
            { "FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Handshake" },
            { "ModelDefinitionTypeLocalName", null },
            { "ModelDefinitionTypeNamespace", null },
            { "ContextHelpDomain", null },
            { "ContextHelpId", null },
            { "ContextHelpMoc", null },
            { "ContextHelpDifferentiator", null },
            { "ExampleIdentifier", null },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" }
        };
        // Accessors 33555513, continuing the one-per-method sequence.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555513));
        return exports;
    }

    /// <summary>
    /// First of four FIFO items, and they differ from the four above in shape.
    /// DisplayNameResourceKey and SynonymResourceKeys are null, and Synonyms is an empty array
    /// rather than null. So these items carry only literal text and no resource keys.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aif(ComposablePartDefinition part)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        // The palette, parts-view and icon-view entries point at the FIFOUp image, which aii also
        // uses. The small and large icon paths are specific to this item.
        Dictionary<String,Object> metadata = new Dictionary<String,Object>(25)
        {
            { "DisplayNameResourceKey", null },
            { "SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddTargetToHostFifo_16x16" },
            { "LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddTargetToHostFifo_32x32" },
            { "PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOUpGResourceDoc_32x32.xml" },
            { "PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOUpGResourceDoc_32x32.xml" },
            { "IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOUpGResourceDoc_32x32.xml" },
            { "SynonymResourceKeys", null },
            { "Weight", 0.5 },
            { "ErrorMessage", null },
            { "DisplayName", "终端至主机FIFO" },
            { "ShortName", "终端至主机FIFO" },
            { "Synonyms", new String[0] },
            { "Tooltip", "终端至主机FIFO" },
            { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette" },
            { "TooltipResourceKey", null },
            { "ShortNameResourceKey", null },
            { "FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}TargetToHostFifo" },
            { "ModelDefinitionTypeLocalName", null },
            { "ModelDefinitionTypeNamespace", null },
            { "ContextHelpDomain", null },
            { "ContextHelpId", null },
            { "ContextHelpMoc", null },
            { "ContextHelpDifferentiator", null },
            { "ExampleIdentifier", null },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" }
        };
        // Accessors 33555514. The export still uses the shared ICatalogItemDisplayInfo contract,
        // with a metadata set differing only in item-specific values.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555514));
        return exports;
    }

    /// <summary>
    /// Host-to-target FIFO item, with the same null-key and empty-synonym shape as aif. Its three
    /// palette-style image paths use FIFODown instead of FIFOUp, the image that aih shares.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aig(ComposablePartDefinition part)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        // Only the small and large icon paths, the three localized texts and the catalog item name
        // ending in HostToTargetFifo differ from aif.
        Dictionary<String,Object> metadata = new Dictionary<String,Object>(25)
        {
            { "DisplayNameResourceKey", null },
            { "SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddHostToTargetFifo_16x16" },
            { "LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddHostToTargetFifo_32x32" },
            { "PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFODownGResourceDoc_32x32.xml" },
            { "PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFODownGResourceDoc_32x32.xml" },
            { "IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFODownGResourceDoc_32x32.xml" },
            { "SynonymResourceKeys", null },
            { "Weight", 0.5 },
            { "ErrorMessage", null },
            { "DisplayName", "主机至终端FIFO" },
            { "ShortName", "主机至终端FIFO" },
            { "Synonyms", new String[0] },
            { "Tooltip", "主机至终端FIFO" },
            { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette" },
            { "TooltipResourceKey", null },
            { "ShortNameResourceKey", null },
            { "FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}HostToTargetFifo" },
            { "ModelDefinitionTypeLocalName", null },
            { "ModelDefinitionTypeNamespace", null },
            { "ContextHelpDomain", null },
            { "ContextHelpId", null },
            { "ContextHelpMoc", null },
            { "ContextHelpDifferentiator", null },
            { "ExampleIdentifier", null },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" }
        };
        // Accessors 33555515, one above aif's 33555514.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555515));
        return exports;
    }

    /// <summary>
    /// Peer-to-peer reader FIFO item. It reuses aig's FIFODown palette image, while its own small
    /// and large icon paths name the reader.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aih(ComposablePartDefinition part)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        // Same shape as the other FIFO methods: null resource keys, an empty Synonyms array,
        // Weight 0.5. Only the texts, icons and catalog item name ending in PeerToPeerReaderFifo
        // vary.
        Dictionary<String,Object> metadata = new Dictionary<String,Object>(25)
        {
            { "DisplayNameResourceKey", null },
            { "SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddPeerToPeerReaderFifo_16x16" },
            { "LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddPeerToPeerReaderFifo_32x32" },
            { "PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFODownGResourceDoc_32x32.xml" },
            { "PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFODownGResourceDoc_32x32.xml" },
            { "IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFODownGResourceDoc_32x32.xml" },
            { "SynonymResourceKeys", null },
            { "Weight", 0.5 },
            { "ErrorMessage", null },
            { "DisplayName", "点对点读取方FIFO" },
            { "ShortName", "点对点读取方FIFO" },
            { "Synonyms", new String[0] },
            { "Tooltip", "点对点读取方FIFO" },
            { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette" },
            { "TooltipResourceKey", null },
            { "ShortNameResourceKey", null },
            { "FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}PeerToPeerReaderFifo" },
            { "ModelDefinitionTypeLocalName", null },
            { "ModelDefinitionTypeNamespace", null },
            { "ContextHelpDomain", null },
            { "ContextHelpId", null },
            { "ContextHelpMoc", null },
            { "ContextHelpDifferentiator", null },
            { "ExampleIdentifier", null },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" }
        };
        // Accessors 33555516. A single export is built and returned as in every other method.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555516));
        return exports;
    }

    /// <summary>
    /// Peer-to-peer writer FIFO item, the last of the eight. It pairs with aih the way aif pairs
    /// with aig, using the FIFOUp palette image where the reader uses FIFODown.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aii(ComposablePartDefinition part)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        // Its catalog item name ends in PeerToPeerWriterFifo. The other keys follow the same null
        // and empty-array pattern as the three FIFO methods above.
        Dictionary<String,Object> metadata = new Dictionary<String,Object>(25)
        {
            { "DisplayNameResourceKey", null },
            { "SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddPeerToPeerWriterFifo_16x16" },
            { "LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddPeerToPeerWriterFifo_32x32" },
            { "PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOUpGResourceDoc_32x32.xml" },
            { "PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOUpGResourceDoc_32x32.xml" },
            { "IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOUpGResourceDoc_32x32.xml" },
            { "SynonymResourceKeys", null },
            { "Weight", 0.5 },
            { "ErrorMessage", null },
            { "DisplayName", "点对点写入方FIFO" },
            { "ShortName", "点对点写入方FIFO" },
            { "Synonyms", new String[0] },
            { "Tooltip", "点对点写入方FIFO" },
            { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette" },
            { "TooltipResourceKey", null },
            { "ShortNameResourceKey", null },
            { "FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}PeerToPeerWriterFifo" },
            { "ModelDefinitionTypeLocalName", null },
            { "ModelDefinitionTypeNamespace", null },
            { "ContextHelpDomain", null },
            { "ContextHelpId", null },
            { "ContextHelpMoc", null },
            { "ContextHelpDifferentiator", null },
            { "ExampleIdentifier", null },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" }
        };
        // Accessors 33555517, the highest value in the class. A new item added after this method
        // would need a value not already used by the eight here.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33555517));
        // Returns the one-element array, the same as all seven earlier methods.
        return exports;
    }
}
