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
    /// This class represents the PXIe-1092 chassis catalog item and will be registered as a chassis with an allowed PXIe controller.
    /// Please note the Chassis can be declared only with controllers, not with a specific controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie1092ChassisCatalogItem))]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "18.1")]
    [WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "18.1")]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-1092", HardwareIdentifier.PciPxiBusType, 4243, 31256)]
    [WithContextHelpMetadata("PXIe-1092", "Model")]
    public class Pxie1092ChassisCatalogItem : PxiChassisCatalogItemExport<PxieChassisKind>
    {
        /// <summary>
        /// Ten entries: the controller, four hybrid slots, timing at position six, three hybrid
        /// slots, then a final power-only slot. Only this list in the catalog uses the power-only
        /// type, so keep it last. A new array is built per read.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots =>
            new IPxiChassisSlotBuilder[]
            {
                PxiChassisSlotTypes.PxieController,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Timing,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.PowerOnly
            };

        /// <summary>
        /// Created once per type from the "Pxie1092" key.
        /// </summary>
        public static readonly XName Name = PxiCatalogItemExport<PxieChassisKind>.CreatePxiPlatformName("Pxie1092");
    }
}
