/*
 * Defines a catalog item, exported with internal access and tagged with DmmDesktopKind connector
 * metadata, whose Build call creates one connector root of that kind.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemModel
{
    [ExportItemToCatalog(typeof(PCIDefinitionCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithConnectorMetadata(typeof(DmmDesktopKind))]
    public class PCIDefinitionCatalogItem : ICatalogItemExport<ConnectorKind>
    {
        public static readonly XName Name = XName.Get("PCIDefinition", "http://www.ni.com/SelbeDor.SystemDesigner/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The root takes its kind from DmmDesktopKind.Name, and its name is the plain string
            // "PCIDefinition", which matches the local name of the Name field above.
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateRoot(DmmDesktopKind.Name, "PCIDefinition");
        }
    }
}
