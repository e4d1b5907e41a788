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
    /// This class represents the PXIe-1082 chassis catalog item and will be registered as a chassis with an allowed PXIe controller.
    /// Please note the Chassis can be declared only with controllers, not with a specific controller.
    /// </summary>
    /// <remarks>
    /// PXIe-1082 does not have a hybrid slot as a separate slot, but it has 2 hybrid slots that share a U shaped slot.
    /// Behavior of such slots is currently not defined and therefore they will be handled exactly like a normal hybrid slot.
    /// </remarks>
    [ExportItemToCatalog(typeof(Pxie1082ChassisCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-1082")]
    [WithContextHelpMetadata("PXIe-1082", "Model")]
    public class Pxie1082ChassisCatalogItem : PxiChassisCatalogItemExport<PxieChassisKind>
    {
        /// <summary>
        /// Eight entries: the controller, two PXIe slots, the timing slot, then four hybrid slots.
        /// Per the remarks, the two hybrid slots that share one U-shaped slot are listed as plain
        /// hybrid entries. A new array is built on each read.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots =>
            new IPxiChassisSlotBuilder[]
            {
                PxiChassisSlotTypes.PxieController,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Timing,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid
            };

        /// <summary>
        /// Created once per type from the "Pxie1082" key.
        /// </summary>
        public static readonly XName Name = PxiCatalogItemExport<PxieChassisKind>.CreatePxiPlatformName("Pxie1082");
    }
}
