using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Describes a PXI chassis slot with generic hybrid and peripheral connectors.
    /// </summary>
    [ExportItemToCatalog(typeof(PxiGenericSlotCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithContextHelpMetadata("PxiGenericSlot", "Model")]
    public class PxiGenericSlotCatalogItem : PxiCatalogItemExport<PxiGenericChassisSlotKind>
    {
        /// <summary>
        /// The formal name for the PxiGenericSlot catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("PxiGenericSlot");

        /// <summary>
        /// Connector catalog items added under every generic slot, in this order; each entry must
        /// be the formal name of an exported catalog item, or instantiating it in Build has nothing
        /// to resolve.
        /// </summary>
        private static readonly IEnumerable<XName> _acceptableSlotKinds = new XName[]
        {
            CompactPciHybridConnectorCatalogItem.Name,
            CompactPciPeripheralConnectorCatalogItem.Name,
            CompactPciePeripheralConnectorCatalogItem.Name,
            PxiGenericPeripheralConnectorCatalogItem.Name,
            PxiHybridConnectorCatalogItem.Name,
            PxiPeripheralConnectorCatalogItem.Name,
            PxiePeripheralConnectorCatalogItem.Name,
        };

        /// <summary>
        /// Builds the catalog item represented by the current exportor.
        /// </summary>
        /// <param name="builder">The catalog item builder to which the exportor must add tree content.</param>
        public override void Build(ICatalogItemBuilder builder)
        {
            // The tree is created first because the root process is attached to it by name in the
            // next step.
            ICatalogTree tree = builder.CreateCatalogItem(CatalogItemName);
            IProcess root = builder.CreateRootProcess<PxiGenericChassisSlotKind>(tree, CatalogItemName);

            // The slot accepts only module kinds; this is set on the root before connectors are
            // added so it applies to the slot as a whole.
            builder.SetValue(root, Symbols.SlotAcceptableKinds, builder.GetKind<PxiModuleKind>().ToEnumerable());

            // Each connector is instantiated fresh per build, so separate slots never share
            // connector processes.
            foreach (var spec in _acceptableSlotKinds)
            {
                // The cast assumes every listed catalog item builds a process; a name that yields
                // anything else throws here.
                var slot = (IProcess)builder.InstantiateCatalogItem(spec, null);
                builder.AddSubprocess(root, slot);
            }
        }
    }
}
