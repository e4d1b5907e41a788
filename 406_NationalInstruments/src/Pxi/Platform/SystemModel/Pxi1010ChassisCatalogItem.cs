/*
 * Registers a PXI chassis model with the catalog under Legacy access, tagged with its vendor,
 * model identifier and help key. Slots comes from GetPxi1ChassisSlots with a count of 7, and Name
 * is built once by CreatePxiPlatformName.
 */
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// The typeof argument names this class itself, so a copy made for another model needs it
    /// changed along with the model strings.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi1010ChassisCatalogItem), AccessModifier = CatalogAccessModifier.Legacy)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-1010")]
    [WithContextHelpMetadata("PXI-1010", "Model")]
    public class Pxi1010ChassisCatalogItem : PxiChassisCatalogItemExport<Pxi1ChassisKind>
    {
        /// <inheritdoc/>
        private protected override System.Collections.Generic.IReadOnlyList<IPxiChassisSlotBuilder> Slots => PxiChassisSlotTypes.GetPxi1ChassisSlots(7);

        /// <summary>
        /// Instance of <see cref="TypeCatalogItemName"/> for this catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxi1010");
    }
}
