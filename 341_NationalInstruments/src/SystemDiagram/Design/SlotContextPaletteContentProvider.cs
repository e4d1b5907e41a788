/*
 * Builds the slot's context palette items and handles drops onto the slot. The constructor builds
 * the items once: the catalog items for the slot process, plus a leaf for a discovered module when
 * the slot is missing a child that discovery found. Nested single-child categories are then
 * collapsed, and each item is wrapped as a leaf-style palette item view model. A drop opens a
 * transaction on the slot's facade, then either re-matches child hardware for a discovery item or
 * adds the named catalog content, and finally selects the module in the slot.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides the content that should appear inside the slot context pane based on the slot process.
    /// </summary>
    internal sealed class SlotContextPaletteContentProvider : IContextPaletteContentProvider
    {
        /// <summary>
        /// Creates a new instance of <see cref="SlotContextPaletteContentProvider"/>.
        /// </summary>
        /// <param name="slotProcess">The process that corresponds to the slot whose elements this provider will create.</param>
        /// <param name="renderingContext">The rendering context whose edit control we need to render the context pane.</param>
        /// <param name="designer">The designer we are rendering.</param>
        public SlotContextPaletteContentProvider(IProcess slotProcess, IViewModel renderingContext, DesignerEditControlViewModel designer)
        {
            _designer = designer;
            SlotProcess = slotProcess;
            _renderingContext = renderingContext;
            // ToList runs the iterator at once, so the palette is built only during construction
            // and later reads reuse the same view models; _designer and _renderingContext must
            // already be assigned because the generator reads them.
            ContextPaletteElements = GenerateContextPaletteElements().ToList();
        }

        /// <inheritdoc />
        public IEnumerable<IPaletteItemViewModel> ContextPaletteElements { get; }

        /// <summary>
        /// The slot process supplies the curator, the match state, the process factory, the facade
        /// for transactions and the subprocesses searched for a module.
        /// </summary>
        internal IProcess SlotProcess { get; }

        private IEnumerable<IPaletteItemViewModel> GenerateContextPaletteElements()
        {
            // Generate Context Palette
            var curator = SlotProcess.Curator;
            var metadataRegistry = curator.Host.GetSharedExportedValue<IMetadataRegistry>();
            // (false: the built builder's third flag, showAllPaletteCategories — no empty categories in the slot's palette)
            var builder = new CatalogPaletteItemsBuilder(curator, metadataRegistry, false);
            // Modify builder to not include recursive (Extended) catalog items.
            var catalogItems = new List<PaletteElement>();
            // The discovered module leaf, if any, is put into the list before the builder runs, so
            // it sits among the catalog items that are flattened next.
            AddDiscoveredModuleForPartiallyMatchedChassis(catalogItems);
            builder.AddCatalogItems(catalogItems, SlotProcess);
            var elements = FlattenCategoriesAndMoveToRelevantItems(catalogItems);
            foreach (var element in elements)
            {
                // Every element and its descendants are displayed as leaves, whatever view they
                // had in the catalog.
                element.SetCurrentAndDescendantsDefaultView(PaletteViewStyle.Leaf);
                yield return ContextPaletteItemViewModel.CreateContextPaletteItemViewModel(element, _renderingContext, _designer);
            }
        }

        /// <summary>
        /// Collapses categories in place, then unwraps the top level while it is a lone category.
        /// Example: the top level holds only category A, A holds only category B, and B holds items
        /// x and y. Flattening A keeps B, since B has two children. The loop then replaces [A] with
        /// [B], and [B] with [x, y], where it stops.
        /// </summary>
        private static IEnumerable<PaletteElement> FlattenCategoriesAndMoveToRelevantItems(
            IEnumerable<PaletteElement> paletteElements)
        {
            foreach (var element in paletteElements.OfType<PaletteElementCategory>())
            {
                FlattenCategoryAndDescendants(element);
            }

            // The loop ends on an empty sequence, a sequence of two or more elements, or a lone
            // element that is not a category.
            while (IsSinglePaletteCategory(paletteElements))
            {
                paletteElements = ((PaletteElementCategory)paletteElements.First<PaletteElement>()).Elements;
            }

            return paletteElements;
        }

        private static bool IsSinglePaletteCategory(IEnumerable<PaletteElement> elements)
        {
            // Take(2) stops counting after two elements; the result is true only for exactly one
            // element that is a category.
            return elements.Take(2).Count() == 1 && elements.FirstOrDefault() is PaletteElementCategory;
        }

        private static void FlattenCategoryAndDescendants(PaletteElementCategory parentCategory)
        {
            // The subcategories are copied with ToList because the loop body removes and adds
            // elements of parentCategory while iterating.
            foreach (PaletteElementCategory category in parentCategory.Elements.OfType<PaletteElementCategory>().ToList())
            {
                // This is depth first, so a child category is flattened before it is checked for
                // having a single child.
                FlattenCategoryAndDescendants(category);
                if (IsSinglePaletteCategory(category.Elements))
                {
                    // A category whose only child remains is replaced in its parent by that child,
                    // which can be either a category or a leaf.
                    parentCategory.RemoveElement(category, false);
                    parentCategory.AddElement(category.Elements.First());
                }
            }
        }

        #region Discovery

        /// <summary>
        /// Adds at most one palette leaf: the first module found in the discovered slot that
        /// matches this slot, and only when the slot's match state is MissingChild.
        /// </summary>
        private void AddDiscoveredModuleForPartiallyMatchedChassis(IList<PaletteElement> paletteItems)
        {
            // We only want to deal with additional discovered hardware when the match state of the slot in created in the system model
            if (HardwareMatchmaker.GetMatchState(SlotProcess) ==
                HardwareMatchStates.MissingChild)
            {
                var discoverySlot = HardwareMatchmaker.GetMatchingDiscoveryContent<IProcess>(SlotProcess);
                // Null when there is no matching discovery slot or when that slot has no module
                // subprocess.
                var discoveredModule = discoverySlot?.Subprocesses.OfKind<ModuleKind>()
                    .FirstOrDefault();
                var catalogName = discoveredModule.GetCatalogItemName();
                // The module is offered only if its catalog name is among the items the slot's
                // process factory can adopt for this slot.
                if (catalogName != null &&
                    SlotProcess.ProcessFactory.AdoptableCatalogItems(SlotProcess).Contains(catalogName))
                {
                    var discoveryPalette = SlotProcess.Curator.Host.GetSharedExportedValue<IDiscoveryPalette>();
                    var paletteComponent = CreatePaletteComponent(catalogName, discoveryPalette, discoveredModule);
                    var discoveredElement = (DiscoveredHardwarePaletteLeaf)DiscoveredPaletteElementCreationUtilities.CreateNewElement(paletteComponent);
                    // The overlay marks the item as discovered; the leaf stands for the one
                    // discovered module.
                    discoveredElement.ShowDiscoveredElementOverlay(1);
                    paletteItems.Add(discoveredElement);
                }
            }
        }

        /// <summary>
        /// Assembles the palette component for discovered hardware. It uses the discovery palette's
        /// unique ID and palette XML, the content's model name, and its hardware alias, which is
        /// left null when the value is missing. It also takes the icon path and help ID from the
        /// catalog metadata, plus the system-controller flag and the network interface addresses.
        /// </summary>
        private PaletteConnectedComponent CreatePaletteComponent(XName catalogName,
            IDiscoveryPalette discoveryPalette, ISystemModelContent discoveryContent)
        {
            discoveryContent.TryGetValue(DiscoverySymbols.HardwareAlias, out string hardwareAlias);
            var catalogMetadata = discoveryContent.GetMetadata();
            var paletteDisplayInfo = PaletteDisplayInfoMetadata.GetFromOrDefault(catalogMetadata, catalogName);
            // The palette display name is passed for both name arguments of the help ID lookup.
            var helpId = ContextHelpHelper.GetPaletteHelpId(
                NationalInstruments.MetaDiagram.SourceModel.ContextHelpMetadata.GetFrom(catalogMetadata), paletteDisplayInfo.DisplayName, paletteDisplayInfo.DisplayName);
            return new PaletteConnectedComponent(
                discoveryPalette.GetUniqueId(discoveryContent),
                discoveryContent.GetModelName(),
                hardwareAlias,
                discoveryPalette.GetPaletteXmlForHardware(discoveryContent),
                paletteDisplayInfo.PaletteIconPath,
                helpId,
                discoveryContent.IsSystemController(),
                discoveryContent.GetNetworkInterfaceAddresses());
        }
        #endregion

        #region IContextPaletteContentProvider

        /// <inheritdoc />
        public ContextPaletteType PaletteType => ContextPaletteType.HardwareContent;

        /// <inheritdoc />
        public IContextPaletteContentProvider DropTarget => this;

        /// <inheritdoc />
        public Task<bool> DropElementAsync(IPaletteItemViewModel paletteViewModel, UIPosition position)
        {
            // Both branches change the model inside this one transaction, which is committed after
            // the branch.
            using (var transaction = SlotProcess
                .FindSystemModelFacade().TransactionManager.BeginTransaction("Add To Slot"))
            {
                // A unique ID containing the discovery prefix marks a discovered item; instead of
                // adding content by catalog name, the slot's child hardware is re-matched against
                // discovery.
                if (paletteViewModel.UniqueId.Contains(DiscoveryPaletteHelper.DiscoveryPrefix))
                {
                    var discoveryMatchUpdater = new ChildContentMatchUpdater(SlotProcess);
                    discoveryMatchUpdater.UpdateAllChildHardware(false);
                }
                else
                {
                    // The tag marks this transaction as creating slot content; only the catalog
                    // branch adds it.
                    transaction.AddTag(new CreateSlotContentTag());
                    // For catalog items the unique ID is used as the catalog item's XName.
                    SystemDiagramUpdateDeploymentUtilities.AddContentAndEnqueueDeploymentIfNeeded(
                        (XName)paletteViewModel.UniqueId, SlotProcess);
                }
                transaction.Commit();
            }

            // Selection the device we add in the slot
            SelectModuleInSlot();

            // The returned task is already completed with true in both branches.
            return AsyncHelpers.TrueCompletedTask;
        }

        /// <summary>
        /// Selects the first module in the slot, if it is system hardware content. It finds the
        /// already bound document for the module's system definition, treats that as a
        /// SystemDiagramDocument, and asks the selection tool of that document's designer to select
        /// the module.
        /// </summary>
        private void SelectModuleInSlot()
        {
            if (MetaDiagram.SourceModel.SystemDocumentContent.TryGetSystemDocumentContent<SystemHardware>(SlotProcess.Subprocesses.OfKind<ModuleKind>().FirstOrDefault(), out var module))
            {
                var system = ((Element) module.OwningDiagram).Definition;
                var device = system.Host.GetSharedExportedValue<IDocumentManager>().GetAlreadyBoundDocument(system.ReferencingEnvoy);
                // The cast throws if the bound document is not a SystemDiagramDocument.
                var systemDocument = (SystemDiagramDocument) device;
                var selectionTool =
                    SelectionToolViewModel.GetSelectionTool(systemDocument.SystemDiagramEditControl.Designer);
                // When the designer has no selection tool, nothing is selected.
                selectionTool?.SelectItem(module, false);
            }
        }

        #endregion

        #region Data

        /// <summary>
        /// The rendering context and designer are stored only so the generator can pass them to
        /// each context palette item view model.
        /// </summary>
        private readonly IViewModel _renderingContext;
        private readonly DesignerEditControlViewModel _designer;
        #endregion
    }
}
