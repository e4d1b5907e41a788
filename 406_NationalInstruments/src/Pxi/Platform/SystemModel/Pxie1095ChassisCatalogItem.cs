/*
 * Declares the PXIe-1095 chassis as a catalog entry, marked with package version, hardware
 * identifier and context help metadata, and derived from PxiChassisCatalogItemExport over
 * PxieChassisKind. The class supplies only two things to that base: the ordered slot builder list
 * and a static platform name. Adding or moving slots needs no other change in this class.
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
    /// This class represents the PXIe-1095 chassis catalog item and will be registered as a chassis with an allowed PXIe controller.
    /// Please note the Chassis can be declared only with controllers, not with a specific controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie1095ChassisCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "18.1")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "18.1")]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-1095", HardwareIdentifier.PciPxiBusType, 4243, 30844)]
    [WithContextHelpMetadata("PXIe-1095", "Model")]
    public class Pxie1095ChassisCatalogItem : PxiChassisCatalogItemExport<PxieChassisKind>
    {
        /// <summary>
        /// Eighteen builders in list order: the controller first, then five PXIe, three hybrid, the
        /// timing entry tenth, two hybrid and six PXIe. Being an expression-bodied property, each
        /// read allocates a new array.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots =>
            new IPxiChassisSlotBuilder[]
            {
                PxiChassisSlotTypes.PxieController,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Timing,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie
            };

        /// <summary>
        /// Set once during type initialization from the fixed string "Pxie1095" through the base's
        /// CreatePxiPlatformName.
        /// </summary>
        public static readonly XName Name = PxiCatalogItemExport<PxieChassisKind>.CreatePxiPlatformName("Pxie1095");
    }
}
