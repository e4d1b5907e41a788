using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Describes a 5-Slot AC-powered chassis with a copper link connector.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi1033ChassisCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-1033")]
    [WithContextHelpMetadata("PXI-1033", "Model")]
    public class Pxi1033ChassisCatalogItem : PxiChassisCatalogItemExport<Pxi1ChassisKind>
    {
        /// <summary>
        /// The formal name for the Pxi1033 catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxi1033");

        /// <summary>
        /// The generic argument names the link connector catalog item added for this chassis
        /// alongside its five slots, which is what sets it apart from the other five-slot models.
        /// </summary>
        private protected override IReadOnlyList<IPxiChassisSlotBuilder> Slots => PxiChassisSlotTypes.GetPxi1ChassisSlots<CopperG1X1ConnectorCatalogItem>(5);
    }
}
