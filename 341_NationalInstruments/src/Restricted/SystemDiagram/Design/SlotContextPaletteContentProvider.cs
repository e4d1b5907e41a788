using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Design.Properties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.WindowsUtilities;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Supplies the items of the context palette shown for one chassis slot, and adds the chosen
    /// item to that slot when it is dropped.
    /// </summary>
    internal class SlotContextPaletteContentProvider : IContextPaletteContentProvider
    {
        private IViewModel _renderingContext;

        public SlotContextPaletteContentProvider(IProcess slotProcess, IViewModel renderingContext)
        {
            SlotProcess = slotProcess;
            _renderingContext = renderingContext;
            // The list is built once here. Enumerating the iterator again would rebuild the
            // catalog items and create new view models each time.
            ContextPaletteElements = GenerateContextPaletteElements().ToList();
        }

        public IEnumerable<IPaletteItemViewModel> ContextPaletteElements { get; }

        internal IProcess SlotProcess { get; }

        private IEnumerable<IPaletteItemViewModel> GenerateContextPaletteElements()
        {
            ICurator curator = SlotProcess.Curator;
            var metadataRegistry = curator.Host.GetSharedExportedValue<IMetadataRegistry>();
            var itemsBuilder = new CatalogPaletteItemsBuilder(curator, metadataRegistry, discoverable: false);
            List<PaletteElement> paletteItems = new List<PaletteElement>();
            // The discovered module goes in before the catalog items, so it always leads the list.
            // Because it is a sibling of the catalog categories, it also stops the top level from
            // being unwrapped as a single category.
            AddDiscoveredModuleForPartiallyMatchedChassis(paletteItems);
            itemsBuilder.AddCatalogItems(paletteItems, SlotProcess);
            IEnumerable<PaletteElement> flattenedElements = FlattenCategoriesAndMoveToRelevantItems(paletteItems);
            foreach (PaletteElement paletteElement in flattenedElements)
            {
                // Applies the icon view to the element and all its descendants, not just the top
                // level.
                paletteElement.SetCurrentAndDescendantsDefaultView(PaletteViewStyle.Icon);
                var viewModel = new ContextPaletteItemViewModel(paletteElement, _renderingContext, null);
                yield return viewModel;
            }
        }

        /// <summary>
        /// Collapses single-child category chains inside each top-level category. It then unwraps
        /// the top level for as long as it is one lone category.
        /// </summary>
        private static IEnumerable<PaletteElement> FlattenCategoriesAndMoveToRelevantItems(IEnumerable<PaletteElement> paletteElements)
        {
            // Iterate over all top level PaletteElementCategories and move their children up the tree as-needed
            foreach (var childCategory in paletteElements.OfType<PaletteElementCategory>())
            {
                FlattenCategoryAndDescendants(childCategory);
            }

            // For example, [A -> [B -> [x, y]]] becomes [x, y]. An empty list stops at once and is
            // returned empty.
            while (IsSinglePaletteCategory(paletteElements))
            {
                paletteElements = paletteElements.First().Elements;
            }

            return paletteElements;
        }

        private static bool IsSinglePaletteCategory(IEnumerable<PaletteElement> elements)
        {
            // Take(2) is enough to tell "exactly one" from "none" or "several" without counting
            // the whole sequence.
            return elements.Take(2).Count() == 1
                && elements.FirstOrDefault() is PaletteElementCategory;
        }

        /// <summary>
        /// Works bottom-up, so each child is already flattened before its parent checks it. One
        /// pass therefore collapses a whole chain of single-child categories.
        /// </summary>
        private static void FlattenCategoryAndDescendants(PaletteElementCategory parentCategory)
        {
            // Make a new list of child categories - otherwise, we will be iterating over a collection that we are modifying
            foreach (var category in parentCategory.Elements.OfType<PaletteElementCategory>().ToList())
            {
                // Recurse down the tree of highest-level children first so we are operating on the bottom-most PaletteElement,
                // continuing our way back up
                FlattenCategoryAndDescendants(category);

                // When encountering a PaletteElementCategory whose only child is itself a PaletteElementCategory,
                // replace the lower level PaletteElementCategory with its only child
                if (IsSinglePaletteCategory(category.Elements))
                {
                    // The parent drops the wrapper category and takes its only child category
                    // instead.
                    parentCategory.RemoveElement(category, false);
                    parentCategory.AddElement(category.Elements.First());
                }
            }
        }

        /// <summary>
        /// Acts only when the slot's match state is MissingChild. It takes the first module under
        /// the matched discovered content. That module is offered only if the slot's process
        /// factory can adopt its catalog item.
        /// </summary>
        private void AddDiscoveredModuleForPartiallyMatchedChassis(IList<PaletteElement> paletteItems)
        {
            // If the match state is partial, add a discovered version of the module in this slot if it's compatible with this chassis so that the user
            // can add in missing elements of the same device without having to swap chassis
            if (HardwareMatchmaker.GetMatchState(SlotProcess) == HardwareMatchStates.MissingChild)
            {
                IProcess matchingDiscoveryProcess = HardwareMatchmaker.GetMatchingDiscoveryContent<IProcess>(SlotProcess);
                IProcess discoveredModule = matchingDiscoveryProcess?.Subprocesses.OfKind(ModuleKind.Instance).FirstOrDefault();
                XName catalogName = discoveredModule.GetCatalogItemName();
                if (catalogName != null && SlotProcess.ProcessFactory.AdoptableCatalogItems(SlotProcess).Contains(catalogName))
                {
                    IDiscoveryPalette discoveryPalette = SlotProcess.Curator.Host.GetSharedExportedValue<IDiscoveryPalette>();
                    var palleteComponent = (DiscoveredHardwarePaletteLeaf)DiscoveredPaletteElementCreationUtilities.CreateNewElement(
                        CreatePaletteComponent(catalogName, discoveryPalette, discoveredModule),
                        DiscoveredPaletteElementType.DiscoveredHardware);
                    // Marks the offered item as missing hardware, so the user can tell it apart
                    // from ordinary catalog items.
                    palleteComponent.ShowDiscoveredElementOverlay(HierarchyInformationType.Missing);
                    paletteItems.Add(palleteComponent);
                }
            }
        }

        private PaletteConnectedComponent CreatePaletteComponent(XName catalogName, IDiscoveryPalette discoveryPalette, ISystemModelContent discoveryContent)
        {
            discoveryContent.TryGetValue(DiscoverySymbols.HardwareAlias, out string hardwareAlias);
            CatalogMetadata metadata = discoveryContent.GetMetadata();
            PaletteDisplayInfoMetadata displayInfo = PaletteDisplayInfoMetadata.GetFromOrDefault(metadata, catalogName);
            // The display name is passed for both name arguments of the help id.
            var helpId = ContextHelpHelper.GetPaletteHelpId(NationalInstruments.MetaDiagram.SourceModel.ContextHelpMetadata.GetFrom(metadata), displayInfo.DisplayName, displayInfo.DisplayName);

            return new PaletteConnectedComponent(
                    discoveryPalette.GetUniqueId(discoveryContent),
                    discoveryContent.GetModelName(),
                    hardwareAlias,
                    discoveryPalette.GetPaletteXmlForDevices(new ISystemModelContent[] { discoveryContent }),
                    displayInfo.PaletteIconPath,
                    helpId,
                    DiscoveryUtilities.IsSystemController(discoveryContent),
                    DiscoveryUtilities.GetNetworkInterfaceAddresses(discoveryContent));
        }

        /// <summary>
        /// The palette is shown overlapping the designer.
        /// </summary>
        public ContextPaletteType PaletteType => ContextPaletteType.Overlapping;

        /// <summary>
        /// Gets the DropTarget.
        /// </summary>
        /// <remarks>Because the palette for the system diagram and in project view is different, this method is used to delegate
        /// the drop handling to this object to handle the drop</remarks>
        public IContextPaletteContentProvider DropTarget => this;

        /// <summary>
        /// Drops the element from the context palette at the specified position.
        /// </summary>
        /// <remarks>
        /// This method forwards the implementation to the IProcessFactory instance for the process with which the slot
        /// is associated.
        /// </remarks>
        /// <param name="paletteViewModel">The palette item that was dropped.</param>
        /// <param name="position">The position at which the palette element was dropped relative to the context palette.</param>
        /// <returns>A Task that represents the work done dropping the element asynchronously.</returns>
        public Task<bool> DropElementAsync(IPaletteItemViewModel paletteViewModel, UIPosition position)
        {
            // Every model change made by the drop is committed together in one design transaction.
            using (var transaction = SlotProcess.FindSystemModelFacade().TransactionManager.BeginTransaction("Add To Slot", TransactionPurpose.Design))
            {
                // Discovered items are recognized by the prefix in their unique id and are not
                // added by id. Instead, the slot's child hardware is matched again.
                if (paletteViewModel.UniqueId.Contains(DiscoveryPaletteHelper.DiscoveryPrefix))
                {
                    ChildContentMatchUpdater childContentMatchUpdater = new ChildContentMatchUpdater(SlotProcess);
                    childContentMatchUpdater.UpdateAllChildHardware(false);
                }
                else
                {
                    SystemDiagramUpdateDeploymentUtilities.AddContentAndEnqueueDeploymentIfNeeded(paletteViewModel.UniqueId, SlotProcess);
                }

                transaction.Commit();
            }

            // Selection runs after the commit, so a module added in the transaction is already
            // among the slot's subprocesses.
            SelectModuleInSlot();
            // All the work above is synchronous, so an already completed true task is returned.
            return AsyncHelpers.TrueCompletedTask;
        }

        private void SelectModuleInSlot()
        {
            // Only the first module under the slot is selected.
            var module = SlotProcess.Subprocesses.OfKind(ModuleKind.Instance).FirstOrDefault();
            if (SystemDocumentContent.TryGetDocumentContentFromSystemModelContent(module, out SystemHardware systemHardware))
            {
                var envoy = systemHardware.Diagram.Definition;
                // The cast throws if the bound document is not a SystemDiagramDocument.
                var document = (SystemDiagramDocument)envoy.Host.GetSharedExportedValue<IDocumentManager>().GetAlreadyBoundDocument(envoy.ReferencingEnvoy);
                var selectTool = SelectionToolViewModel.GetSelectionTool(document.SystemDiagramEditControl.Designer);
                selectTool.SelectItem(systemHardware, true);
            }
        }
    }
}
