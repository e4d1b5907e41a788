/*
 * Describes a PXIe chassis catalog item whose slot layout is three builders in order: an
 * integrated Thunderbolt controller, a hybrid slot and a PXIe peripheral slot. The attributes
 * attach package version, hardware identifier and context help metadata, and Name supplies its
 * qualified catalog name.
 */
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Catalog item for the base PXIe-1090 chassis metadata definition.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie1090ChassisCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "20.0")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "20.0")]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI PXIe-1090", busType: 1, vendorId: 0x1093, productId: 0x7A6D)]
    [WithContextHelpMetadata("PXIe-1090", "Model")]
    public class Pxie1090ChassisCatalogItem : PxiChassisCatalogItemExport<PxieChassisKind>
    {
        /// <summary>
        /// The Thunderbolt builder reports ContributesToSlotCount as false, so only the hybrid and
        /// PXIe entries count as slots. The property creates a new array on every read, but the
        /// builders in it are the shared instances from PxiChassisSlotTypes.
        /// </summary>
        private protected override System.Collections.Generic.IReadOnlyList<IPxiChassisSlotBuilder> Slots => new IPxiChassisSlotBuilder[]
        {
            PxiChassisSlotTypes.IntegratedThunderboltController,
            PxiChassisSlotTypes.Hybrid,
            PxiChassisSlotTypes.Pxie,
        };

        /// <summary>
        /// The fully qualified XName of the catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie1090");
    }
}
