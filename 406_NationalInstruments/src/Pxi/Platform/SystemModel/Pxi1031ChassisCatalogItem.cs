/*
 * Registers the AC-powered PXI-1031 chassis in the catalog under its hardware identifier and help
 * key. It gives the inherited chassis export base a three-slot layout through the Slots override,
 * and gets its Name from the inherited CreatePxiPlatformName.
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
    /// Describes a 3-Slot AC-powered chassis.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi1031ChassisCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-1031")]
    [WithContextHelpMetadata("PXI-1031", "Model")]
    public class Pxi1031ChassisCatalogItem : PxiChassisCatalogItemExport<Pxi1ChassisKind>
    {
        /// <summary>
        /// The formal name for the Pxi1031 catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxi1031");

        /// <summary>
        /// Passes 3, the slot count in the class summary, to GetPxi1ChassisSlots. Because the
        /// property is expression-bodied, the call runs again on every read.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots => PxiChassisSlotTypes.GetPxi1ChassisSlots(3);
    }
}
