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
    /// This class represents the PXIe-1066DC chassis catalog item and will be registered as a chassis with an allowed PXIe controller.
    /// Please note the Chassis can be declared only with controllers, not with a specific controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie1066DCChassisCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-1066DC")]
    [WithContextHelpMetadata("PXIe-1066DC", "Model")]
    public class Pxie1066DCChassisCatalogItem : PxiChassisCatalogItemExport<PxieChassisKind>
    {
        /// <summary>
        /// Same eighteen-slot sequence as the 1065: the controller, five PXI-1, one hybrid, three
        /// PXIe, three hybrid, timing at position fourteen, then four PXI-1. Only the identity
        /// attributes and the name key differ. A new array is returned on each read.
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
        /// The key keeps the "DC" suffix, so this entry's name stays distinct from the 1065 and
        /// other entries.
        /// </summary>
        public static readonly XName Name = PxiCatalogItemExport<PxieChassisKind>.CreatePxiPlatformName("Pxie1066DC");
    }
}
