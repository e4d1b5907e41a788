using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Describes the definition of a CompactDAQ
	/// </summary>
	[ExportItemToCatalog(typeof(CompactDAQDefinitionCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithConnectorMetadata(typeof(CompactDAQKind))]
	public class CompactDAQDefinitionCatalogItem : ICatalogItemExport<ConnectorKind>
	{
		/// <summary>
		/// Name of the API when the CompactDAQ catalog item is exported into a catalog
		/// </summary>
		public static readonly XName Name = XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Exports the CompactDAQDefinition chassis from this catalog
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// The root uses CompactDAQKind, the same kind named in the WithConnectorMetadata
			// attribute, so change both together. The root name "CompactDAQDefinition" matches the
			// local part of Name and should stay in step with it.
			builder.GetHighLevelHelper<IConnectorHighLevelHelper>()
				   .CreateRoot(CompactDAQKind.Name, "CompactDAQDefinition");
		}
	}
}
