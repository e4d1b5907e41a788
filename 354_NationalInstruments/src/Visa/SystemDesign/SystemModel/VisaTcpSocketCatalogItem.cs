using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesign.Resources;

namespace NationalInstruments.Visa.SystemDesign.SystemModel
{
    /// <summary>
    /// Represents a catalog item for a VISA TCP Socket.
    /// </summary>
    [ExportItemToCatalog(typeof(VisaTcpSocketCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
    public class VisaTcpSocketCatalogItem : ICatalogItemExport<VisaTcpSocketResourceKind>
    {
        /// <summary>
        /// Represents the <see cref="XName"/> of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, VisaSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Shared by Name and by BuildNetworkDevice below; detection is marked Unavailable, so
        /// socket items are not found by discovery.
        /// </summary>
        private const string LocalName = "VisaTcpipSocket";

		/// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            builder.BuildNetworkDevice(VisaTcpSocketResourceKind.Name,
                LocalizedStrings.TcpipSocketDiagramLabel,
                LocalName);
        }
    }
}
