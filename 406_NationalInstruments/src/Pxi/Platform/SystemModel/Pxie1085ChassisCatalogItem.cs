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
    /// This class represents the PXIe-1085 chassis catalog item and will be registered as a chassis with an allowed PXIe controller.
    /// Please note the Chassis can be declared only with controllers, not with a specific controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie1085ChassisCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-1085")]
    [WithContextHelpMetadata("PXIe-1085", "Model")]
    public class Pxie1085ChassisCatalogItem : PxiChassisCatalogItemExport<PxieChassisKind>
    {
        /// <summary>
        /// Eighteen entries: the controller, eight hybrid slots, the timing slot at position ten,
        /// then eight hybrid slots. This is the same layout as the 24Gbps variant and the 1086. A
        /// new array is built on each access.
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
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Timing,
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
        /// Created once from the "Pxie1085" key; the 24Gbps variant uses a separate key.
        /// </summary>
        public static readonly XName Name = PxiCatalogItemExport<PxieChassisKind>.CreatePxiPlatformName("Pxie1085");
    }
}
