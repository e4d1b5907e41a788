/*
 * Describes how a serial instrument appears in the system model catalog. Build creates a device
 * root of VisaSerialResourceKind with a localized diagram label, and then adds a serial interface
 * connector facing upstream to that root. The order is required because AddSerialInterface takes
 * the root as its target.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesign.Resources;

namespace NationalInstruments.Visa.SystemDesign.SystemModel
{
    /// <summary>
    /// Represents a catalog item for a VISA serial instrument.
    /// </summary>
    [ExportItemToCatalog(typeof(VisaSerialInstrumentCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.Discoverable)]
    public class VisaSerialInstrumentCatalogItem : ICatalogItemExport<VisaSerialResourceKind>
    {
        /// <summary>
        /// Represents the <see cref="XName"/> of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, VisaSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// As a const, this is set when the Name initializer above reads it despite its later
        /// position, and Build uses it as the root's name.
        /// </summary>
        internal const string LocalName = "VisaSerialInstrument";

		/// <inheritdoc/>
		public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IDeviceHighLevelHelper>()
                .CreateRoot(VisaSerialResourceKind.Name,
                            LocalizedStrings.SerialInstrumentDiagramLabel,
                            LocalName);

            builder.GetHighLevelHelper<ISerialInterfaceHighLevelHelper>()
                .AddSerialInterface(root,
                                    SerialInterfaceCatalogItem.DisplayName,
                                    ConnectorDirection.Upstream);
        }
    }
}
