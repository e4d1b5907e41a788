/*
 * Describes how a PCIe instrument appears in the system model catalog. Build creates a single root
 * of VisaPcieResourceKind through the module helper, with a localized label, and attaches no
 * interface connector, unlike the GPIB and serial items.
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
    /// Represents a catalog item for a VISA PCIe instrument.
    /// </summary>
    [ExportItemToCatalog(typeof(VisaPcieInstrumentCatalogItem))]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class VisaPcieInstrumentCatalogItem : ICatalogItemExport<VisaPcieResourceKind>
    {
        /// <summary>
        /// Represents the <see cref="XName"/> of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, VisaSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// As a const, this is set before the Name initializer above reads it, and it also names
        /// the root created in Build.
        /// </summary>
        internal const string LocalName = "VisaPcieInstrument";

		/// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            builder.GetHighLevelHelper<IModuleHighLevelHelper>()
                .CreateRoot(VisaPcieResourceKind.Name,
                            LocalizedStrings.PcieInstrumentDiagramLabel,
                            LocalName);
        }
    }
}
