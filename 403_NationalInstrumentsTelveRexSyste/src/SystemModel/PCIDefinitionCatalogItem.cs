/*
 * Defines a catalog item, exported with Internal access, whose connector metadata names
 * OscilloscopeDesktopKind. Build only creates a connector root of that kind, named PCIDefinition,
 * through the connector helper. It sets no values and attaches no further connectors.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.TelveRex.SystemDesigner.SystemModel
{
    [ExportItemToCatalog(typeof (PCIDefinitionCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithConnectorMetadata(typeof (OscilloscopeDesktopKind))]
    public class PCIDefinitionCatalogItem :
        ICatalogItemExport<NationalInstruments.SystemModel.ConnectorKind>
    {
        public static readonly XName Name = XName.Get("PCIDefinition", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

        /// <summary>
        /// Builds the specified builder.
        /// </summary>
        /// <param name="builder">ICatalogItemBuilder instance.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // The returned root is not kept, since nothing further is built on it.
            helper.CreateRoot(OscilloscopeDesktopKind.Name, "PCIDefinition");
        }
    }
}
