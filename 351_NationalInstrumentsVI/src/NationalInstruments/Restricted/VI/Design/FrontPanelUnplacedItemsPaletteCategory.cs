using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Dfir;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;

namespace NationalInstruments.Restricted.VI.Design
{
    /// <summary>
    /// The palette category containing all of our unplaced items on the front panel
    /// </summary>
    public class FrontPanelUnplacedItemsPaletteCategory : UnplacedItemsPaletteCategory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="host">The host for the palette element</param>
        /// <param name="envoyForPalette">The envoy for the document that this category lives in, or tries to
        /// live in or might live in</param>
        public FrontPanelUnplacedItemsPaletteCategory(ICompositionHost host, Envoy envoyForPalette)
            : base(host, envoyForPalette)
        {
        }

        /// <summary>
        /// Gets all the DataItems on the front panel separated from any placed Controls and either creates elements
        /// for them or stores references in the map that contains the top level resource to palette element mappings.
        /// </summary>
        protected override void PopulatePalette()
        {
            var virtualInstrument = AssociatedVirtualInstrument;
            if (virtualInstrument == null) return;

            foreach (Element component in virtualInstrument.FrontPanelUnplacedItems.Components)
            {
                // Only VisualModel components become leaves; the cast here and the override below
                // keep that rule the same in both paths.
                var visualModel = component as VisualModel;
                if (visualModel != null && SupportsUnplacedItem(visualModel))
                {
                    AddVisualModelPaletteElement(visualModel);
                }
            }
        }

        /// <inheritdoc/>
        protected override Element GetUnplacedItemsModelElement(VirtualInstrument vi)
        {
            return vi.FrontPanelUnplacedItems;
        }

        /// <summary>
        /// Adds the protectedItem into the palette (with the correct image, name, id and reference to the underlying
        /// ContentId.
        /// </summary>
        /// <param name="visualModel">The Element we are adding to the palette.</param>
        private void AddVisualModelPaletteElement(VisualModel visualModel)
        {
            string name = GetVisualModelPaletteElementName(visualModel);
            string id = visualModel.GetUnplacedPaletteItemId();
            UnplacedItemsPaletteLeaf unplacedItemsPaletteLeaf = new UnplacedItemsPaletteLeaf(name, id, visualModel);
            AddPaletteElement(visualModel.Identifier, name, unplacedItemsPaletteLeaf);
        }

        private static string GetVisualModelPaletteElementName(VisualModel visualModel)
        {
            DataItem dataItem;
            visualModel.TryGetDataItem(out dataItem);
            // Bound controls take the data item's name; unbound ones fall back to the control's
            // base name.
            return dataItem != null ? dataItem.Name : visualModel.ControlBaseName();
        }

        /// <summary>
        /// Whether the content can be added to the unplaced items tray
        /// </summary>
        protected override bool SupportsUnplacedItem(NationalInstruments.SourceModel.Content content)
        {
            // VisualModel is checked first so AddUnplacedItemToPalette's cast cannot fail for
            // supported content.
            return content is VisualModel && base.SupportsUnplacedItem(content);
        }

        /// <summary>
        /// Adds the protectedItem into the palette (with the correct image, name, id and reference to the underlying
        /// ContentId.
        /// </summary>
        /// <param name="content">The Element we are adding to the palette.</param>
        protected override void AddUnplacedItemToPalette(NationalInstruments.SourceModel.Content content)
        {
            AddVisualModelPaletteElement((VisualModel)content);
        }

        /// <inheritdoc/>
        protected override bool TryGetPaletteElementId(DataItem dataItem, out ContentId id)
        {
            // The id comes from the control bound to the data item; it must equal the visual model
            // identifier used when the leaf was added.
            var dataAccessor = dataItem.SingleBinding?.Bindable?.Control as VisualModel;
            if (dataAccessor == null)
            {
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
