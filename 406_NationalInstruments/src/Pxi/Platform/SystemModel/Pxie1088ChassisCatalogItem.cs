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
    /// This class represents the PXIe-1088 chassis catalog item and will be registered as a chassis with allowed PXIe controllers.
    /// Please note the Chassis can be declared only with controllers, not with a specific controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie1088ChassisCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "18.1")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "18.1")]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-1088", HardwareIdentifier.PciPxiBusType, 4243, 30962)]
    [WithContextHelpMetadata("PXIe-1088", "Model")]
    public class Pxie1088ChassisCatalogItem : PxiChassisCatalogItemExport<PxieChassisKind>
    {
        /// <summary>
        /// Nine entries: the PXIe controller slot, then eight hybrid slots, with no timing slot.
        /// This item carries the same 18.1 package version attributes as the 1092 and 1095. A new
        /// array is built on each read.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots =>
            new IPxiChassisSlotBuilder[]
            {
                PxiChassisSlotTypes.PxieController,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid
            };

        /// <summary>
        /// Created once per type from the "Pxie1088" key.
        /// </summary>
        public static readonly XName Name = PxiCatalogItemExport<PxieChassisKind>.CreatePxiPlatformName("Pxie1088");
    }
}
