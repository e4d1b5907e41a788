/*
 * Builds composition export definitions that describe eight catalog items. Each method turns a
 * ComposablePartDefinition into a sequence holding one ExportDefinition. It first fills a fresh
 * 25-entry metadata dictionary with names, icon paths, synonyms and help fields. It then passes
 * the part, the shared contract name, that dictionary and an integer accessor value to
 * CachingStub0.CreateExportDefinition. The methods share no mutable state, and the two string
 * constants are the only values common to all of them, so changing either constant changes every
 * export at once. The methods need no call order, and each call allocates its own dictionary and
 * arrays.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Each method uses this constant in two places: as the ContractName argument and as the
	/// ExportTypeIdentity metadata value. Because both come from this one constant, they stay
	/// identical across all eight exports.
	/// </summary>
	private const string CatalogItemDisplayInfoContract = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
	/// <summary>
	/// Every method stores this value as FullyQualifiedParentName, so all eight items report the
	/// same parent. To give a single item a different parent, replace the constant in that method
	/// only.
	/// </summary>
	private const string NotInPaletteParentName = "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette";

	/// <summary>
	/// The part argument is not inspected here; it goes unchanged to CreateExportDefinition. A new
	/// one-element array is built on every call, so callers never share a returned sequence.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateMemoryExports(ComposablePartDefinition part)
	{
		// The capacity of 25 matches the 25 keys added below, so the dictionary does not grow
		// while it is filled. The collection initializer calls Add, so a repeated key throws
		// ArgumentException when the method runs, not at compile time. Keys given null are still
		// added, so readers find the key present with a null value rather than missing.
		Dictionary<string, object> metadata = new Dictionary<string, object>(25)
		{
			{ "DisplayNameResourceKey", "FpgaCatalogConstants_MemoryDisplayName" },
			{ "SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddMemory_16x16.png" },
			{ "LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddMemory_32x32.png" },
			{ "PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/MemoryGResourceDoc_32x32.xml" },
			{ "PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/MemoryGResourceDoc_32x32.xml" },
			{ "IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/MemoryGResourceDoc_32x32.xml" },
			{ "SynonymResourceKeys", new string[] { "MemorySynonyms_Memory", "MemorySynonyms_BRAM", "MemorySynonyms_LUT" } },
			{ "Weight", 0.5 },
			{ "ErrorMessage", null },
			{ "DisplayName", "Memory" },
			{ "ShortName", "Memory" },
			{ "Synonyms", new string[] { "Memory", "BRAM", "LUT" } },
			{ "Tooltip", "Memory" },
			{ "FullyQualifiedParentName", NotInPaletteParentName },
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
			{ "ExportTypeIdentity", CatalogItemDisplayInfoContract }
		};
		// The accessor value is cast to object so it fits among the other name/value arguments.
		// Each method in this file passes its own value, rising by one from 33555510 here to
		// 33555517 in the last method, so a new item should not reuse one.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", CatalogItemDisplayInfoContract, "Metadata", metadata, "Accessors", (object)33555510))
		};
	}

	/// <summary>
	/// Follows the same fill-then-wrap steps as CreateMemoryExports. Only the display names, icons,
	/// synonyms, catalog item name and accessor value differ.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateDramMemoryExports(ComposablePartDefinition part)
	{
		// The two Synonyms entries follow the same order as the two SynonymResourceKeys, Memory
		// then DRAM. The memory item above pairs its three keys with its three synonyms in the
		// same way, so adding a synonym here means adding to both arrays.
		Dictionary<string, object> metadata = new Dictionary<string, object>(25)
		{
			{ "DisplayNameResourceKey", "FpgaCatalogConstants_DramDisplayName" },
			{ "SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDramMemory_16x16.png" },
			{ "LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddDramMemory_32x32.png" },
			{ "PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/DRAMGResourceDoc_32x32.xml" },
			{ "PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/DRAMGResourceDoc_32x32.xml" },
			{ "IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/DRAMGResourceDoc_32x32.xml" },
			{ "SynonymResourceKeys", new string[] { "DramMemorySynonyms_Memory", "DramMemorySynonyms_DRAM" } },
			{ "Weight", 0.5 },
			{ "ErrorMessage", null },
			{ "DisplayName", "DRAM memory" },
			{ "ShortName", "DRAM memory" },
			{ "Synonyms", new string[] { "Memory", "DRAM" } },
			{ "Tooltip", "DRAM memory" },
			{ "FullyQualifiedParentName", NotInPaletteParentName },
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
			{ "ExportTypeIdentity", CatalogItemDisplayInfoContract }
		};
		// The accessor value 33555511 is one above the memory export's value and one below the
		// register export's value.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", CatalogItemDisplayInfoContract, "Metadata", metadata, "Accessors", (object)33555511))
		};
	}

	/// <summary>
	/// Register and Handshake each carry exactly one synonym and one synonym resource key. In every
	/// other respect this method fills and wraps its metadata like the two memory methods.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateRegisterExports(ComposablePartDefinition part)
	{
		// DisplayName, ShortName and Tooltip hold the same literal here, as they do in every
		// method of this file. They are separate entries, so each one must be edited on its own.
		Dictionary<string, object> metadata = new Dictionary<string, object>(25)
		{
			{ "DisplayNameResourceKey", "FpgaCatalogConstants_RegisterDisplayName" },
			{ "SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddRegister_16x16.png" },
			{ "LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddRegister_32x32.png" },
			{ "PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/RegisterGResourceDoc_32x32.xml" },
			{ "PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/RegisterGResourceDoc_32x32.xml" },
			{ "IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/RegisterGResourceDoc_32x32.xml" },
			{ "SynonymResourceKeys", new string[] { "RegisterSynonyms_Register" } },
			{ "Weight", 0.5 },
			{ "ErrorMessage", null },
			{ "DisplayName", "Register" },
			{ "ShortName", "Register" },
			{ "Synonyms", new string[] { "Register" } },
			{ "Tooltip", "Register" },
			{ "FullyQualifiedParentName", NotInPaletteParentName },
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
			{ "ExportTypeIdentity", CatalogItemDisplayInfoContract }
		};
		// The accessor value 33555512 continues the one-per-method sequence.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", CatalogItemDisplayInfoContract, "Metadata", metadata, "Accessors", (object)33555512))
		};
	}

	/// <summary>
	/// This is the last of the four items that set a DisplayNameResourceKey and
	/// SynonymResourceKeys. The four FIFO methods below leave both of those entries null.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateHandshakeExports(ComposablePartDefinition part)
	{
		// The key HandshakeSynonyms_Handshake pairs with the single literal synonym Handshake.
		// Weight is 0.5 for every item in this file, so it gives no ordering among these eight.
		Dictionary<string, object> metadata = new Dictionary<string, object>(25)
		{
			{ "DisplayNameResourceKey", "FpgaCatalogConstants_HandshakeDisplayName" },
			{ "SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddHandshake_16x16.png" },
			{ "LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddHandshake_32x32.png" },
			{ "PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/HandshakeGResourceDoc_32x32.xml" },
			{ "PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/HandshakeGResourceDoc_32x32.xml" },
			{ "IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/HandshakeGResourceDoc_32x32.xml" },
			{ "SynonymResourceKeys", new string[] { "HandshakeSynonyms_Handshake" } },
			{ "Weight", 0.5 },
			{ "ErrorMessage", null },
			{ "DisplayName", "Handshake" },
			{ "ShortName", "Handshake" },
			{ "Synonyms", new string[] { "Handshake" } },
			{ "Tooltip", "Handshake" },
			{ "FullyQualifiedParentName", NotInPaletteParentName },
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
			{ "ExportTypeIdentity", CatalogItemDisplayInfoContract }
		};
		// The accessor value 33555513 follows the register export's value.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", CatalogItemDisplayInfoContract, "Metadata", metadata, "Accessors", (object)33555513))
		};
	}

	/// <summary>
	/// This is the first of four FIFO items. Unlike the methods above, it sets
	/// DisplayNameResourceKey and SynonymResourceKeys to null and Synonyms to an empty array.
	/// Readers of Synonyms therefore get zero entries rather than null, while readers of
	/// SynonymResourceKeys get null.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateTargetToHostFifoExports(ComposablePartDefinition part)
	{
		// PaletteIconPath, PartsViewIconPath and IconViewIconPath all point to the FIFOUp
		// resource. The peer to peer writer FIFO uses the same resource, so replacing that
		// resource file changes both items.
		Dictionary<string, object> metadata = new Dictionary<string, object>(25)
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
			{ "DisplayName", "Target to host FIFO" },
			{ "ShortName", "Target to host FIFO" },
			{ "Synonyms", new string[0] },
			{ "Tooltip", "Target to host FIFO" },
			{ "FullyQualifiedParentName", NotInPaletteParentName },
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
			{ "ExportTypeIdentity", CatalogItemDisplayInfoContract }
		};
		// The accessor value 33555514 continues the sequence into the FIFO items.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", CatalogItemDisplayInfoContract, "Metadata", metadata, "Accessors", (object)33555514))
		};
	}

	/// <summary>
	/// Mirrors CreateTargetToHostFifoExports with the direction reversed in its names. Its three
	/// palette-related icon paths use the FIFODown resource instead of FIFOUp.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateHostToTargetFifoExports(ComposablePartDefinition part)
	{
		// new string[0] allocates a fresh empty array on each call. This matches how the other
		// methods build their synonym arrays, which are also never shared between calls.
		Dictionary<string, object> metadata = new Dictionary<string, object>(25)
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
			{ "DisplayName", "Host to target FIFO" },
			{ "ShortName", "Host to target FIFO" },
			{ "Synonyms", new string[0] },
			{ "Tooltip", "Host to target FIFO" },
			{ "FullyQualifiedParentName", NotInPaletteParentName },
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
			{ "ExportTypeIdentity", CatalogItemDisplayInfoContract }
		};
		// The accessor value 33555515 is one above the target to host FIFO's value.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", CatalogItemDisplayInfoContract, "Metadata", metadata, "Accessors", (object)33555515))
		};
	}

	/// <summary>
	/// Uses the same FIFODown resource as the host to target FIFO for its palette, parts view and
	/// icon view icons. Its small and large icon paths are its own.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreatePeerToPeerReaderFifoExports(ComposablePartDefinition part)
	{
		// As in the other FIFO methods, the only localizable text is the literal DisplayName,
		// ShortName and Tooltip. The three resource key entries stay null.
		Dictionary<string, object> metadata = new Dictionary<string, object>(25)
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
			{ "DisplayName", "Peer to peer reader FIFO" },
			{ "ShortName", "Peer to peer reader FIFO" },
			{ "Synonyms", new string[0] },
			{ "Tooltip", "Peer to peer reader FIFO" },
			{ "FullyQualifiedParentName", NotInPaletteParentName },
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
			{ "ExportTypeIdentity", CatalogItemDisplayInfoContract }
		};
		// The accessor value 33555516 is one below the writer FIFO's value, which ends the
		// sequence.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", CatalogItemDisplayInfoContract, "Metadata", metadata, "Accessors", (object)33555516))
		};
	}

	/// <summary>
	/// This is the last method. It pairs with the reader FIFO above, much as the host to target
	/// item pairs with the target to host item, and it takes the FIFOUp resource.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreatePeerToPeerWriterFifoExports(ComposablePartDefinition part)
	{
		// This is the same 25-key layout as every method above. If a key is added or removed here,
		// the other methods and the capacity of 25 no longer match unless they change too.
		Dictionary<string, object> metadata = new Dictionary<string, object>(25)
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
			{ "DisplayName", "Peer to peer writer FIFO" },
			{ "ShortName", "Peer to peer writer FIFO" },
			{ "Synonyms", new string[0] },
			{ "Tooltip", "Peer to peer writer FIFO" },
			{ "FullyQualifiedParentName", NotInPaletteParentName },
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
			{ "ExportTypeIdentity", CatalogItemDisplayInfoContract }
		};
		// 33555517 is the highest accessor value in this file. Like the others, it is wrapped with
		// the shared contract name and this method's own metadata dictionary.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", CatalogItemDisplayInfoContract, "Metadata", metadata, "Accessors", (object)33555517))
		};
	}
}
