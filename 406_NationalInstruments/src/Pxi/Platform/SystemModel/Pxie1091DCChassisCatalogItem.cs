/*
 * Registers a PXIe chassis model with the catalog, tagged with its vendor, model identifier, help
 * key and two platform services package versions. Unlike the chassis entries that call
 * GetPxi1ChassisSlots, Slots lists its four slots explicitly: one PxieController slot followed by
 * three Pxie slots. Name is built once by CreatePxiPlatformName.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// The export sets no AccessModifier, unlike the Legacy chassis entries. Both package version
    /// attributes give 24.0.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie1091DCChassisCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "24.0")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "24.0")]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-1091DC")]
    [WithContextHelpMetadata("PXIe-1091DC", "Model")]
    public class Pxie1091DCChassisCatalogItem : PxiChassisCatalogItemExport<PxieChassisKind>
    {
        /// <inheritdoc/>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots => new IPxiChassisSlotBuilder[]
        {
            PxiChassisSlotTypes.PxieController,
            PxiChassisSlotTypes.Pxie,
            PxiChassisSlotTypes.Pxie,
            PxiChassisSlotTypes.Pxie,
        };

        /// <summary>
        /// Instance of <see cref="TypeCatalogItemName"/> for this catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie1091DC");

    }
}
