/*
 * Defines the SubD9 connector catalog item that the cable items and the PCI item instantiate by
 * its XName. Build creates a connector root that ties together the connector kind, the port kind
 * and the cable kind.
 */
namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemModel;
    using NationalInstruments.XNET.SystemDesigner.Plugin;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    /// <summary>
    /// Marked Private, unlike the published device items; the connector metadata names the same
    /// port kind that Build passes to CreateRoot.
    /// </summary>
    [WithConnectorMetadata(typeof(SubD9PortKind)), ExportItemToCatalog(typeof(SubD9CatalogItem), AccessModifier=CatalogAccessModifier.Private)]
    public class SubD9CatalogItem : ICatalogItemExport<SubD9ConnectorKind>, ICatalogItemExport
    {
        public static readonly XName Name = XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateRoot(SubD9ConnectorKind.Name, SubD9PortKind.Name, CableKind.Name, "SubD9");
        }
    }
}
