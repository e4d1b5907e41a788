/*
 * Registers the PXI-1042Q chassis in the catalog. Apart from its identifier, help key and name, it
 * matches the PXI-1042 item, including the summary text and the seven-slot layout supplied through
 * Slots.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Describes a 7-Slot AC-powered chassis.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi1042QChassisCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-1042Q")]
    [WithContextHelpMetadata("PXI-1042Q", "Model")]
    public class Pxi1042QChassisCatalogItem : PxiChassisCatalogItemExport<Pxi1ChassisKind>
    {
        /// <summary>
        /// The formal name for the Pxi1042Q catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxi1042Q");

        /// <summary>
        /// Passes 7 to GetPxi1ChassisSlots, the same call as the PXI-1042 item, so both chassis get
        /// the same slot layout. The call is made anew on each read.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots => PxiChassisSlotTypes.GetPxi1ChassisSlots(7);
    }
}
