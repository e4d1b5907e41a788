/*
 * Registers the AC-powered PXI-1042 chassis in the catalog with its hardware identifier and help
 * key. It gives the inherited chassis export base a seven-slot layout through the Slots override.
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
    [ExportItemToCatalog(typeof(Pxi1042ChassisCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-1042")]
    [WithContextHelpMetadata("PXI-1042", "Model")]
    public class Pxi1042ChassisCatalogItem : PxiChassisCatalogItemExport<Pxi1ChassisKind>
    {
        /// <summary>
        /// The formal name for the Pxi1042 catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxi1042");

        /// <summary>
        /// Passes 7, the slot count in the class summary, to GetPxi1ChassisSlots. The
        /// expression-bodied property makes the call again on every read rather than keeping a
        /// stored list.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots => PxiChassisSlotTypes.GetPxi1ChassisSlots(7);
    }
}
