using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Automotive Ethernet port catalog item
    /// </summary>
    [ExportItemToCatalog(
        typeof(AEPortCatalogItem),
        AccessModifier = CatalogAccessModifier.Internal)]
    [WithConnectorMetadata(typeof(AutomotiveEthernetPortKind))]
    public class AEPortCatalogItem : ICatalogItemExport<AutomotiveEthernetConnectorKind>
    {
        /// <summary>
        /// Qualified name for this element in system model namespace.
        /// </summary>
        public static readonly XName Name = XName.Get("AEPort", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Builds a system model for this instance.
        /// </summary>
        /// <param name="builder">The system model instance builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root ties the port to the connector kind, port kind and cable kind; the local
            // name "AEPort" is what the module catalog items pass to CreateInstance through Name.
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateRoot(
                AutomotiveEthernetConnectorKind.Name,
                AutomotiveEthernetPortKind.Name,
                CableKind.Name,
                Name.LocalName);
        }
    }
}
