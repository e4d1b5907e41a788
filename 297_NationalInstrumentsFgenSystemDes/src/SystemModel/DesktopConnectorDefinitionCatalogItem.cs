using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Fgen.SystemDesign.SystemModel
{
	/// <summary>
	/// A catalog item for the definition of a desktop connector
	/// </summary>
	[ExportItemToCatalog(typeof(DesktopConnectorDefinitionCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
	[WithConnectorMetadata(typeof(FgenDesktopKind))]
	public class DesktopConnectorDefinitionCatalogItem : ICatalogItemExport<ConnectorKind>
	{
		/// <summary>
		/// The element used to serialize the catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get("desktopConnectorDefinition", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		/// <summary>
		/// Invoked to construct a catalog item.
		/// </summary>
		/// <param name="builder">The builder used to construct the catalog item.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The connector helper builds the root for the desktop connector kind named in the
			// connector metadata attribute.
			IConnectorHighLevelHelper helper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// This string must stay equal to the local name of Name, since that element serializes
			// the item.
			helper.CreateRoot(FgenDesktopKind.Name, "desktopConnectorDefinition");
		}
	}
}
