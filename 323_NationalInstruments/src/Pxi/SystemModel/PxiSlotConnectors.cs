using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.SystemModel
{
	/// <summary>A catalog item for the system manager side of the PXI connector on a PXI chassis slot</summary>
	[StableApi]
	[ExportItemToCatalog(typeof(Pxi1ControllerConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithConnectorMetadata(typeof(Pxi1ControllerConnectorPortKind))]
	public class Pxi1ControllerConnectorCatalogItem : ICatalogItemExport<ConnectorKind>
	{
		/// <summary>Name that uniquely identifies the catalog item</summary>
		public static readonly XName Name = XName.Get(LocalName, PxiSystemModelNamespaceSchema.ParsableNamespaceName);
		/// <summary>
		/// LocalName is both the local part of Name and the root name passed to CreateRoot.
		/// Renaming it changes how saved designs identify this system manager connector.
		/// </summary>
		private const string LocalName = "Pxi1ControllerConnector";

		/// <summary>Builds the catalog item</summary>
		/// <param name="builder">Builder interface</param>
		public void Build(ICatalogItemBuilder builder)
			=> builder.GetHighLevelHelper<IConnectorHighLevelHelper>()
				  .CreateRoot(Pxi1ControllerConnectorPortKind.Name, LocalName);
	}

	/// <summary>A catalog item for the system manager side of the PXIe connector on a PXI chassis slot</summary>
	[StableApi]
	[ExportItemToCatalog(typeof(PxieControllerConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithConnectorMetadata(typeof(PxieControllerConnectorPortKind))]
	public class PxieControllerConnectorCatalogItem : ICatalogItemExport<ConnectorKind>
	{
		/// <summary>Name that uniquely identifies the catalog item</summary>
		public static readonly XName Name = XName.Get(LocalName, PxiSystemModelNamespaceSchema.ParsableNamespaceName);
		/// <summary>
		/// LocalName feeds both Name and CreateRoot. It must differ from the PXI controller
		/// connector name, so the two controller items do not share one XName.
		/// </summary>
		private const string LocalName = "PxieControllerConnector";

		/// <summary>Builds the catalog item</summary>
		/// <param name="builder">Builder interface</param>
		public void Build(ICatalogItemBuilder builder)
			=> builder.GetHighLevelHelper<IConnectorHighLevelHelper>()
				  .CreateRoot(PxieControllerConnectorPortKind.Name, LocalName);
	}
}
