using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.SystemModel
{
	/// <summary>A catalog item for the peripheral side of the CompactPCIe connector on a PXI chassis slot</summary>
	[StableApi]
	[ExportItemToCatalog(typeof(CompactPciePeripheralConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithConnectorMetadata(typeof(CompactPciePeripheralConnectorPortKind))]
	public class CompactPciePeripheralConnectorCatalogItem : ICatalogItemExport<ConnectorKind>
	{
		/// <summary>Name that uniquely identifies the catalog item</summary>
		public static readonly XName Name = XName.Get(LocalName, PxiSystemModelNamespaceSchema.ParsableNamespaceName);
		/// <summary>
		/// LocalName is both the local part of Name and the root name passed to CreateRoot, so
		/// renaming it changes the identity of this item in saved designs. Name is declared above
		/// LocalName, which is fine because a const has no initialization order.
		/// </summary>
		private const string LocalName = "CompactPciePeripheralConnector";

		/// <summary>Builds the catalog item</summary>
		/// <param name="builder">Builder interface</param>
		public void Build(ICatalogItemBuilder builder)
			=> builder.GetHighLevelHelper<IConnectorHighLevelHelper>()
				  .CreateRoot(CompactPciePeripheralConnectorPortKind.Name, LocalName);
	}

	/// <summary>A catalog item for the basic PXIe connector on a PXIe chassis slot</summary>
	[StableApi]
	[ExportItemToCatalog(typeof(PxiePeripheralConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithConnectorMetadata(typeof(PxiePeripheralConnectorPortKind))]
	public class PxiePeripheralConnectorCatalogItem : ICatalogItemExport<ConnectorKind>
	{
		/// <summary>Name that uniquely identifies the catalog item</summary>
		public static readonly XName Name = XName.Get(LocalName, PxiSystemModelNamespaceSchema.ParsableNamespaceName);
		/// <summary>
		/// LocalName is both the local part of Name and the root name given to CreateRoot. Keep it
		/// unique among the connector items in this namespace, or two items would share one XName.
		/// </summary>
		private const string LocalName = "PxiePeripheralConnector";

		/// <summary>Builds the catalog item</summary>
		/// <param name="builder">Builder interface</param>
		public void Build(ICatalogItemBuilder builder)
			=> builder.GetHighLevelHelper<IConnectorHighLevelHelper>()
				  .CreateRoot(PxiePeripheralConnectorPortKind.Name, LocalName);
	}

	/// <summary>A catalog item for the peripheral side of the CompactPCI connector on a PXI chassis slot</summary>
	[StableApi]
	[ExportItemToCatalog(typeof(CompactPciPeripheralConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithConnectorMetadata(typeof(CompactPciPeripheralConnectorPortKind))]
	public class CompactPciPeripheralConnectorCatalogItem : ICatalogItemExport<ConnectorKind>
	{
		/// <summary>Name that uniquely identifies the catalog item</summary>
		public static readonly XName Name = XName.Get(LocalName, PxiSystemModelNamespaceSchema.ParsableNamespaceName);
		/// <summary>
		/// LocalName feeds both Name and CreateRoot. Changing it changes how saved designs refer to
		/// this connector.
		/// </summary>
		private const string LocalName = "CompactPciPeripheralConnector";

		/// <summary>Builds the catalog item</summary>
		/// <param name="builder">Builder interface</param>
		public void Build(ICatalogItemBuilder builder)
			=> builder.GetHighLevelHelper<IConnectorHighLevelHelper>()
				  .CreateRoot(CompactPciPeripheralConnectorPortKind.Name, LocalName);
	}

	/// <summary>A catalog item for the basic PXI connector on a PXI chassis slot</summary>
	[StableApi]
	[ExportItemToCatalog(typeof(PxiPeripheralConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithConnectorMetadata(typeof(PxiPeripheralConnectorPortKind))]
	public class PxiPeripheralConnectorCatalogItem : ICatalogItemExport<ConnectorKind>
	{
		/// <summary>Name that uniquely identifies the catalog item</summary>
		public static readonly XName Name = XName.Get(LocalName, PxiSystemModelNamespaceSchema.ParsableNamespaceName);
		/// <summary>
		/// LocalName feeds both Name and CreateRoot. This is the plain PXI peripheral item; the
		/// hybrid-location variant uses a separate name below.
		/// </summary>
		private const string LocalName = "PxiPeripheralConnector";

		/// <summary>Builds the catalog item</summary>
		/// <param name="builder">Builder interface</param>
		public void Build(ICatalogItemBuilder builder)
			=> builder.GetHighLevelHelper<IConnectorHighLevelHelper>()
				  .CreateRoot(PxiPeripheralConnectorPortKind.Name, LocalName);
	}

	/// <summary>A catalog item for the peripheral side of the CompactPCI/PXI hybrid connector on a PXI chassis slot</summary>
	[StableApi]
	[ExportItemToCatalog(typeof(CompactPciHybridConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithConnectorMetadata(typeof(CompactPciHybridConnectorPortKind))]
	public class CompactPciHybridConnectorCatalogItem : ICatalogItemExport<ConnectorKind>
	{
		/// <summary>Name that uniquely identifies the catalog item</summary>
		public static readonly XName Name = XName.Get(LocalName, PxiSystemModelNamespaceSchema.ParsableNamespaceName);
		/// <summary>
		/// LocalName feeds both Name and CreateRoot, and must stay distinct from the plain
		/// CompactPCI peripheral name.
		/// </summary>
		private const string LocalName = "CompactPciHybridConnector";

		/// <summary>Builds the catalog item</summary>
		/// <param name="builder">Builder interface</param>
		public void Build(ICatalogItemBuilder builder)
			=> builder.GetHighLevelHelper<IConnectorHighLevelHelper>()
				  .CreateRoot(CompactPciHybridConnectorPortKind.Name, LocalName);
	}

	/// <summary>A catalog item for the hybrid PXI connector on a PXI chassis slot</summary>
	[StableApi]
	[ExportItemToCatalog(typeof(PxiHybridConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithConnectorMetadata(typeof(PxiHybridConnectorPortKind))]
	public class PxiHybridConnectorCatalogItem : ICatalogItemExport<ConnectorKind>
	{
		/// <summary>Name that uniquely identifies the catalog item</summary>
		public static readonly XName Name = XName.Get(LocalName, PxiSystemModelNamespaceSchema.ParsableNamespaceName);
		/// <summary>
		/// This catalog item is the connector that BuildPxi1Module adds to every PXI hybrid slot
		/// module, through Pxi1SlotConnectorInfo. Renaming LocalName changes that connector's
		/// identity.
		/// </summary>
		private const string LocalName = "PxiHybridConnector";

		/// <summary>The name a PXI module gives the slot connector it plugs in by (the name the modules' catalog items write)</summary>
		public const string SymbolicName = "PXI";

		/// <summary>Builds the catalog item</summary>
		/// <param name="builder">Builder interface</param>
		public void Build(ICatalogItemBuilder builder)
			=> builder.GetHighLevelHelper<IConnectorHighLevelHelper>()
				  .CreateRoot(PxiHybridConnectorPortKind.Name, LocalName);
	}

	/// <summary>A catalog item for the timing interconnect side of the PXIe hybrid connector on a PXI chassis slot</summary>
	[StableApi]
	[ExportItemToCatalog(typeof(PxieTimingConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithConnectorMetadata(typeof(PxieTimingConnectorPortKind))]
	public class PxieTimingConnectorCatalogItem : ICatalogItemExport<ConnectorKind>
	{
		/// <summary>Name that uniquely identifies the catalog item</summary>
		public static readonly XName Name = XName.Get(LocalName, PxiSystemModelNamespaceSchema.ParsableNamespaceName);
		/// <summary>
		/// LocalName feeds both Name and CreateRoot. Changing it changes the saved identity of the
		/// timing connector item.
		/// </summary>
		private const string LocalName = "PxieTimingConnector";

		/// <summary>Builds the catalog item</summary>
		/// <param name="builder">Builder interface</param>
		public void Build(ICatalogItemBuilder builder)
			=> builder.GetHighLevelHelper<IConnectorHighLevelHelper>()
				  .CreateRoot(PxieTimingConnectorPortKind.Name, LocalName);
	}
}
