/*
 * Registers the AC-powered PXI-1036 chassis in the catalog under its hardware identifier and help
 * key. It hands the inherited chassis export base a five-slot layout through the Slots override.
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
    /// Describes a 5-Slot AC-powered chassis.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi1036ChassisCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-1036")]
    [WithContextHelpMetadata("PXI-1036", "Model")]
    public class Pxi1036ChassisCatalogItem : PxiChassisCatalogItemExport<Pxi1ChassisKind>
    {
        /// <summary>
        /// The formal name for the Pxi1036 catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxi1036");

        /// <summary>
        /// Asks GetPxi1ChassisSlots for 5 slots, the count in the class summary, with no connector
        /// type argument. Because the property is expression-bodied, the layout is requested again
        /// on every read.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots => PxiChassisSlotTypes.GetPxi1ChassisSlots(5);
    }
}
