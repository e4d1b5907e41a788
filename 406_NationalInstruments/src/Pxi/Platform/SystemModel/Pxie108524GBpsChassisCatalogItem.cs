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
    /// This class represents the PXIe-1085 24Gbps chassis catalog item and will be registered as a chassis with an allowed PXIe controller.
    /// Please note the Chassis can be declared only with controllers, not with a specific controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie108524GBpsChassisCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-1085 24GBps")]
    [WithContextHelpMetadata("PXIe-1085_24Gbps", "Model")]
    public class Pxie108524GBpsChassisCatalogItem : PxiChassisCatalogItemExport<PxieChassisKind>
    {
        /// <summary>
        /// The layout matches the plain 1085: the controller, eight hybrid slots, timing at
        /// position ten, then eight hybrid slots, eighteen in all. Only the identity attributes and
        /// the name key differ. A new array is built on each access.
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
        /// The key "Pxie1085_24Gbps" keeps this entry's name distinct from the plain 1085. The help
        /// topic uses the same spelling, while the class and hardware strings use "24GBps".
        /// </summary>
        public static readonly XName Name = PxiCatalogItemExport<PxieChassisKind>.CreatePxiPlatformName("Pxie1085_24Gbps");
    }
}
