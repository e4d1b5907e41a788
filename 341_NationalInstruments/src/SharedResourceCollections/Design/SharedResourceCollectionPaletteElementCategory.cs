/*
 * Builds one palette category for a shared resource collection. The constructor takes its display
 * text, images and help ID from the referencing envoy's name. PopulatePaletteAsync walks the
 * descendant processes of the collection's system model facade. AddElementToCategoryAsync turns
 * each rooted, visible content item into palette elements that are not yet present. Observer
 * registration hooks envoy name changes, file refreshes and the root tree, and unregistration
 * removes the same hooks. After a successful refresh or a rename, the category updates its
 * definition or its ID and name, then clears and repopulates itself.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SharedResourceCollections.Design
{
    /// <summary>
    /// Represents the palette view-model for a shared resource collection category.
    /// </summary>
    public sealed class SharedResourceCollectionPaletteElementCategory :
        FacadeBackedPaletteElementCategoryRoot, IReferencedFileRefreshedObserver
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SharedResourceCollectionPaletteElementCategory"/> class.
        /// </summary>
        /// <param name="envoyForPalette"> Envoy on which the shared resource collection resides.</param>
        /// <param name="definition"> The shared resource collection definition.</param>
        /// <param name="paletteKey"> The key for the palette.</param>
        /// <param name="uniqueId">The unique id for the palette category</param>
        public SharedResourceCollectionPaletteElementCategory(
            Envoy envoyForPalette,
            SharedResourceCollection definition,
            PaletteKey paletteKey,
            string uniqueId)
            : base(envoyForPalette, definition, paletteKey, LongPath.GetFileNameWithoutExtension(definition.ReferencingEnvoy.Name.Last),
             SharedResourceCollectionImages.PaletteCategory.Uri.ToString(),uniqueId,0.1)
        {
            // Turns off collapsing for this category in the palette.
            Collapsible = false;
            BackgroundImagePath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Categories/ProjectItemsCategoryDefaultBackground_40x40.xml";
            ImagePath = SharedResourceCollectionImages.PaletteCategory.Uri.ToString();
            // The help ID uses the whole last segment of the envoy name. The display text passed
            // to the base drops the extension.
            ElementId = ContextHelpHelper.CategoryHelpId(definition.ReferencingEnvoy.Name.Last);
        }

        /// <inheritdoc />
        protected override string GetUniqueIdForResourceCategory(string categoryName)
        {
            // Prefixing with this category's own ID keeps subcategory IDs distinct between
            // collections whose subcategories share a name.
            return PaletteUniqueId + DiagramProjectItemsPaletteUniqueIdUtilities.GetUniqueIdForCategory(categoryName);
        }

        /// <inheritdoc />
        protected override async Task PopulatePaletteAsync()
        {
            Definition rootDef = AssociatedRootDefinition;

            // With no associated definition there is nothing to list, so the palette stays empty.
            if (rootDef == null)
                return;

            var descFacade = rootDef.FindSystemModelFacade();

            // Processes are added in tree order, and each await completes before the next process
            // starts.
            foreach (IProcess process in descFacade.RootTree.DescendantProcesses)
            {
                await AddContentToPaletteAsync(process);
            }
        }

        /// <inheritdoc />
        protected override void RegisterObserversCore()
        {
            base.RegisterObserversCore();

            Definition definition = AssociatedRootDefinition;
            
            // In C#, using on a null expression is allowed and disposes nothing, so the null check
            // inside is still needed.
            using (definition?.AcquireModelReadLock())
            {
                // Only a rooted definition gets envoy callbacks. An unrooted one still reaches the
                // tree observer below.
                if (definition != null && definition.Rooted)
                {
                    definition.ReferencingEnvoy.RegisterAbsoluteNameChangedCallback(OnAbsoluteNameChange);
                    // Only the first referenced file service is used. If there is none, refresh
                    // notifications are never received.
                    definition.ReferencingEnvoy.QueryService<IReferencedFileService>().FirstOrDefault()?.AddRefreshObserver(this);
                }
            }

            ITree associatedDocumentRoot = FindAssociatedRootTree();
            if (associatedDocumentRoot == null)
                return;

            // Observing the associated root tree lets the category react to model changes. When no
            // tree is found, only the envoy hooks are registered.
            associatedDocumentRoot.AddObserver(this);
        }

        /// <inheritdoc />
        protected override void UnregisterObserversCore()
        {
            // Mirrors RegisterObserversCore step for step, so each hook added there is removed
            // here.
            base.UnregisterObserversCore();

            Definition definition = AssociatedRootDefinition;

            using (definition?.AcquireModelReadLock())
            {
                if (definition != null && definition.Rooted)
                {
                    definition.ReferencingEnvoy.UnregisterAbsoluteNameChangedCallback(OnAbsoluteNameChange);
                    definition.ReferencingEnvoy.QueryService<IReferencedFileService>().FirstOrDefault()?.RemoveRefreshObserver(this);
                }
            }

            ITree associatedDocumentRoot = FindAssociatedRootTree();
            if (associatedDocumentRoot == null)
                return;

            associatedDocumentRoot.RemoveObserver(this);
        }

        /// <inheritdoc />
        public Task OnFileRefreshingAsync(Envoy envoy, ReferencedFileRefreshingEventArgs args)
        {
            // Nothing is needed before a refresh; the work happens in OnFileRefreshedAsync.
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task OnFileRefreshedAsync(Envoy envoy, ReferencedFileRefreshedEventArgs args)
        {
            // A failed refresh leaves the current definition and palette contents as they are.
            if (args.RefreshCompletedSuccessfully)
            {
                Definition newDefinition = envoy.ReferenceDefinition;
                // The category rebinds to the envoy's current definition before rebuilding, so
                // repopulation reads the refreshed model.
                ReplaceAssociatedDefinition(newDefinition);
                ClearAndRepopulatePalette();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Keeps the unique ID and display text in step with the envoy's new name. For example, a
        /// last segment of Valves.x displays as Valves.
        /// </summary>
        private void OnAbsoluteNameChange(object sender, EnvoyNameChangeEventArgs args)
        {
            var definition = AssociatedRootDefinition;

            using (definition?.AcquireModelReadLock())
            {
                if (definition != null && definition.Rooted)
                {
                    UniqueId = DiagramProjectItemsPaletteUniqueIdUtilities.GetUniqueId(definition.ReferencingEnvoy);
                    Display = LongPath.GetFileNameWithoutExtension(definition.ReferencingEnvoy.Name.Last);
                }
            }
            
            // The palette is rebuilt even when the definition was missing or unrooted and the name
            // fields were left unchanged.
            ClearAndRepopulatePalette();
        }

        /// <inheritdoc />
        protected override async Task AddElementToCategoryAsync(PaletteElementCategory paletteCategory, ISystemModelContent content)
        {
            // Skips content outside a rooted tree, content arriving after the palette envoy is
            // gone, and content marked hidden.
            if (AssociatedEnvoyForPalette == null || !content.IsRooted())
                return;
            if (content.CheckValueIsTrue(Symbols.Hidden))
                return;

            IEnumerable<PaletteElement> list = await GetPaletteElementsAsync(content, PaletteKey.BaseName);

            // The same checks run again after the await, because the envoy or the content may have
            // changed while the elements were being fetched.
            if (AssociatedEnvoyForPalette == null || !content.IsRooted())
                return;

            foreach (PaletteElement element in list)
            {
                // Elements whose unique ID is already registered are skipped, so repeated content
                // adds each element only once.
                if (GetPaletteElementInternal(element.UniqueId) == null)
                {
                    element.InitializeProcessBackedPaletteElement();
                    string helpId = string.Empty;

                    // When the content has a help-info service, that service's help ID is assigned
                    // to the element.
                    IContextHelpInfoService contextHelpIdInfo = ContextHelpHelper.GetContextHelpIdInfo(ContextHelpHelper.DomainId, helpId, content);
                    if (contextHelpIdInfo != null)
                    {
                        element.ElementId = contextHelpIdInfo.GetHelpId();
                    }

                    // When the map is null, the element is still enlisted in the category but is
                    // not recorded by ID.
                    UniqueIdMap?.Add(element.UniqueId, element);
                    EnlistAddElement(paletteCategory, element);
                }
            }
        }
    }
}
