/*
 * Exports a catalog item that builds a serial instrument: a device root of the serial resource
 * kind with a serial interface attached as a sink connector. Build must create the root first,
 * since the interface is added to the object that CreateRoot returns.
 */
using System.Xml.Linq;
using NationalInstruments.Restricted.Visa.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Visa.SystemDesigner.SystemModel
{
    /// <summary>
    /// Catalog item exporter for VisaSerialInstrumentCatalogItem.
    /// </summary>
    [ExportItemToCatalog(typeof(VisaSerialInstrumentCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.Auto)]
    public class VisaSerialInstrumentCatalogItem : ICatalogItemExport<VisaSerialResourceKind>
    {
        /// <summary>
        /// Catalog item export name.
        /// </summary>
        public static readonly XName Name = XName.Get(c_localName, VisaSystemModelNamespaceSchema.ParseableNamespaceName);
        /// <summary>
        /// The local name is the local part of the export Name and is also the third argument
        /// passed to CreateRoot.
        /// </summary>
        private const string c_localName = "VisaSerialInstrument";

        /// <summary>
        /// Builds the serial instrument with its serial interface.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root's kind is VisaSerialResourceKind, the same kind as the ICatalogItemExport
            // type argument.
            var exampleDriverProcess = builder.GetHighLevelHelper<IDeviceHighLevelHelper>().CreateRoot(
                VisaSerialResourceKind.Name, LocalizedStrings.SerialInstrumentDiagramLabel, c_localName);
            builder.GetHighLevelHelper<ISerialInterfaceHighLevelHelper>().AddSerialInterface(exampleDriverProcess,
                SerialInterfaceCatalogItem.DisplayName, ConnectorDirection.Sink);
        }
    }
}
