/*
 * Registers the DC-powered PXI-1031DC chassis with the catalog. It differs from the AC PXI-1031
 * item only in its identifier, help key, name and the Internal catalog access modifier, and it
 * shares the same three-slot layout through the Slots override.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Describes a 3-Slot DC-powered chassis.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi1031DCChassisCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-1031DC")]
    [WithContextHelpMetadata("PXI-1031DC", "Model")]
    public class Pxi1031DCChassisCatalogItem : PxiChassisCatalogItemExport<Pxi1ChassisKind>
    {
        /// <summary>
        /// The formal name for the Pxi1031DC catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxi1031DC");

        /// <summary>
        /// Makes the same call as the AC PXI-1031 item, so both describe an identical three-slot
        /// layout. The two overrides are separate, so changing one leaves the other as it is.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots => PxiChassisSlotTypes.GetPxi1ChassisSlots(3);
    }
}
