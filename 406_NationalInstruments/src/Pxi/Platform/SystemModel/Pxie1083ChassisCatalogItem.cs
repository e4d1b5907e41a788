using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// This class represents the PXIe-1083 chassis catalog item and will be registered as a chassis with an allowed PXIe controller.
    /// Please note the Chassis can be declared only with controllers, not with a specific controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie1083ChassisCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "20.0")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "20.0")]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-1083", HardwareIdentifier.PciPxiBusType, 4243, 31329)]
    [WithContextHelpMetadata("PXIe-1083", "Model")]
    public class Pxie1083ChassisCatalogItem : PxiChassisCatalogItemExport<PxieChassisKind>
    {
        /// <summary>
        /// A new array is built on every read of this property, so callers never share or alter one
        /// list. Entries run in slot order: the first is the integrated Thunderbolt controller
        /// slot, then five hybrid slots, six in all.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots =>
            new IPxiChassisSlotBuilder[]
            {
                PxiChassisSlotTypes.IntegratedThunderboltController,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid
            };

        /// <summary>
        /// Built once per type from the "Pxie1083" key; this key differs from the hardware model
        /// string in the attributes above.
        /// </summary>
        public static readonly XName Name = PxiCatalogItemExport<PxieChassisKind>.CreatePxiPlatformName("Pxie1083");
    }
}
