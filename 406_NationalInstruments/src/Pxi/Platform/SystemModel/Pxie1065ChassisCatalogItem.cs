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
    /// This class represents the PXIe-1065 chassis catalog item and will be registered as a chassis with an allowed PXIe controller.
    /// Please note the Chassis can be declared only with controllers, not with a specific controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie1065ChassisCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-1065")]
    [WithContextHelpMetadata("PXIe-1065", "Model")]
    public class Pxie1065ChassisCatalogItem : PxiChassisCatalogItemExport<PxieChassisKind>
    {
        /// <summary>
        /// Eighteen mixed entries: the controller, five PXI-1 slots, one hybrid, three PXIe, three
        /// hybrid, timing at position fourteen, then four PXI-1 slots. The 1066DC list is
        /// identical, so keep both in step if the layout is edited. A new array is built on each
        /// read.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots =>
            new IPxiChassisSlotBuilder[]
            {
                PxiChassisSlotTypes.PxieController,
                PxiChassisSlotTypes.Pxi1,
                PxiChassisSlotTypes.Pxi1,
                PxiChassisSlotTypes.Pxi1,
                PxiChassisSlotTypes.Pxi1,
                PxiChassisSlotTypes.Pxi1,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Pxie,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Hybrid,
                PxiChassisSlotTypes.Timing,
                PxiChassisSlotTypes.Pxi1,
                PxiChassisSlotTypes.Pxi1,
                PxiChassisSlotTypes.Pxi1,
                PxiChassisSlotTypes.Pxi1
            };

        /// <summary>
        /// Static readonly; the XName from "Pxie1065" is built once.
        /// </summary>
        public static readonly XName Name = PxiCatalogItemExport<PxieChassisKind>.CreatePxiPlatformName("Pxie1065");
    }
}
