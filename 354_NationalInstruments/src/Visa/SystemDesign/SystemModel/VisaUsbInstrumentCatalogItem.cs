using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesign.Resources;

namespace NationalInstruments.Visa.SystemDesign.SystemModel
{
    /// <summary>
    /// Represents a catalog item for a VISA USB instrument.
    /// </summary>
    [ExportItemToCatalog(typeof(VisaUsbInstrumentCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class VisaUsbInstrumentCatalogItem : ICatalogItemExport<VisaUsbAlrirenResourceKind>
    {
        /// <summary>
        /// Represents the <see cref="XName"/> of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, VisaSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Shared by Name and by BuildUsbDevice below; it is the stored element name.
        /// </summary>
        private const string LocalName = "VisaUsbInstrument";

		/// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            builder.BuildUsbDevice(VisaUsbAlrirenResourceKind.Name,
                LocalizedStrings.UsbInstrumentDiagramLabel,
                LocalName);
        }
    }
}
