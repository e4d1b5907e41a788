using System.Xml.Linq;

using NationalInstruments.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Implements catalog item for CameraLink Connector
    /// </summary>
    [ExportItemToCatalog(typeof(CameraLinkConnectorCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithConnectorMetadata(typeof(CameraLinkConnectorKind))]
    public class CameraLinkConnectorCatalogItem : ICatalogItemExport<ConnectorKind>
    {
        /// <summary>
        /// The base name for the CameraLink connector.
        /// </summary>
        public static readonly XName Name = XName.Get("CameraLinkConnector", "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Configures the catalog item to have the specified contents and services (if supported).
        /// </summary>
        /// <param name="builder">
        /// The builder used to create the catalog item data.
        /// </param>
        public void Build(ICatalogItemBuilder builder)
        {
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The internal access modifier keeps this connector out of the public catalog, so it
            // only appears through modules that add it.
            connectorHelper.CreateRoot(CameraLinkConnectorKind.Name, "CameraLinkConnector");
        }
    }
}
