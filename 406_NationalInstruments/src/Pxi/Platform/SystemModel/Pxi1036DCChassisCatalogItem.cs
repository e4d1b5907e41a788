/*
 * Registers the DC-powered PXI-1036DC chassis with the catalog, exported with the Internal access
 * modifier. It gives the chassis export base the same five-slot layout as the AC PXI-1036 item,
 * through the Slots override.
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
    /// Describes a 5-Slot DC-powered chassis.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi1036DCChassisCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-1036Dc")]
    [WithContextHelpMetadata("PXI-1036DC", "Model")]
    public class Pxi1036DCChassisCatalogItem : PxiChassisCatalogItemExport<Pxi1ChassisKind>
    {
        /// <summary>
        /// The formal name for the Pxi1036DC catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxi1036DC");

        /// <summary>
        /// Passes 5 to GetPxi1ChassisSlots, exactly as the AC PXI-1036 item does. The overrides are
        /// independent, so a change to one chassis layout must be repeated in the other if both are
        /// meant to stay alike.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots => PxiChassisSlotTypes.GetPxi1ChassisSlots(5);
    }
}
