/*
 * Describes how a GPIB instrument appears in the system model catalog. Build first creates a
 * device root of VisaGpibResourceKind, labeled with a localized diagram label, and then attaches a
 * GPIB interface connector facing upstream to that root. The root must be created first because
 * AddGpibInterface takes it as its target.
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
    /// Represents a catalog item for a VISA GPIB instrument.
    /// </summary>
	[ExportItemToCatalog(typeof(VisaGpibInstrumentCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.Discoverable)]
    public class VisaGpibInstrumentCatalogItem : ICatalogItemExport<VisaGpibResourceKind>
    {
        /// <summary>
        /// Represents the <see cref="XName"/> of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, VisaSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Being const, this is already set when the Name initializer above reads it, even though
        /// it is declared later. It also names the root in Build, so changing it changes both the
        /// XName and the root.
        /// </summary>
        private const string LocalName = "VisaGpibInstrument";

		/// <inheritdoc/>
		public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.GetHighLevelHelper<IDeviceHighLevelHelper>()
                .CreateRoot(VisaGpibResourceKind.Name,
                            LocalizedStrings.GpibInstrumentDiagramLabel,
                            LocalName);

            builder.GetHighLevelHelper<IGpibInterfaceHighLevelHelper>()
                .AddGpibInterface(root,
                                  GpibInterfaceCatalogItem.DisplayName,
                                  ConnectorDirection.Upstream);
        }
    }
}
