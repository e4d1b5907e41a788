/*
 * Builds and maintains one palette category for a namespace of a component project, with leaves
 * for file references and nested child categories for sub-namespaces. The root category also
 * observes the component's envoy, its configuration and each item's properties, so export changes
 * reach it first and are passed down to the nested category that owns the item. It holds every
 * model object only through weak references and resolves them on each use; a vanished or unrooted
 * target makes the category delete itself. Contents are filled by `UpdateItemsAsync` and then kept
 * current by the observer callbacks. `DeleteSelf` walks down the tree to unhook every observer
 * before detaching the category from its parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Represents a category in the palette that is specific to a component.
    /// </summary>
    internal class ComponentPaletteCategory : PaletteElementCategory, IModelObserver, IDependencyTargetExportChanged, IQualifiedSource
    {
        /// <summary>
        /// Model objects are held weakly so the palette does not keep a closed project alive; each
        /// is read through a property that yields null once its target is gone.
        /// </summary>
        private readonly WeakReference<ComponentConfiguration> _componentConfiguration;
        private readonly WeakReference<ComponentDefinition> _palettesOwningComponentDefinition;
        private readonly WeakReference<Envoy> _associatedNamespaceEnvoy;
        private readonly WeakReference<IComponentItemPaletteElementLeafFactory> _paletteElementLeafFactory;
        /// <summary>
        /// Set only by the constructor's root-namespace branch; for nested categories it stays
        /// null, so `ComponentEnvoy` is null there and the root-only paths are skipped.
        /// </summary>
        private readonly WeakReference<Envoy> _componentEnvoy;
        /// <summary>
        /// Guards changes to this category's element list; `lock` is re-entrant, so the nested
        /// locking in `DeleteSelf(PaletteElement)` and `RemoveObserversSelfAndDescendents` on one
        /// thread does not deadlock.
        /// </summary>
        private readonly Object _updateLock = new Object();
        /// <summary>
        /// Set once by `RemoveObservers` and never cleared; each observer callback checks it first
        /// so events arriving after deletion do nothing.
        /// </summary>
        private bool _deleted;

        /// <summary>
        /// Creates a component palette category.
        /// </summary>
        /// <param name="componentNamespaceEnvoy">The category's envoy. This will be the root namespace for the component's project.</param>
        /// <param name="componentConfiguration">The configuration with the properties for the component</param>
        /// <param name="paletteKey">The palette key for this category.</param>
        /// <param name="palettesOwningComponentDefinition">The component that owns the envoy used to create this palette.</param>
        /// <param name="name">The display name for this palette.</param>
        /// <param name="paletteElementLeafFactory">The palette element leaf factory to use to create the leaves in this tree.</param>
        public ComponentPaletteCategory(Envoy componentNamespaceEnvoy, ComponentConfiguration componentConfiguration, PaletteKey paletteKey, ComponentDefinition palettesOwningComponentDefinition, String name, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory)
            : base(name, string.Empty, CalculateUniqueStringID(componentConfiguration.ComponentDefinition, componentNamespaceEnvoy), 0.6)
        {
            // Observing the namespace envoy delivers child additions, removals and renames to this
            // category, whether it is the root or a nested one.
            Host = componentNamespaceEnvoy.Host;
            PaletteKey = paletteKey;
            SortingDisplayMethod = SortingMethod.GroupedAscending;
            componentNamespaceEnvoy.AddObserver(this);
            // Only the category for the component's root namespace observes the component envoy,
            // the configuration and the item properties, so property and export-visibility events
            // arrive at the root alone.
            if (componentNamespaceEnvoy == componentConfiguration.ComponentDefinition.RootNamespace)
            {
                var componentDefinitionEnvoy = componentConfiguration.ComponentDefinition.ReferencingEnvoy;
                componentDefinitionEnvoy.AddObserver(this);
                _componentEnvoy = new WeakReference<Envoy>(componentDefinitionEnvoy);
                componentConfiguration.AddObserver(this);
                // Properties present before construction raise no `ComponentAdded`, so they are
                // hooked here; later ones are hooked in `HandleComponentItemsPropertyChanged`.
                ObserveExistingProperties(componentConfiguration);
            }

            // The weak references are created after the observer hooks, so all the constructor
            // arguments must be non-null and the namespace envoy must already have a host.
            _associatedNamespaceEnvoy = new WeakReference<Envoy>(componentNamespaceEnvoy);
            _componentConfiguration = new WeakReference<ComponentConfiguration>(componentConfiguration);
            _palettesOwningComponentDefinition = new WeakReference<ComponentDefinition>(palettesOwningComponentDefinition);
            _paletteElementLeafFactory = new WeakReference<IComponentItemPaletteElementLeafFactory>(paletteElementLeafFactory);
        }

        /// <summary>
        /// The shared `ComponentItemProperties.Default` instance is skipped; it is not observed
        /// here, and `RemoveObservers` skips it as well.
        /// </summary>
        private void ObserveExistingProperties(ComponentConfiguration componentConfiguration)
        {
            foreach (var properties in componentConfiguration.Properties)
            {
                if (properties != ComponentItemProperties.Default)
                {
                    properties?.AddObserver(this);
                }
            }
        }

        /// <summary>
        /// Joins the component name and the namespace's relative dependency name with a colon, so
        /// for component "Filters" the id is "Filters:" followed by the namespace identifier; the
        /// root and a sub-namespace of one component get different ids, and so do equal namespaces
        /// of two components.
        /// </summary>
        private static String CalculateUniqueStringID(ComponentDefinition componentDefinition, Envoy namespaceEnvoy)
        {
            var builder = new StringBuilder();
            builder.Append(componentDefinition.ComponentName);
            builder.Append(':');
            builder.Append(PaletteElement.CreateQualifiedNameIdentifier(namespaceEnvoy.MakeRelativeDependencyName()));
            return builder.ToString();
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public override bool Collapsible { get => false; set { } }

        /// <summary>
        /// Gets the composition host
        /// </summary>
        private ICompositionHost Host { get; }

        /// <summary>
        /// Gets or sets the palette key.
        /// </summary>
        public PaletteKey PaletteKey { get; set; }

        /// <summary>
        /// Envoy for the namespace this category represents.
        /// Accessed in term.
        /// </summary>
        private Envoy AssociatedNamespaceEnvoy => WeakReferencedRootedTarget(_associatedNamespaceEnvoy);

        /// <summary>
        /// The component configuration.
        /// Accessed in term
        /// </summary>
        private ComponentConfiguration ComponentConfiguration => WeakReferencedRootedTarget(_componentConfiguration);

        /// <summary>
        /// Null for nested categories and once the component envoy has been collected; callers use
        /// it as a test for "this is the root category".
        /// </summary>
        public Envoy ComponentEnvoy => WeakReferencedTarget(_componentEnvoy);

        /// <summary>
        /// The component that owns the envoy used to generated this palette.
        /// Accesed in term.
        /// </summary>
        private ComponentDefinition ComponentThatOwnsEnvoyForPalette => WeakReferencedTarget(_palettesOwningComponentDefinition);

        /// <summary>
        /// Factory to create the leaves in this palette tree.
        /// Accessed in term.
        /// </summary>
        private IComponentItemPaletteElementLeafFactory PaletteElementLeafFactory => WeakReferencedTarget(_paletteElementLeafFactory);

        /// <summary>
        /// The elements that make up this component.
        /// </summary>
        private IEnumerable<PaletteElement> Elements => base.Elements;

        /// <summary>
        /// Duplicates are found by ordinal `UniqueId` comparison, not by reference, so a second
        /// entry for the same item is refused and the call returns false.
        /// </summary>
        private bool AddElement(PaletteElement newPaletteElement)
        {
            lock (_updateLock)
            {
                return ElementsContains(newPaletteElement) ? false : base.AddElement(newPaletteElement);
            }
        }

        /// <summary>
        /// The filter is deferred, so `ElementsContains` runs as `base.AddElements` enumerates the
        /// sequence; elements whose `UniqueId` is already present are dropped.
        /// </summary>
        private bool AddElements(IEnumerable<PaletteElement> newPaletteElements)
        {
            lock (_updateLock)
            {
                var paletteElementsToAdd = newPaletteElements.Where<PaletteElement>(element => !ElementsContains(element));
                return base.AddElements(paletteElementsToAdd);
            }
        }

        private bool RemoveElement(PaletteElement node, bool recurse)
        {
            lock (_updateLock)
            {
                return base.RemoveElement(node, recurse);
            }
        }

        private bool ElementsContains(PaletteElement newPaletteElement)
        {
            return Elements.Any(existing => existing.UniqueId.Equals(newPaletteElement.UniqueId, StringComparison.Ordinal));
        }

        /// <summary>
        /// A null envoy, for example a removed component that is not an envoy, gives an empty
        /// collection, so callers can loop over the result without a check.
        /// </summary>
        private IReadOnlyCollection<PaletteElement> GetSubPaletteElements(Envoy envoy)
        {
            if (envoy == null)
            {
                return Array.Empty<PaletteElement>();
            }

            lock (_updateLock)
            {
                return GetSubPaletteElementsWithLock(envoy);
            }
        }

        /// <summary>
        /// Must be called with `_updateLock` held; it matches leaves by their associated envoy,
        /// child categories by their namespace envoy, and any other element by display name. For an
        /// envoy whose last name is "Scale.vi", an element shown as "Scale" matches.
        /// </summary>
        private IReadOnlyCollection<PaletteElement> GetSubPaletteElementsWithLock(Envoy envoy)
        {
            var result = new HashSet<PaletteElement>();
            foreach (var element in Elements)
            {
                if (element is ComponentItemPaletteElementLeaf itemLeafElement)
                {
                    if (itemLeafElement.AssociatedEnvoy == envoy)
                    {
                        result.Add(itemLeafElement);
                    }
                }
                else if (element is ComponentPaletteCategory childCategory)
                {
                    if (WeakReferencedTarget(childCategory._associatedNamespaceEnvoy) == envoy)
                    {
                        result.Add(childCategory);
                    }
                }
                else if (element.Display == PaletteDisplayName(envoy))
                {
                    result.Add(element);
                }
            }
            return result;
        }

        /// <summary>
        /// See <see cref="PaletteElementCategory.UpdateItemsAsync"/>.
        /// </summary>
        public async Task UpdateItemsAsync()
        {
            // Each weak target is resolved once into a local so it cannot vanish midway; if any of
            // the three is gone the category is left as it is.
            var namespaceEnvoy = AssociatedNamespaceEnvoy;
            var componentConfiguration = ComponentConfiguration;
            var paletteElementLeafFactory = PaletteElementLeafFactory;

            if (namespaceEnvoy == null || componentConfiguration == null || paletteElementLeafFactory == null)
            {
                return;
            }

            // Modifiers come from the scope that owns the namespace and are applied to every leaf
            // built in this pass.
            var paletteModifiers = GetSystemDiagramPaletteContentModifiers(namespaceEnvoy);
            var tasks = new List<Task<IEnumerable<PaletteElement>>>();
            // Only direct children are scanned: file references become leaves, subject to the
            // export filter, and scoping envoys become child categories that fill themselves
            // recursively; all other envoys are ignored.
            foreach (var envoy in namespaceEnvoy.Envoys)
            {
                if (envoy.IsReferencedFileEnvoy() && FileReferenceShouldBeIncludedInPalette(envoy))
                {
                    tasks.Add(CreatePaletteEntryAsync(envoy, paletteModifiers));
                }
                else if (envoy.IsScopingEnvoy())
                {
                    tasks.Add(CreatePaletteCategoryForNamespaceAsync(envoy));
                }
            }

            // The child tasks run concurrently; their results are flattened and added in one call,
            // so entries already present are not added again.
            var paletteElements = (await Task.WhenAll(tasks)).SelectMany(paletteElement => paletteElement);
            AddElements(paletteElements);
        }

        /// <summary>
        /// The component that owns the palette's envoy sees all of its files; any other component
        /// sees only items whose properties are marked exported. `ComponentConfiguration` must
        /// resolve to non-null when this is called.
        /// </summary>
        private bool FileReferenceShouldBeIncludedInPalette(Envoy fileReferenceEnvoy)
        {
            return ComponentConfiguration.ComponentDefinition == ComponentThatOwnsEnvoyForPalette || ComponentConfiguration.GetComponentItemProperties(fileReferenceEnvoy).Exported;
        }

        private async Task<IEnumerable<PaletteElement>> CreatePaletteCategoryForNamespaceAsync(Envoy namespaceEnvoy)
        {
            // The child category is filled before it is returned, so it reaches the parent already
            // populated in one `AddElements` call.
            string displayName = PaletteDisplayName(namespaceEnvoy);
            var namespaceCategory = new ComponentPaletteCategory(namespaceEnvoy, ComponentConfiguration, PaletteKey, ComponentThatOwnsEnvoyForPalette, displayName, PaletteElementLeafFactory);
            await namespaceCategory.UpdateItemsAsync();
            return namespaceCategory.ToEnumerable();
        }

        private static IEnumerable<IModifyPaletteContent> GetSystemDiagramPaletteContentModifiers(Envoy envoyUnderTarget)
        {
            // With no owning true target scope, or no services there, an empty sequence is
            // returned and leaves are built without changes.
            Element element = envoyUnderTarget.GetOwningTrueTargetScope()?.Envoy;
            return element?.QueryService<IModifyPaletteContent>() ?? Enumerable.Empty<IModifyPaletteContent>();
        }

        private async Task ComponentMemberAddedAsync(Envoy fileReferenceEnvoy)
        {
            var namespaceEnvoy = AssociatedNamespaceEnvoy;
            var componentConfiguration = ComponentConfiguration;
            // Entries are added only for files whose direct owner is this category's namespace and
            // that pass the export filter; deeper files are left to their own categories.
            if (namespaceEnvoy != null && fileReferenceEnvoy.Owner == namespaceEnvoy && componentConfiguration != null && FileReferenceShouldBeIncludedInPalette(fileReferenceEnvoy))
            {
                var paletteModifiers = GetSystemDiagramPaletteContentModifiers(fileReferenceEnvoy);
                var elements = await CreatePaletteEntryAsync(fileReferenceEnvoy, paletteModifiers);

                AddElements(elements);
            }
        }

        /// <summary>
        /// Called when a property on the model has a new value.
        /// </summary>
        /// <param name="modelElement">The element on which the property has been changed.</param>
        /// <param name="propertyName">The name of the property that has been changed.</param>
        /// <param name="transactionItem">A <see cref="TransactionItem"/> that describes the transaction on which the 
        /// property was changed.  If null, the property is not undoable.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Events that arrive after deletion are ignored.
            if (_deleted)
            {
                return;
            }

            var associatedNamespaceEnvoy = AssociatedNamespaceEnvoy;
            // A model that is gone or no longer rooted ends this category: it stops observing the
            // sender and removes itself with its subtree.
            if (associatedNamespaceEnvoy == null || ComponentConfiguration == null)
            {
                modelElement.RemoveObserver(this);
                DeleteSelf();
                return;
            }

            if (modelElement is ComponentItemProperties props)
            {
                // An item's properties changed, such as its exported flag, so the item's presence
                // in the palette is checked again.
                HandleComponentItemPropertiesChanged(props.AssociatedEnvoy);
            }
            else if (modelElement == ComponentEnvoy || modelElement == associatedNamespaceEnvoy)
            {
                // Only a rename or a storage path change can alter the shown name, which is the
                // file name without extension of the envoy that changed.
                if (propertyName == "StoragePath" || propertyName == "Name")
                {
                    Display = PaletteDisplayName(modelElement as Envoy);
                }
            }
        }

        private void HandleComponentItemPropertiesChanged(Envoy itemEnvoy)
        {
            // Acts only while the component envoy, configuration and item are live, which limits
            // it to the root category; the async work is not awaited.
            if (ComponentEnvoy?.Rooted == true && ComponentConfiguration != null && itemEnvoy?.Rooted == true)
            {
                AsyncHelpers.IgnoreAwait(HandleComponentItemPropertiesChangedAsync(itemEnvoy));
            }
        }

        private async Task HandleComponentItemPropertiesChangedAsync(Envoy itemEnvoy)
        {
            // The item may live in a sub-namespace, so the category owning its scope is found and
            // that category's children are compared.
            var namespaceCategory = FindOwingNamespaceCategory(itemEnvoy);
            if (namespaceCategory != null && !namespaceCategory._deleted)
            {
                var element = namespaceCategory.GetSubPaletteElements(itemEnvoy).FirstOrDefault();
                // Adds the entry when it is now included and missing, removes it when it is now
                // excluded and present, and otherwise leaves the palette alone.
                if (FileReferenceShouldBeIncludedInPalette(itemEnvoy))
                {
                    if (element == null)
                    {
                        await namespaceCategory.ComponentMemberAddedAsync(itemEnvoy);
                    }
                }
                else if (element != null)
                {
                    DeleteSelf(element);
                }
            }
        }

        private ComponentPaletteCategory FindOwingNamespaceCategory(Envoy envoy)
        {
            // Compares the envoy of the item's owning target scope with each category's namespace
            // envoy, first this one and then descendants breadth first; it returns null when none
            // matches.
            var namespaceEnvoy = envoy.GetOwningTargetScope().Envoy;
            if (namespaceEnvoy == AssociatedNamespaceEnvoy)
            {
                return this;
            }

            return FindDescendantsBreadthFirst().OfType<ComponentPaletteCategory>().FirstOrDefault(x => namespaceEnvoy == x.AssociatedNamespaceEnvoy);
        }

        /// <summary>
        /// Called after a component has been added to the model.
        /// </summary>
        /// <param name="owner">The owner of the component.</param>
        /// <param name="newComponent">The component that was added.</param>
        /// <param name="insertedAtIndex">The index that the new component was a added at.</param>
        /// <param name="transactionItem">A <see cref="TransactionItem"/> that describes the transaction on which the 
        /// component was added.  If null, the component is not undoable.</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Events that arrive after deletion are ignored.
            if (_deleted)
            {
                return;
            }

            var namespaceEnvoy = AssociatedNamespaceEnvoy;
            var componentConfiguration = ComponentConfiguration;
            var paletteElementLeafFactory = PaletteElementLeafFactory;

            // A lost namespace envoy, or an added component that is not rooted, makes this
            // category delete itself.
            if (namespaceEnvoy == null || !newComponent.Rooted)
            {
                DeleteSelf();
                return;
            }

            // Direct children of the namespace become palette content; anything else is only
            // relevant to the root category, which tracks configuration and properties.
            if (newComponent.Owner == namespaceEnvoy)
            {
                HandleItemAddedUnderNamespace(newComponent, componentConfiguration, paletteElementLeafFactory);
            }
            else
            {
                if (ComponentEnvoy != null)
                {
                    HandleComponentItemsPropertyChanged(newComponent);
                }
            }
        }

        private void HandleComponentItemsPropertyChanged(Element newComponent)
        {
            // An added properties object is hooked, unless it is the shared default, and its item
            // is checked for inclusion; an added configuration is hooked together with all its
            // non-default properties.
            ComponentItemProperties newProperties = newComponent as ComponentItemProperties;
            ComponentConfiguration newConfiguration = newComponent as ComponentConfiguration;
            if (newProperties != null && newProperties.Rooted)
            {
                if (newProperties != ComponentItemProperties.Default)
                {
                    newProperties.AddObserver(this);
                }
                HandleComponentItemPropertiesChanged(newProperties.AssociatedEnvoy);
            }

            else if (newConfiguration != null)
            {
                newConfiguration.AddObserver(this);
                foreach (var properties in newConfiguration.Properties)
                {
                    if (properties != ComponentItemProperties.Default)
                    {
                        properties.AddObserver(this);
                    }
                }
            }
        }

        private void HandleItemAddedUnderNamespace(Element newComponent, ComponentConfiguration componentConfiguration, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory)
        {
            // Each direct child is observed so its renames and property changes reach this
            // category, even for envoys that produce no palette entry.
            newComponent.AddObserver(this);
            if (newComponent is Envoy newEnvoy)
            {
                if (newEnvoy.IsReferencedFileEnvoy())
                {
                    // The existence check stops a file that is already listed, for example by
                    // `UpdateItemsAsync`, from being added again.
                    if (GetSubPaletteElements(newEnvoy).FirstOrDefault() == null)
                    {
                        AsyncHelpers.IgnoreAwait(ComponentMemberAddedAsync(newEnvoy));
                    }
                }
                else if (newEnvoy.IsScopingEnvoy())
                {
                    String displayName = PaletteDisplayName(newEnvoy);
                    // The child category is attached at once and filled without being awaited, so
                    // it can briefly appear empty.
                    var namespaceCategory = new ComponentPaletteCategory(newEnvoy, componentConfiguration, PaletteKey, ComponentThatOwnsEnvoyForPalette, displayName, paletteElementLeafFactory);
                    AddElement(namespaceCategory);
                    AsyncHelpers.IgnoreAwait(namespaceCategory.UpdateItemsAsync());
                }
            }
        }

        /// <summary>
        /// Called after a component has been removed from the model.
        /// </summary>
        /// <param name="owner">The owner of the component.</param>
        /// <param name="oldComponent">The component that was removed.</param>
        /// <param name="transactionItem">A <see cref="TransactionItem"/> that describes the transaction on which the 
        /// component was removed.  If null, the component is not undoable.</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Events that arrive after deletion are ignored.
            if (_deleted)
            {
                return;
            }

            // With the namespace gone, both the owner and the removed component are unhooked
            // before the category deletes itself.
            if (AssociatedNamespaceEnvoy == null)
            {
                owner.RemoveObserver(this);
                oldComponent.RemoveObserver(this);
                DeleteSelf();
                return;
            }

            // Removing the component envoy removes the root category and, through `DeleteSelf`,
            // its whole subtree.
            if (ComponentEnvoy == oldComponent)
            {
                DeleteSelf();
            }
            else if (oldComponent is ComponentItemProperties oldProperties)
            {
                oldComponent.RemoveObserver(this);
                // After properties are removed, the item's inclusion is checked again while the
                // item is still rooted.
                if (oldProperties.AssociatedEnvoy != null && oldProperties.AssociatedEnvoy.Rooted)
                {
                    HandleComponentItemPropertiesChanged(oldProperties.AssociatedEnvoy);
                }
            }
            else
            {
                // For any other removal, every entry matching the removed envoy is deleted;
                // entries that are categories are unhooked recursively.
                foreach (PaletteElement element in GetSubPaletteElements(oldComponent as Envoy))
                {
                    DeleteSelf(element);
                }
            }
        }

        /// <summary>
        /// Called when a model has been deleted. The model is no longer going to be in a valid state after this is called.
        /// </summary>
        /// <param name="modelElement">The element that has been deleted.</param>
        public bool ModelDetached(Element modelElement)
        {
            // The return value is true whether or not this category reacted to the detach.
            if (!_deleted)
            {
                if (ComponentEnvoy == modelElement)
                {
                    DeleteSelf();
                }
                else if (modelElement == WeakReferencedTarget(_associatedNamespaceEnvoy))
                {
                    DeleteSelf();
                }
            }
            return true;
        }

        private async Task<IEnumerable<PaletteElement>> CreatePaletteEntryAsync(Envoy sourceFileEnvoy, IEnumerable<IModifyPaletteContent> paletteModifiers)
        {
            var paletteServices = sourceFileEnvoy.QueryService<IProjectBasedPaletteService>();
            // Project-based services are used only when at least one exists and each can serve
            // this palette key; the `Any` check is needed because `All` is true on an empty
            // sequence. Otherwise one component item leaf is built.
            if (paletteServices.Any() && paletteServices.All(service => service.CanCreatePaletteContent(PaletteKey)))
            {
                var projectBasedTasks = new List<Task<IEnumerable<PaletteElement>>>();
                foreach (var service in paletteServices)
                {
                    projectBasedTasks.Add(service.GetPaletteContentAsync(sourceFileEnvoy, PaletteKey));
                }
                // The services run concurrently; their results are flattened and null entries
                // dropped.
                return (await Task.WhenAll(projectBasedTasks))
                    .SelectMany(x => x).Where(x => x != null);
            }

            var paletteElement = await CreateComponentItemPaletteElementLeafAsync(sourceFileEnvoy, paletteModifiers);
            // A leaf that could not be created gives an empty sequence instead of null.
            return paletteElement?.ToEnumerable() ?? Enumerable.Empty<PaletteElement>();
        }

        private async Task<PaletteElement> CreateComponentItemPaletteElementLeafAsync(Envoy sourceFileEnvoy, IEnumerable<IModifyPaletteContent> paletteModifiers)
        {
            // Each modifier gets the new leaf with the palette key's envoy, the source file and
            // the key's base name, and the modifiers run in enumeration order.
            var newPaletteElement = await ComponentItemPaletteElementLeaf.CreateNewPaletteEntryAsync(sourceFileEnvoy, this, PaletteElementLeafFactory);

            if (newPaletteElement != null)
            {
                foreach (var modifyPaletteContent in paletteModifiers)
                {
                    modifyPaletteContent.Modify(newPaletteElement, PaletteKey.Envoy, sourceFileEnvoy, PaletteKey.BaseName);
                }
            }
            
            return newPaletteElement;
        }

        [System.Diagnostics.Conditional("NONDISTRIBUTION")]
        private void VerifyPaletteItemDoesNotAlreadyExist(Envoy sourceFileEnvoy)
        {
            lock (_updateLock)
            {
            }
        }

        /// <summary>
        /// See <see cref="PaletteElementCategory.CreatePaletteImage"/>.
        /// </summary>
        /// <param name="destination">See <see cref="PaletteElementCategory.CreatePaletteImage"/>.</param>
        /// <param name="host">See <see cref="PaletteElementCategory.CreatePaletteImage"/>.</param>
        /// <param name="renderSize">See <see cref="PaletteElementCategory.CreatePaletteImage"/>.</param>
        /// <returns>See <see cref="PaletteElementCategory.CreatePaletteImage"/>.</returns>
        public override PlatformImage CreatePaletteImage(IViewModel destination, ICompositionHost host, SMSize renderSize)
        {
            // The root namespace gets an application or library image depending on component type,
            // and any other type falls through to the base image; a nested namespace gets the
            // namespace image; lost references also use the base image.
            Envoy envoy = AssociatedNamespaceEnvoy;
            ComponentConfiguration configuration = ComponentConfiguration;
            if (envoy != null && configuration != null)
            {
                ComponentDefinition definition = configuration.ComponentDefinition;
                if (envoy == definition.RootNamespace)
                {
                    if (definition.ComponentType == ComponentType.Application)
                    {
                        return GetPaletteImageFromResourcePath(destination, host, renderSize, "Resources/ApplicationPaletteCategory_40x40.xml");
                    }
                    else if (definition.ComponentType == ComponentType.Library)
                    {
                        return GetPaletteImageFromResourcePath(destination, host, renderSize, "Resources/LibraryPaletteCategory_40x40.xml");
                    }
                }
                else
                {
                    return GetPaletteImageFromResourcePath(destination, host, renderSize, "Resources/NamespacePaletteCategory_40x40.xml");
                }
            }
            return base.CreatePaletteImage(destination, host, renderSize);
        }

        private PlatformImage GetPaletteImageFromResourcePath(IViewModel destination, ICompositionHost host, SMSize renderSize, string resourcePath)
        {
            List<NineGridData> nineGrids = new List<NineGridData>();
            PaletteNineGridData grid = new PaletteNineGridData(destination);
            // When a resource URI is made, the requested size is replaced by the loaded image's
            // own size, so a 40x40 resource renders at 40x40 whatever size was asked for.
            Uri iconUri = ResourceHelpers.MakeResourceUri(typeof(ComponentPaletteCategory), resourcePath);
            if (iconUri != null)
            {
                grid.LoadImage(iconUri);
                renderSize = new SMSize(grid.ImageSize.Width, grid.ImageSize.Height);
                nineGrids.Add(grid);
            }

            // With no URI, the base image is drawn at the size that was passed in.
            if (nineGrids.Count == 0)
            {
                return base.CreatePaletteImage(destination, host, renderSize);
            }
            return NineGridData.NineGridToImage(nineGrids, renderSize);
        }

        public void DeleteSelf(PaletteElement element)
        {
            // A category is fully deleted, observers included; a leaf is removed from the category
            // that holds it under that category's lock, or from this category when its parent is
            // not a component palette category.
            if (element is ComponentPaletteCategory)
            {
                ((ComponentPaletteCategory)element).DeleteSelf();
                return;
            }
            if (element.Parent is ComponentPaletteCategory)
            {
                ComponentPaletteCategory subCategory = (ComponentPaletteCategory)element.Parent;
                lock (subCategory._updateLock)
                {
                    subCategory.RemoveElement(element, true);
                }
            }
            else
            {
                RemoveElement(element, true);
            }
        }

        public void DeleteSelf()
        {
            // Observers are removed and `_deleted` is set before the category is detached from its
            // parent, so callbacks during removal find it already deleted; a category with no
            // parent is only unhooked.
            lock (_updateLock)
            {
                RemoveObserversSelfAndDescendents();
                PaletteElementCategory container = this.Parent;
                if (container == null) return;
                container.RemoveElement(this, true);
            }
        }

        private void RemoveObserversSelfAndDescendents()
        {
            // Children are unhooked before this category, and each child's lock is taken while the
            // parent's lock is held, so locks are always acquired from parent to child.
            lock (_updateLock)
            {
                RecursivelyRemoveElementObservers();
                RemoveObservers();
            }
        }

        private void RecursivelyRemoveElementObservers()
        {
            foreach (ComponentPaletteCategory element in Elements.OfType<ComponentPaletteCategory>())
            {
                element.RemoveObserversSelfAndDescendents();
            }
        }

        private void RemoveObservers()
        {
            // Set first so any callback raised during unhooking returns early.
            _deleted = true;
            ComponentEnvoy?.RemoveObserver(this);
            var envoy = AssociatedNamespaceEnvoy;
            var configuration = ComponentConfiguration;
            if (envoy != null)
            {
                envoy.RemoveObserver(this);

                // Each child envoy and its non-default properties were observed by this category,
                // so each is unhooked here; `SafeForEach` is the enumeration used on the envoy
                // collection.
                envoy.Envoys.SafeForEach(e =>
                {
                    e.RemoveObserver(this);
                    var properties = configuration?.GetComponentItemProperties(e);
                    if (properties != null && properties != ComponentItemProperties.Default)
                    {
                        properties.RemoveObserver(this);
                    }
                });
                ComponentItemPaletteElementLeaf.RemoveExportsObservers(this);
                // Clearing the targets makes the namespace and configuration properties return
                // null from now on, so any later call takes its early-exit path.
                _associatedNamespaceEnvoy.SetTarget(null);
            }

            if (configuration != null)
            {
                configuration.RemoveObserver(this);
                _componentConfiguration.SetTarget(null);
            }
        }

        /// <summary>
        /// See <see cref="IQualifiedScope"/>.
        /// </summary>
        public IQualifiedScope ParentScope => AssociatedNamespaceEnvoy?.ParentScope;

        /// <summary>
        /// See <see cref="IQualifiedSource"/>.
        /// </summary>
        public DependencyCollection Dependencies => DependencyCollection.Empty;

        /// <summary>
        /// The returned task is always already completed; the leaf update itself runs
        /// synchronously.
        /// </summary>
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            if (!envoy.Rooted)
            {
                return AsyncHelpers.CompletedTask;
            }

            // Icon property changes are handled at once; any other change may be deferred until
            // the current batch finishes, and a deferred change ends the call here.
            if (!(data.IsForPropertyChange && data.HasChangedProperty("Icon")))
            {
                if (DeferredExportsChangedHandler.DeferUntilBatchComplete(this, envoy, data))
                {
                    return AsyncHelpers.CompletedTask;
                }
            }

            var namespaceEnvoy = AssociatedNamespaceEnvoy;
            // Only direct file children of this namespace are passed to the leaf handler; other
            // envoys are left to their own categories.
            if (namespaceEnvoy != null && envoy.IsReferencedFileEnvoy() && envoy.Rooted && envoy.Owner == namespaceEnvoy)
            {
                ComponentItemPaletteElementLeaf.OnExportsChanged(envoy, data, this, PaletteElementLeafFactory);
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Uses the last part of the envoy's name without its extension, so "Mixer.gvi" becomes
        /// "Mixer".
        /// </summary>
        private String PaletteDisplayName(Envoy envoy)
        {
            return LongPath.GetFileNameWithoutExtension(envoy.Name.Last);
        }

        private T WeakReferencedTarget<T>(WeakReference<T> weakReference) where T : class
        {
            // A null reference, as `_componentEnvoy` is for nested categories, and a collected
            // target both give null.
            return weakReference?.TryGetTarget(out var target) == true ? target : null;
        }

        /// <summary>
        /// Adds to the weak lookup the condition that the target is still rooted in the model, so
        /// objects that are detached but not yet collected are treated as gone.
        /// </summary>
        private T WeakReferencedRootedTarget<T>(WeakReference<T> weakReference) where T : Content
        {
            T target = WeakReferencedTarget(weakReference);
            return target?.Rooted == true ? target : null;
        }
    }
}
