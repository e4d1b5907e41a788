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
    /// This class represents the PXIe-1075 chassis catalog item and will be registered as a chassis with an allowed PXIe controller.
    /// Please note the Chassis can be declared only with controllers, not with a specific controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie1075ChassisCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-1075")]
    [WithContextHelpMetadata("PXIe-1075", "Model")]
    public class Pxie1075ChassisCatalogItem : PxiChassisCatalogItemExport<PxieChassisKind>
    {
        /// <summary>
        /// Eighteen entries in slot order: the controller, four hybrid slots, four PXIe slots,
        /// timing at position ten, four PXIe slots, then four hybrid slots. Moving an entry changes
        /// which slot position gets that type. A new array is built on each read.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots =>
            new IPxiChassisSlotBuilder[]
            {
                PxiChassisSlotTypes.PxieController,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Timing,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid
            };

        /// <summary>
        /// Created once from the "Pxie1075" key and shared as a static value.
        /// </summary>
        public static readonly XName Name = PxiCatalogItemExport<PxieChassisKind>.CreatePxiPlatformName("Pxie1075");
    }
}
