using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;

namespace NationalInstruments.Restricted.VI.Design
{
    /// <summary>
    /// The palette category containing all of our unplaced items on the block diagram
    /// </summary>
    public class BlockDiagramUnplacedItemsPaletteCategory : UnplacedItemsPaletteCategory
    {
        /// <summary>
        /// Cconstructor
        /// </summary>
        /// <param name="host">The host for the palette element</param>
        /// <param name="envoyForPalette">The envoy for the document that this category lives in, or tries to
        /// live in or might live in</param>
        public BlockDiagramUnplacedItemsPaletteCategory(ICompositionHost host, Envoy envoyForPalette)
            : base(host, envoyForPalette)
        {
        }

        /// <summary>
        /// Gets all the DataItems on the block diagram separated from any placed terminals and either creates elements
        /// for them or stores references in the map that contains the top level resource to palette element mappings.
        /// </summary>
        protected override void PopulatePalette()
        {
            var virtualInstrument = AssociatedVirtualInstrument;
            if (virtualInstrument == null) return;

            // Throws if the instrument has no diagram unplaced-items container.
            var diagramUnplacedItems = virtualInstrument.DiagramUnplacedItems;

            // Components that are not Content are skipped without notice.
            foreach (var content in diagramUnplacedItems.Components.OfType<NationalInstruments.SourceModel.Content>())
            {
                if (SupportsUnplacedItem(content))
                {
                    AddUnplacedItemToPalette(content);
                }
            }
        }

        /// <inheritdoc/>
        protected override NationalInstruments.SourceModel.Element GetUnplacedItemsModelElement(VirtualInstrument vi)
        {
            return vi.DiagramUnplacedItems;
        }

        /// <summary>
        /// Adds the Content to the Palette
        /// </summary>
        /// <param name="content"></param>
        protected override void AddUnplacedItemToPalette(NationalInstruments.SourceModel.Content content)
        {
            // The leaf is keyed by content.Identifier, which TryGetPaletteElementId must reproduce
            // for renames to reach it.
            string name = content.Documentation.InstanceName;
            string id = content.GetUnplacedPaletteItemId();
            // Throws InvalidCastException if the content is not an IViewElement.
            UnplacedItemsPaletteLeaf unplacedItemsPaletteLeaf = new UnplacedItemsPaletteLeaf(name, id, (IViewElement)content);
            AddPaletteElement(content.Identifier, name, unplacedItemsPaletteLeaf);
        }

        /// <inheritdoc/>
        protected override bool TryGetPaletteElementId(DataItem dataItem, out ContentId id)
        {
            // Only the first accessor is used; with several, renames reach just the one whose id
            // matches the stored leaf.
            var dataAccessor = dataItem.DataAccessors.FirstOrDefault();
            if (dataAccessor == null)
            {
                // EmptyId is only a placeholder; callers must rely on the false result.
                id = ContentId.EmptyId;
                return false;
            }
            else
            {
                id = dataAccessor.Identifier;
                return true;
            }
        }
    }
}
