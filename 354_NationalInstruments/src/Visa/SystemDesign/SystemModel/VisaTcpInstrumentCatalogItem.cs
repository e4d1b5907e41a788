using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesign.Resources;

namespace NationalInstruments.Visa.SystemDesign.SystemModel
{
    /// <summary>
    /// Represents a catalog item for a VISA TCPIP ALRIREN instrument.
    /// </summary>
    [ExportItemToCatalog(typeof(VisaTcpInstrumentCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.Discoverable)]
    public class VisaTcpInstrumentCatalogItem : ICatalogItemExport<VisaTcpAlrirenResourceKind>
    {
        /// <summary>
        /// Represents the <see cref="XName"/> of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, VisaSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Shared by Name and by BuildNetworkDevice below; it is the stored element name.
        /// </summary>
        private const string LocalName = "VisaTcpipInstrument";

		/// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // TCPIP ALRIREN and socket items both use BuildNetworkDevice and differ only in kind,
            // label and local name.
            builder.BuildNetworkDevice(VisaTcpAlrirenResourceKind.Name,
                LocalizedStrings.TcpipInstrumentDiagramLabel,
                LocalName);
        }
    }
}
