using NationalInstruments.Composition;
using NationalInstruments.Linking;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.MocCommon.Components.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core.IO;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>Represents item in a palette (i.e. namespace or component at root)</summary>
    internal class ComponentPaletteCategory : PaletteElementCategory, IModelObserver, IDependencyTargetExportChanged, IQualifiedSource
    {
        /// <summary>
        /// Every collaborator is held weakly, so this category never keeps the model or the factory
        /// alive; each accessor yields null once the target is collected, and callers must treat
        /// null as "stop".
        /// </summary>
        private readonly WeakReference<ComponentConfiguration> _componentConfiguration;
        private readonly WeakReference<ComponentDefinition> _palettesOwningComponentDefinition;
        private readonly WeakReference<Envoy> _associatedNamespaceEnvoy;
        private readonly WeakReference<IComponentItemPaletteElementLeafFactory> _paletteElementLeafFactory;
        private readonly WeakReference<Envoy> _componentEnvoy;
        /// <summary>
        /// Set by RemoveObservers; every observer callback checks it first so notifications that
        /// arrive after teardown do nothing.
        /// </summary>
        private bool _deleted;
        /// <summary>
        /// Guards the child element list; each category has its own lock, and child categories are
        /// torn down while the parent's lock is held.
        /// </summary>
        private readonly object _updateLock = new object();

        /// <summary>
        /// Creates a new instance of the <see cref="ComponentPaletteCategory"/> class.
        /// </summary>
        /// <param name="componentNamespaceEnvoy">Envoy representing the namespace for category.</param>
        /// <param name="componentConfiguration">Model element containing the configuration state about the component being created.</param>
        /// <param name="paletteKey"><see cref="PaletteKey"/> that uniquely identifies this item in the vi.lib install.</param>
        /// <param name="palettesOwningComponentDefinition"><see cref="ComponentDefinition"/></param>.
        /// <param name="name">Display name for palette category</param>
        /// <param name="paletteElementLeafFactory">Service used to create a leaf <see cref="ComponentItemPaletteElementLeaf"/></param>
        public ComponentPaletteCategory(Envoy componentNamespaceEnvoy, ComponentConfiguration componentConfiguration, PaletteKey paletteKey, ComponentDefinition palettesOwningComponentDefinition, string name, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory)
            : base(name, string.Empty, PaletteEditorHelpers.CalculateUniqueStringID(componentConfiguration.ComponentDefinition, componentNamespaceEnvoy), 0.6)
        {
            Debug.Assert(componentNamespaceEnvoy != null, "Associated root namespace envoy is null.");
            Debug.Assert(componentConfiguration != null, "Component configuration is null.");
            Debug.Assert(palettesOwningComponentDefinition != null, "palettesOwningComponentDefinition is null.");
            Debug.Assert(!string.IsNullOrEmpty(name), "name is null or empty.");
            Debug.Assert(paletteElementLeafFactory != null, "paletteElementLeafFactory service is null.");
            Host = componentNamespaceEnvoy.Host;
            PaletteKey = paletteKey;
            SortingDisplayMethod = SortingMethod.Alphabetical;

            componentNamespaceEnvoy.AddObserver(this);
            // Only the category for the component's root namespace watches the component envoy,
            // the configuration and its item properties; nested namespace categories leave
            // _componentEnvoy null, which is what IsRootComponentCategory tests.
            if (componentNamespaceEnvoy == componentConfiguration.ComponentDefinition.RootNamespace)
            {
                var componentEnvoy = componentConfiguration.ComponentDefinition.ReferencingEnvoy;
                componentEnvoy.AddObserver(this);
                _componentEnvoy = new WeakReference<Envoy>(componentEnvoy);
                componentConfiguration.AddObserver(this);
                ObserveExistingProperties(componentConfiguration);
            }
            _associatedNamespaceEnvoy = new WeakReference<Envoy>(componentNamespaceEnvoy);
            _componentConfiguration = new WeakReference<ComponentConfiguration>(componentConfiguration);
            _palettesOwningComponentDefinition = new WeakReference<ComponentDefinition>(palettesOwningComponentDefinition);
            _paletteElementLeafFactory = new WeakReference<IComponentItemPaletteElementLeafFactory>(paletteElementLeafFactory);
        }

        /// <summary>
        /// Observes <see cref="ComponentItemProperties"/> that exist at the time of construction
        /// </summary>
        private void ObserveExistingProperties(ComponentConfiguration componentConfiguration)
        {
            foreach (var componentItemProperty in componentConfiguration.Properties)
            {
                // The shared Default properties instance is never observed, so it is also skipped
                // when observers are removed.
                if (componentItemProperty != null && componentItemProperty != ComponentItemProperties.Default)
                {
                    componentItemProperty.AddObserver(this);
                }
            }
        }

        /// <inheritdoc />
        public override bool Collapsible
        {
            // Always false; the setter ignores writes so the category stays expanded.
            get { return false; }

            set
            {
                // Ignore any attempts to change this past the default value.
            }
        }

        private ICompositionHost Host { get; }

        /// <summary>
        /// Unique ID of the component found by locator service in <see cref="ComponentPaletteRepository"/>.
        /// </summary>
        public PaletteKey PaletteKey { get; set; }

        private Envoy AssociatedNamespaceEnvoy
        {
            // Yields null when the target was collected or is no longer rooted, so an unrooted
            // namespace reads the same as a missing one.
            get { return WeakReferencedRootedTarget(_associatedNamespaceEnvoy); }
        }

        private ComponentConfiguration ComponentConfiguration
        {
            get { return WeakReferencedRootedTarget(_componentConfiguration); }
        }

        /// <summary>
        /// Componnet represented by envoy, if this is not namespace category. Used for creating group palette categories and
        /// audit.
        /// </summary>
        public Envoy ComponentEnvoy
        {
            // Not filtered by Rooted, unlike the namespace and configuration accessors, so a
            // detached component envoy can still be compared during removal.
            get { return WeakReferencedTarget(_componentEnvoy); }
        }

        private bool IsRootComponentCategory
        {
            get { return ComponentEnvoy != null; }
        }

        private ComponentDefinition ComponentThatOwnsEnvoyForPalette
        {
            get { return WeakReferencedTarget(_palettesOwningComponentDefinition); }
        }

        private IComponentItemPaletteElementLeafFactory PaletteElementLeafFactory
        {
            get { return WeakReferencedTarget(_paletteElementLeafFactory); }
        }

        private IEnumerable<PaletteElement> Elements
        {
            get { return base.Elements; }
        }

        /// <summary>
        /// Safely adds the palette element, treating the root as an empty string, if it doesn't
        /// already exist
        /// </summary>
        private void AddElement(PaletteElement newPaletteElement)
        {
            lock (_updateLock)
            {
                // Duplicates are detected by ordinal UniqueId, not by reference, so a recreated
                // entry for an item already shown is dropped.
                if (!ElementsContains(newPaletteElement))
                {
                    base.AddElement(newPaletteElement);
                }
            }
        }

        /// <summary>
        /// Safely adds the palette elements, treating the root as an empty string, if it doesn't
        /// already exist
        /// </summary>
        private void AddElements(IEnumerable<PaletteElement> newPaletteElements)
        {
            lock (_updateLock)
            {
                // Deferred query; it is enumerated inside base.AddElements while the lock is still
                // held, so the contains check sees the current list. Duplicates inside the same
                // batch are not filtered against each other.
                var uniqueElements = newPaletteElements.Where(element => !ElementsContains(element));
                base.AddElements(uniqueElements);
            }
        }

        /// <summary>
        /// Safely removes the palette element.
        /// </summary>
        private new void RemoveElement(PaletteElement node)
        {
            lock (_updateLock)
            {
                base.RemoveElement(node);
            }
        }

        private bool ElementsContains(PaletteElement newPaletteElement)
        {
            return Elements.Any(existing => existing.UniqueId.Equals(newPaletteElement.UniqueId, StringComparison.Ordinal));
        }

        /// <summary>
        /// Find palette elements that correspond to the specified envoy. Multiple palette elements could exist if a file
        /// reference exists in a .lvlib file and the associated .lvclass or .ctl file, and [PubicAccess] attribute was added.
        /// </summary>
        /// <param name="envoy">Member file reference envoy, or subordinate namespace.</param>
        private IReadOnlyCollection<PaletteElement> GetSubPaletteElements(Envoy envoy)
        {
            // A null envoy (for example a removed element that is not an Envoy) matches nothing.
            if (envoy == null)
            {
                return Array.Empty<PaletteElement>();
            }

            lock (_updateLock)
            {
                return GetSubPaletteElementsWithLock(envoy);
            }
        }

        private IReadOnlyCollection<PaletteElement> GetSubPaletteElementsWithLock(Envoy envoy)
        {
            var palettes = new HashSet<PaletteElement>();
            foreach (var element in Elements)
            {
                // Leaves match by associated envoy, child categories by their namespace envoy, and
                // any other element by display name, which is the file name without extension.
                var paletteElementLeaf = element as ComponentItemPaletteElementLeaf;
                var paletteElementLeafCategory = element as ComponentPaletteCategory;
                if (paletteElementLeaf != null)
                {
                    if (paletteElementLeaf.AssociatedEnvoy == envoy)
                    {
                        palettes.Add(paletteElementLeaf);
                    }
                }
                else if (paletteElementLeafCategory != null)
                {
                    // Reads the child's field directly without the Rooted filter, so a child whose
                    // namespace just became unrooted still matches and can be deleted.
                    if (WeakReferencedTarget(paletteElementLeafCategory._associatedNamespaceEnvoy) == envoy)
                    {
                        palettes.Add(paletteElementLeafCategory);
                    }
                }
                else if (element.Display == PaletteDisplayName(envoy))
                {
                    palettes.Add(element);
                }
            }

            return palettes;
        }

        /// <summary>
        /// Updates the list of child elements.
        /// </summary>
        /// <remarks>The CreatePaletteElementAsync must complete before calling UpdateItemsAsync a second time.</remarks>
        public async Task UpdateItemsAsync()
        {
            // All three collaborators are captured once so a collection during the awaits below
            // cannot switch them to null halfway; if any is already gone the update does nothing.
            var namespaceEnvoy = AssociatedNamespaceEnvoy;
            var componentConfiguration = ComponentConfiguration;
            var paletteElementLeafFactory = PaletteElementLeafFactory;
            if (namespaceEnvoy != null && componentConfiguration != null && paletteElementLeafFactory != null)
            {
                var systemDiagramPaletteElementModifiers = GetSystemDiagramPaletteContentModifiers(namespaceEnvoy);
                var tasks = new List<Task<IEnumerable<PaletteElement>>>();
                foreach (var envoy in namespaceEnvoy.Envoys)
                {
                    // File references are included only when
                    // FileReferenceShouldBeIncludedInPalette allows; scoping envoys become nested
                    // categories that fill themselves recursively before being returned.
                    if (envoy.IsReferencedFileEnvoy() && FileReferenceShouldBeIncludedInPalette(envoy))
                    {
                        tasks.Add(CreatePaletteEntryAsync(envoy, systemDiagramPaletteElementModifiers));
                    }
                    else if (envoy.IsScopingEnvoy())
                    {
                        tasks.Add(CreatePaletteCategoryForNamespaceAsync(envoy));
                    }
                }
                // Each task yields zero or more elements; the flattened result goes through
                // AddElements, so entries already present are skipped.
                var paletteElements = (await Task.WhenAll(tasks)).SelectMany(paletteElement => paletteElement);
                AddElements(paletteElements);
            }
        }

        private bool FileReferenceShouldBeIncludedInPalette(Envoy fileReferenceEnvoy)
        {
            // do not include exported type or variable palette elements if the component itself is not exported
            // due to availability of metadata to control this from constructs
            return ComponentConfiguration.ComponentDefinition == ComponentThatOwnsEnvoyForPalette ||
                ComponentConfiguration.GetComponentItemProperties(fileReferenceEnvoy).Exported;
        }

        private async Task<IEnumerable<PaletteElement>> CreatePaletteCategoryForNamespaceAsync(Envoy namespaceEnvoy)
        {
            string name = PaletteDisplayName(namespaceEnvoy);
            // The child inherits this category's PaletteKey, owning definition and leaf factory,
            // so its filtering and leaf creation match the parent's.
            var namespaceCategory = new ComponentPaletteCategory(namespaceEnvoy, ComponentConfiguration, PaletteKey, ComponentThatOwnsEnvoyForPalette, name, PaletteElementLeafFactory);
            await namespaceCategory.UpdateItemsAsync();
            return namespaceCategory.ToEnumerable();
        }

        private static IEnumerable<IModifyPaletteContent> GetSystemDiagramPaletteContentModifiers(Envoy envoyUnderTarget)
        {
            var targetScope = envoyUnderTarget.GetOwningTrueTargetScope();
            var result = targetScope?.Envoy?.QueryService<IModifyPaletteContent>();
            // A missing target scope or envoy leaves result null, and HasValue == false covers
            // both that and an empty service result.
            if (result.HasValue == false)
            {
                return Enumerable.Empty<IModifyPaletteContent>();
            }
            return result.Value;
        }

        private async Task ComponentMemberAddedAsync(Envoy fileReferenceEnvoy)
        {
            var namespaceEnvoy = AssociatedNamespaceEnvoy;
            var componentConfiguration = ComponentConfiguration;
            // The member must belong directly to this category's namespace; members of nested
            // namespaces are handled by their own category.
            if (namespaceEnvoy != null && fileReferenceEnvoy.Owner == namespaceEnvoy && componentConfiguration != null && FileReferenceShouldBeIncludedInPalette(fileReferenceEnvoy))
            {
                if (fileReferenceEnvoy.IsReferencedFileEnvoy())
                {
                    var systemDiagramPaletteContentModifiers = GetSystemDiagramPaletteContentModifiers(fileReferenceEnvoy);
                    AddElements(await CreatePaletteEntryAsync(fileReferenceEnvoy, systemDiagramPaletteContentModifiers));
                }
            }
        }

        #region IObservable

        /// <summary>
        /// Called whenever a model property has changed.
        /// </summary>
        /// <param name="modelElement">Element that has changed.</param>
        /// <param name="propertyName">Name of the property that has changed.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Covers notifications already in flight when teardown ran.
            if (_deleted)
            {
                return;
            }

            var namespaceEnvoy = AssociatedNamespaceEnvoy;
            var componentConfiguration = ComponentConfiguration;
            // A collected or unrooted namespace or configuration removes this category; the sender
            // is unsubscribed first so it stops calling in.
            if (namespaceEnvoy == null || componentConfiguration == null)
            {
                modelElement.RemoveObserver(this);
                DeleteSelf();
                return;
            }
            // Item property changes are always consumed here, even when
            // HandleComponentItemPropertiesChanged decides to do nothing.
            if (modelElement is ComponentItemProperties && HandleComponentItemPropertiesChanged((ComponentItemProperties)modelElement))
            {
                return;
            }
            else if (ModelElementIsRelevant(modelElement) && PropertyNameIsRelevant(propertyName))
            {
                // A rename or move of the component envoy, or of this namespace for a nested
                // category, updates the shown name, which is the file name without extension.
                Display = PaletteDisplayName(modelElement as Envoy);
                return;
            }
        }

        private static bool PropertyNameIsRelevant(string propertyName)
        {
            return propertyName == "StoragePath" || propertyName == "Name";
        }

        private bool ModelElementIsRelevant(Element modelElement)
        {
            // For the root category the namespace name is not used; its label follows the
            // component envoy.
            return modelElement == ComponentEnvoy || (modelElement == AssociatedNamespaceEnvoy && !IsRootComponentCategory);
        }

        private bool HandleComponentItemPropertiesChanged(ComponentItemProperties componentItemProperties)
        {
            // Only a root category with a rooted component envoy reacts; the work runs without
            // awaiting so the observer call returns at once.
            if ((ComponentEnvoy?.Rooted ?? false) && ComponentConfiguration != null)
            {
                AsyncHelpers.IgnoreAwait(HandleComponentItemPropertiesChangedAsync(componentItemProperties));
            }
            // Returns true even when nothing was scheduled, so the caller stops processing.
            return true;
        }

        private async Task HandleComponentItemPropertiesChangedAsync(ComponentItemProperties componentItemProperties)
        {
            var envoy = await componentItemProperties.GetAssociatedEnvoyAsync();
            if (envoy != null)
            {
                // The change may concern a member of any nested namespace, so the matching
                // category is searched in the subtree; a category already torn down is skipped.
                var owningNamespaceCategory = FindOwingNamespaceCategory(envoy);
                if (owningNamespaceCategory != null && !owningNamespaceCategory._deleted)
                {
                    var paletteElementExcludedFromPalette = owningNamespaceCategory.GetSubPaletteElements(envoy).FirstOrDefault();
                    // Exported toggled on adds a missing entry; toggled off removes the first
                    // matching one. With no state change nothing happens.
                    if (FileReferenceShouldBeIncludedInPalette(envoy))
                    {
                        if (paletteElementExcludedFromPalette == null)
                        {
                            await owningNamespaceCategory.ComponentMemberAddedAsync(envoy);
                        }
                    }
                    else if (paletteElementExcludedFromPalette != null)
                    {
                        DeleteSelf(paletteElementExcludedFromPalette);
                    }
                }
            }
        }

        private ComponentPaletteCategory FindOwingNamespaceCategory(Envoy envoy)
        {
            // Matches this category first, then searches descendants breadth-first for the
            // category whose namespace is the envoy's owning scope.
            var namespaceEnvoy = envoy.GetOwningTargetScope().Envoy;
            if (namespaceEnvoy == AssociatedNamespaceEnvoy)
            {
                return this;
            }
            return FindDisplayDescendantsBreadthFirst().OfType<ComponentPaletteCategory>().FirstOrDefault(x => namespaceEnvoy == x.AssociatedNamespaceEnvoy);
        }

        /// <summary>
        /// Called whenever a component has been added to a collection owned by an element.
        /// </summary>
        /// <param name="owner">Source model element owning the object that was added</param>
        /// <param name="newComponent">Source model element that was added.</param>
        /// <param name="insertedAtIndex">The add index.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            if (_deleted)
            {
                return;
            }

            var namespaceEnvoy = AssociatedNamespaceEnvoy;
            var componentConfiguration = ComponentConfiguration;
            var paletteElementLeafFactory = PaletteElementLeafFactory;
            // An unrooted addition is treated like losing the model and tears this category down,
            // not just ignored.
            if (namespaceEnvoy == null || componentConfiguration == null || !newComponent.Rooted)
            {
                DeleteSelf();
                return;
            }

            if (newComponent.Owner == namespaceEnvoy)
            {
                HandleItemAddedUnderNamespace(newComponent, componentConfiguration, paletteElementLeafFactory);
            }
            else if (IsRootComponentCategory)
            {
                // Additions elsewhere only matter to the root category, which tracks configuration
                // and item properties for the whole component.
                HandleComponentItemsPropertyChanged(newComponent);
            }
        }

        private void HandleComponentItemsPropertyChanged(Element newComponent)
        {
            var componentItemProperties = newComponent as ComponentItemProperties;
            var componententConfiguration = newComponent as ComponentConfiguration;
            if (componentItemProperties != null && componentItemProperties.Rooted)
            {
                if (componentItemProperties != ComponentItemProperties.Default)
                {
                    componentItemProperties.AddObserver(this);
                }

                HandleComponentItemPropertiesChanged(componentItemProperties);
            }
            else if (componententConfiguration != null)
            {
                componententConfiguration.AddObserver(this);
                foreach (var property in componententConfiguration.Properties)
                {
                    if (property != null && property != ComponentItemProperties.Default)
                    {
                        property.AddObserver(this);
                    }
                }
            }
        }

        private void HandleItemAddedUnderNamespace(Element newComponent, ComponentConfiguration componentConfiguration, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory)
        {
            // Every direct child is observed so that later renames, removals and detaches reach
            // this category.
            newComponent.AddObserver(this);
            var newEnvoy = newComponent as Envoy;
            if (newEnvoy != null)
            {
                if (newEnvoy.IsReferencedFileEnvoy())
                {
                    // Skipped when an entry already exists, for example one already produced by
                    // UpdateItemsAsync.
                    if (GetSubPaletteElements(newEnvoy).FirstOrDefault() == null)
                    {
                        // Don't wait for file reference to be added, allow sm observers to continue observering
                        // elements necessary to construct child palette element. If doing this on the awaited
                        // code-path and an observed element never gets its change handlers called, palettes will
                        // not be updated.
                        AsyncHelpers.IgnoreAwait(ComponentMemberAddedAsync(newEnvoy));
                    }
                }
                else if (newEnvoy.IsScopingEnvoy())
                {
                    string categoryDisplayName = PaletteDisplayName(newEnvoy);
                    var paletteElementCategory = new ComponentPaletteCategory(newEnvoy, componentConfiguration, PaletteKey, ComponentThatOwnsEnvoyForPalette, categoryDisplayName, paletteElementLeafFactory);
                    // The nested category is added empty and fills itself in the background.
                    AddElement(paletteElementCategory);

                    // Don't wait for file reference to be added, allow sm observers to continue observering
                    // elements necessary to construct child palette element. If doing this on the awaited
                    // code-path and an observed element never gets its change handlers called, palettes will
                    // not be updated.
                    AsyncHelpers.IgnoreAwait(paletteElementCategory.UpdateItemsAsync());
                }
            }
        }

        /// <summary>
        /// Called whenever a component has been removed from a collection owned by an element.
        /// </summary>
        /// <param name="owner">Source model element owning the object that was removed</param>
        /// <param name="oldComponent">Source model element that was removed.</param>
        /// <param name="transactionItem">The transaction that removed the old component.</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (_deleted)
            {
                return;
            }

            if (AssociatedNamespaceEnvoy == null)
            {
                // Both sides are unsubscribed before teardown because this category can no longer
                // resolve them later.
                owner.RemoveObserver(this);
                oldComponent.RemoveObserver(this);
                DeleteSelf();
                return;
            }

            // Removing the component envoy removes the root category as a whole.
            if (ComponentEnvoy == oldComponent)
            {
                DeleteSelf();
                return;
            }

            if (oldComponent is ComponentItemProperties)
            {
                var componentItemProperties = (ComponentItemProperties)oldComponent;
                // Removed item properties are unsubscribed and then rechecked, so an entry whose
                // properties disappeared is shown or hidden as the defaults decide.
                oldComponent.RemoveObserver(this);
                HandleComponentItemPropertiesChanged(componentItemProperties);
            }
            else
            {
                // Removing a member drops every entry tied to it; there can be several per envoy.
                foreach (var paletteElement in GetSubPaletteElements(oldComponent as Envoy))
                {
                    DeleteSelf(paletteElement);
                }
            }
        }

        /// <summary>
        /// Called whenever an element is detached from its parent, but owned by another.
        /// </summary>
        /// <param name="modelElement">The model element that got detached.</param>
        /// <returns>true</returns>
        public bool ModelDetached(Element modelElement)
        {
            if (!_deleted)
            {
                if (ComponentEnvoy == modelElement ||
                    (modelElement == WeakReferencedTarget(_associatedNamespaceEnvoy)))
                {
                    DeleteSelf();
                }
            }

            // Always returns true, whether or not this category reacted.
            return true;
        }

        #endregion

        private async Task<IEnumerable<PaletteElement>> CreatePaletteEntryAsync(Envoy sourceFileEnvoy, IEnumerable<IModifyPaletteContent> paletteModifiers)
        {
            var paletteService = sourceFileEnvoy.QueryService<IProjectBasedPaletteService>();
            // Project palette services are used only if at least one exists and every one can
            // handle this key; otherwise a single default leaf is built from the factory.
            if (paletteService.Any() && paletteService.All(service => service.CanCreatePaletteContent(PaletteKey)))
            {
                var paletteCreationTasks = new List<Task<IEnumerable<PaletteElement>>>();
                foreach (var service in paletteService)
                {
                    paletteCreationTasks.Add(service.GetPaletteContentAsync(sourceFileEnvoy, PaletteKey));
                }
                // Results from all services are merged and null entries dropped.
                return
                (from element
                 in await Task.WhenAll(paletteCreationTasks)
                 from x in element
                 select x).Where(x => x != null);
            }
            else
            {
                var paletteElement = await CreateComponentItemPaletteElementLeafAsync(sourceFileEnvoy, paletteModifiers);
                return paletteElement != null ? paletteElement.ToEnumerable() : Enumerable.Empty<PaletteElement>();
            }
        }

        private async Task<PaletteElement> CreateComponentItemPaletteElementLeafAsync(Envoy sourceFileEnvoy, IEnumerable<IModifyPaletteContent> paletteModifiers)
        {
            // May yield null, in which case no modifiers run and the caller adds nothing.
            var newPaletteElement = await ComponentItemPaletteElementLeaf.CreateNewPaletteEntryAsync(sourceFileEnvoy, this, PaletteElementLeafFactory);
            if (newPaletteElement != null)
            {
                // Give S.D. constructs a chance to modify the palette element
                foreach (var paletteModifier in paletteModifiers)
                {
                    // Each system diagram modifier sees the new leaf in order and may change it
                    // before it is added.
                    paletteModifier.Modify(newPaletteElement, PaletteKey.Envoy, sourceFileEnvoy, PaletteKey.BaseName);
                }
            }
            return newPaletteElement;
        }

        /// <summary>
        /// Calls are removed from builds that do not define NONDISTRIBUTION.
        /// </summary>
        [Conditional("NONDISTRIBUTION")]
        private void VerifyPaletteItemDoesNotAlreadyExist(Envoy sourceFileEnvoy)
        {
            lock (_updateLock)
            {
            }
        }

        /// <summary>
        /// Override base CreatePaletteImage so we can use custom images for Libraries
        /// and Applications.
        /// If not using a custom icon, we'll defer to the base implementation, which will
        /// use the Icon property of the Namespace envoy.
        /// </summary>
        /// <param name="destination">Where the image will be drawn on</param>
        /// <param name="host">The composition host, passed to the base implementation.</param>
        /// <param name="renderSize">Size of the palette image to be rendered.</param>
        public override PlatformImage CreatePaletteImage(IViewModel destination, NationalInstruments.Composition.ICompositionHost host, SMSize renderSize)
        {
            var namespaceEnvoy = AssociatedNamespaceEnvoy;
            var componentConfiguration = ComponentConfiguration;
            if (namespaceEnvoy != null && componentConfiguration != null)
            {
                var componentDefinition = componentConfiguration.ComponentDefinition;
                // Root namespaces get an application or library icon, nested namespaces the
                // namespace icon; any other root component type, or a missing model, falls through
                // to the base image.
                if (namespaceEnvoy == componentDefinition.RootNamespace)
                {
                    if (componentDefinition.ComponentType == ComponentType.Application)
                    {
                        return GetPaletteImageFromResourcePath(destination, host, renderSize, "Resources/ApplicationPaletteCategory_40x40.xml");
                    }
                    else if (componentDefinition.ComponentType == ComponentType.Library)
                    {
                        return GetPaletteImageFromResourcePath(destination, host, renderSize, "Resources/LibraryPaletteCategory_40x40.xml");
                    }
                }
                else
                {
                    return GetPaletteImageFromResourcePath(destination, host, renderSize, "Resources/NamespacePaletteCategory_40x40.xml");
                }
            }

            // If it's not a library or application category, we'll use the base implementation.
            return base.CreatePaletteImage(destination, host, renderSize);
        }

        private PlatformImage GetPaletteImageFromResourcePath(IViewModel destination, NationalInstruments.Composition.ICompositionHost host, SMSize renderSize, string resourcePath)
        {
            var data = new List<NineGridData>();
            var imageData = new PaletteNineGridData(destination);
            var uri = ResourceHelpers.MakeResourceUri(typeof(ComponentPaletteCategory), resourcePath);
            if (uri != null)
            {
                imageData.LoadImage(uri);
                // The render size is replaced by the loaded image's own size, so the requested
                // size is used only in the fallback.
                renderSize = new SMSize(imageData.ImageSize.Width, imageData.ImageSize.Height);
                data.Add(imageData);
            }
            // Nothing was added when the resource URI could not be built, which falls back to the
            // base image at the requested size.
            if (data.Count == 0)
            {
                return base.CreatePaletteImage(destination, host, renderSize);
            }
            return RenderData.NineGridToImage(data, renderSize);
        }

        /// <summary>
        /// Delete the specified element or delete the element from parent <see cref="ComponentPaletteCategory"/>.
        /// </summary>
        /// <param name="element">Palette category or leaf.</param>
        public void DeleteSelf(PaletteElement element)
        {
            var thisChildCategory = element as ComponentPaletteCategory;
            var parentChildCategory = element.Parent as ComponentPaletteCategory;
            // A category is torn down with its subtree; a leaf is removed from its own parent
            // category under that parent's lock, or from this category when the parent is not a
            // component category.
            if (thisChildCategory != null)
            {
                thisChildCategory.DeleteSelf();
            }
            else if (parentChildCategory != null)
            {
                lock (parentChildCategory._updateLock)
                {
                    parentChildCategory.RemoveElement(element);
                }
            }
            else
            {
                RemoveElement(element);
            }
        }

        /// <summary>
        /// Delete self and send remove notification to parent <see cref="PaletteElementCategory"/> if it has one.
        /// </summary>
        public void DeleteSelf()
        {
            lock (_updateLock)
            {
                // Observers come off before the parent unlinks this category, so no callback can
                // re-add entries to a detached subtree.
                RemoveObserversSelfAndDescendents();
                var parent = Parent;
                parent?.RemoveElement(this);
            }
        }

        /// <summary>
        /// Recursively remove observers in this palette and descendents.
        /// </summary>
        private void RemoveObserversSelfAndDescendents()
        {
            lock (_updateLock)
            {
                // Children are unsubscribed before this one, depth first; each step takes that
                // category's own lock.
                RecursivelyRemoveElementObservers();
                RemoveObservers();
            }
        }

        private void RecursivelyRemoveElementObservers()
        {
            var categories = Elements.OfType<ComponentPaletteCategory>();
            foreach (var paletteElementCategory in categories)
            {
                paletteElementCategory.RemoveObserversSelfAndDescendents();
            }
        }

        private void RemoveObservers()
        {
            // Set first so callbacks that come in during the unsubscribing below are ignored.
            _deleted = true;
            ComponentEnvoy?.RemoveObserver(this);
            var namespaceEnvoy = AssociatedNamespaceEnvoy;
            var componentConfiguration = ComponentConfiguration;
            if (namespaceEnvoy != null)
            {
                namespaceEnvoy.RemoveObserver(this);
                namespaceEnvoy.Envoys.SafeForEach(envoy =>
                {
                    envoy.RemoveObserver(this);
                    // Mirrors the subscriptions made when members and properties were observed,
                    // again skipping the shared Default instance.
                    var componentItemProperties = componentConfiguration?.GetComponentItemProperties(envoy);
                    if (componentItemProperties != null && componentItemProperties != ComponentItemProperties.Default)
                    {
                        componentItemProperties.RemoveObserver(this);
                    }
                });
                ComponentItemPaletteElementLeaf.RemoveExportsObservers(this);
                // Clearing the weak targets makes every accessor return null from now on, so later
                // calls on this instance do nothing.
                _associatedNamespaceEnvoy.SetTarget(null);
            }
            if (componentConfiguration != null)
            {
                componentConfiguration.RemoveObserver(this);
                _componentConfiguration.SetTarget(null);
            }
        }

        public IQualifiedScope ParentScope
        {
            get { return AssociatedNamespaceEnvoy?.ParentScope; }
        }

        public DependencyCollection Dependencies
        {
            get { return DependencyCollection.Empty; }
        }

        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            if (!envoy.Rooted)
            {
                return AsyncHelpers.CompletedTask;
            }

            // ignore property notifications arising from legacy methodologies
            // where the retrieved icon can be set after the envoy is rooted)
            // we handle icon changes later when creating leaf palette elements
            bool handleAfterConstructing = data.IsForPropertyChange && data.HasChangedProperty("Icon");
            // Other changes may be queued by DeferredExportsChangedHandler; when it takes them,
            // this call does nothing now.
            if (!handleAfterConstructing && DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
            {
                return AsyncHelpers.CompletedTask;
            }

            var envoyParent = AssociatedNamespaceEnvoy;
            // Only rooted file references owned directly by this namespace are passed on to the
            // leaf logic.
            if (envoyParent != null && envoy.IsReferencedFileEnvoy() && envoy.Rooted && envoy.Owner == envoyParent)
            {
                ComponentItemPaletteElementLeaf.OnExportsChanged(envoy, data, this, PaletteElementLeafFactory);
            }

            return AsyncHelpers.CompletedTask;
        }

        private string PaletteDisplayName(Envoy envoy)
        {
            // Uses only the last name segment without extension, so two members differing only in
            // extension get the same display name.
            return LongPath.GetFileNameWithoutExtension(envoy.Name.Last);
        }

        private T WeakReferencedTarget<T>(WeakReference<T> weakReference) where T : class
        {
            T target;
            if (weakReference == null || !weakReference.TryGetTarget(out target))
            {
                return default(T);
            }
            return target;
        }

        private T WeakReferencedRootedTarget<T>(WeakReference<T> weakReference) where T : Content
        {
            T target = WeakReferencedTarget(weakReference);
            if (target == null || !target.Rooted)
            {
                return default(T);
            }
            return target;
        }
    }
}
