using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;
using NationalInstruments.SharedModel;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Creates new <see cref="ComponentPaletteCategory" /> instances for code components.
    /// </summary>
    public class ComponentPaletteProvider : IModelObserver, IReferencedFileRefreshedObserver
    {
        /// <summary>
        /// Composition host used lazily to fetch the shared PaletteController on first use, so
        /// construction does not depend on the controller being exported yet.
        /// </summary>
        private readonly ICompositionHost _host;
        private readonly IComponentItemPaletteElementLeafFactory _paletteElementLeafFactory;
        private PaletteController _paletteController;
        /// <summary>
        /// Weak references so that observing a component envoy never keeps it alive; dead entries
        /// are pruned on each registration.
        /// </summary>
        private readonly List<WeakReference<Envoy>> _envoysBeingObserved = new List<WeakReference<Envoy>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentPaletteProvider" /> class.
        /// </summary>
        public ComponentPaletteProvider(ICompositionHost host, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory)
        {
            _host = host;
            _paletteElementLeafFactory = paletteElementLeafFactory;
        }

        /// <summary>
        /// Gets the palette elements that need to be added to the specified palette.
        /// </summary>
        /// <param name="paletteKey">The palette key representing the palette that needs the elements.</param>
        /// <param name="associatedComponentEnvoy">An envoy associated with the component that will appear in the palette.</param>
        /// <returns>A task that generates a list of <see cref="PaletteElement"/> objects that should be displayed in the palette.</returns>
        public async Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(PaletteKey paletteKey, Envoy associatedComponentEnvoy)
        {
            // A palette with no envoy has no build specification to look up, so it gets no
            // component categories.
            Envoy envoyForPalette = paletteKey.Envoy;
            if (envoyForPalette == null)
            {
                return Enumerable.Empty<PaletteElement>();
            }

            try
            {
                // The associated component stays loaded for the whole method, including the
                // awaited item updates, and is released only when the elements are returned.
                using (await associatedComponentEnvoy.LoadAsync())
                {
                    // Resolve the associated component (might not have been resolved if it was dragged into a project without
                    // opening the file).
                    await ResolveAssociatedComponentAsync(associatedComponentEnvoy);
                    List<PaletteElement> paletteItems = new List<PaletteElement>();
                    using (envoyForPalette.AcquireModelReadLock())
                    {
                        // Resolved through the virtual hook so a derived provider can pick a
                        // different build specification for the same key.
                        ITargetScopeService buildSpecificationScope = GetBuildSpecScopeForPaletteKey(paletteKey);
                        if (buildSpecificationScope != null)
                        {
                            var buildSpecification = (BuildSpecificationDefinition) buildSpecificationScope.Envoy.ReferenceDefinition;
                            // Track additions to the build specification.
                            buildSpecificationScope.Envoy.AddObserver(this);
                            // Track if the associated name/root changes.
                            RegisterComponentObserversIfNeeded(associatedComponentEnvoy);

                            // Matched by component name; only the first reference with that name
                            // is used, and a reference whose configuration is still unresolved
                            // adds nothing.
                            ComponentConfigurationReference ccr = buildSpecification.ComponentConfigurationReferences.FirstOrDefault(c => c.ComponentName == associatedComponentEnvoy.Name);
                            if (ccr?.Configuration != null)
                            {
                                using (ccr.Configuration.AcquireModelReadLock())
                                {
                                    ComponentPaletteCategory paletteCategory = AddComponentCategory(paletteKey, ccr.Configuration);
                                    if (paletteCategory != null)
                                    {
                                        paletteItems.Add(paletteCategory);
                                    }                                      
                                }
                            }
                        }
                    }
                    // Item updates run after all read locks are released and concurrently across
                    // categories. At most one category exists here, so this awaits zero or one
                    // update.
                    await Task.WhenAll(paletteItems.OfType<ComponentPaletteCategory>().Select(paletteCategory => paletteCategory.UpdateItemsAsync()));

                    return paletteItems;
                }
            }
            catch (EnvoyLoadException)
            {
            }

            // Reached only when loading the envoy fails; a failed load yields an empty palette
            // rather than an exception to the caller.
            return Enumerable.Empty<PaletteElement>();
        }

        /// <summary>
        /// Gets the build specification scope service for the palette key. Consolidation half of a VI with shared
        /// has a different build specification than the main file.
        /// </summary>
        protected virtual ITargetScopeService GetBuildSpecScopeForPaletteKey(PaletteKey paletteKey)
        {
            return paletteKey.Envoy.GetOwningBuildSpecificationScope();
        }

        /// <summary>
        /// Returns true if the item should be processed as a potential provider for the palette (false otherwise).
        /// The consolidation half of a shared VI should return true, but for a consolidated VI only the main file
        /// should be processed.
        /// </summary>
        protected virtual bool ShouldProcessPaletteKey(Envoy componentEnvoy, PaletteKey paletteKey)
        {
            return AreEnvoysUnderSameTargetScope(componentEnvoy, paletteKey.Envoy);
        }

        /// <summary>
        /// Registers component envoys as subjects for pending notifications for newly created palettes.
        /// </summary>
        /// <param name="associatedComponentEnvoy">The associated component envoy.</param>
        private void RegisterComponentObserversIfNeeded(Envoy associatedComponentEnvoy)
        {
            // Callers can run concurrently on async continuations, so the list is guarded; the
            // lock also makes the check-then-add step atomic, so an envoy is never subscribed
            // twice.
            lock (_envoysBeingObserved)
            {
                // In order to remove the observers when necessary, this class must be added as an observer to the
                // targeted component.
                _envoysBeingObserved.RemoveWhere(w => !w.TryGetTarget(out var _));

                foreach (var weakEnvoy in _envoysBeingObserved)
                {
                    // Compared by reference; an envoy already in the list is already observed for
                    // both model and refresh notifications.
                    if (weakEnvoy.TryGetTarget(out var envoy) && envoy == associatedComponentEnvoy)
                    {
                        return;
                    }
                }
                associatedComponentEnvoy.AddObserver(this);
                // Also listens for file refreshes so categories can be rebuilt after the
                // component's file reloads (see OnFileRefreshedAsync).
                associatedComponentEnvoy.GetReferencedFileService().AddRefreshObserver(this);
                _envoysBeingObserved.Add(new WeakReference<Envoy>(associatedComponentEnvoy));
            }
        }

        private async Task ResolveAssociatedComponentAsync(Envoy associatedComponentEnvoy)
        {
            // Only references whose configuration is still null are resolved; already resolved
            // ones are left untouched.
            if (associatedComponentEnvoy.GetOwningComponentConfigurationReference() is
                    ComponentConfigurationReferenceDependencySource ccrSource && ccrSource.Configuration == null)
            {
                // A load failure here is swallowed so the palette lookup can continue; the
                // configuration then stays null and no category is produced.
                try
                {
                    // Resolves the configuration by type as well.
                    await ccrSource.ResolveAndInitializeDependenciesAsync();
                }
                catch (EnvoyLoadException)
                {
                }
            }
        }

        private bool ShouldPopulatePaletteForComponent(ComponentDefinition component, ComponentDefinition componentThatOwnsEnvoyForPalette)
        {
            // Components rooted by reference, the project's default component and unrooted
            // components never get a category.
            if (component.ReferencingEnvoy.IsAssociatedWithByReferenceRoot() ||
                IsDefaultComponent(component) ||
                !component.ReferencingEnvoy.Rooted)
            {
                return false;
            }

            // Otherwise interpreted components always qualify, and any other type only when it is
            // the component that owns the palette's own envoy.
            return component.ComponentType == ComponentDefinition.ComponentTypes.Interpreted ||
                   component == componentThatOwnsEnvoyForPalette;
        }

        private bool IsDefaultComponent(ComponentDefinition component)
        {
            return component == component.ReferencingEnvoy.Project.GetDefaultComponent();
        }

        private ComponentPaletteCategory AddComponentCategory(PaletteKey paletteKey, ComponentConfiguration componentConfiguration)
        {
            if (componentConfiguration == null)
            {
                return null;
            }
            Envoy envoyForPalette = paletteKey.Envoy;
            if (envoyForPalette == null)
            {
                return null;
            }

            using (envoyForPalette.AcquireModelReadLock())
            {
                // An unrooted palette envoy cannot resolve its owning component, so no category is
                // built.
                if (!envoyForPalette.Rooted)
                {
                    return null;
                }
                Envoy componentDefinitionEnvoy = envoyForPalette.GetOwningComponentDefinitionEnvoy();
                // May be null when the palette envoy sits outside any component definition; then
                // only interpreted components pass the filter.
                var componentDefinitionForPalette = componentDefinitionEnvoy?.GetAssociatedComponentDefinition();
                var component = componentConfiguration.ComponentDefinition;

                if (!ShouldPopulatePaletteForComponent(component, componentDefinitionForPalette))
                {
                    return null;
                }

                Envoy componentEnvoy = component.ReferencingEnvoy;
                // Track changes to the configuration
                component.AddObserver(this);

                // Category title is the last name segment without its extension, e.g. "Pump.gcomp"
                // becomes "Pump".
                string categoryText = LongPath.GetFileNameWithoutExtension(componentEnvoy.Name.Last);
                return new ComponentPaletteCategory(component.RootNamespace, componentConfiguration, paletteKey, componentDefinitionForPalette, categoryText, _paletteElementLeafFactory);
            }
        }

        private IEnumerable<Palette> LoadedPalettes  => PaletteController.LoadedPalettes;

        private PaletteController PaletteController => _paletteController ?? (_paletteController = _host.GetSharedExportedValue<PaletteController>());

        /// <exclude/>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Notifications arrive either from the component envoy or from the definition itself;
            // both forms resolve to the definition.
            if (((modelElement as Envoy)?.ReferenceDefinition as ComponentDefinition
                ?? modelElement as ComponentDefinition) is ComponentDefinition definition)
            {
                if (propertyName == ComponentDefinition.RootNamespacePropertyName)
                {
                    // If the configuration namespace changes then the palette item needs to be recreated.
                    this.IgnoreAwait(AddNewComponentPaletteToAllExistingPalettesAsync(definition));
                }
            }
        }

        /// <summary>
        /// Method called when new component is added
        /// </summary>
        /// <exclude/>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Method called when component is removed 
        /// </summary>
        /// <exclude/>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Method called to detach the object from the model 
        /// </summary>
        /// <exclude/>
        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        /// <summary>
        /// Exclude
        /// </summary>
        public Task OnFileRefreshingAsync(Envoy envoy, ReferencedFileRefreshingEventArgs args)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Update Component Palette Items after refreshing file is completed
        /// </summary>
        public Task OnFileRefreshedAsync(Envoy envoy, ReferencedFileRefreshedEventArgs args)
        {
            // A failed refresh leaves the existing categories as they are.
            if (args.RefreshCompletedSuccessfully)
            {
                using (envoy.AcquireModelReadLock())
                {
                    // The read lock covers only the synchronous part up to the first await inside
                    // the rebuild; the rest runs after the lock is released.
                    return AddNewComponentPaletteToAllExistingPalettesAsync((ComponentDefinition)envoy.ReferenceDefinition);
                }
            }

            return Task.CompletedTask;
        }

        private async Task AddNewComponentPaletteToAllExistingPalettesAsync(ComponentDefinition definition)
        {
            // Snapshot of the loaded palettes, since the loop awaits and the live collection may
            // change meanwhile.
            foreach (var palette in LoadedPalettes.ToList())
            {
                if (ShouldProcessPaletteKey(definition.ReferencingEnvoy, palette.Key))
                {
                    var softwareCategory = _paletteElementLeafFactory.GetSoftwareCategory(palette);
                    if (softwareCategory != null)
                    {
                        ComponentConfiguration configuration = GetComponentConfiguration(definition, palette.Key);
                        if (configuration != null)
                        {
                            // The old category is removed before the new one is added, so a
                            // palette holds at most one category per component envoy. If the new
                            // category is filtered out, the palette is left with none.
                            RemoveExistingComponentPaletteCategory(softwareCategory, definition.ReferencingEnvoy);
                            ComponentPaletteCategory paletteCategory = AddComponentCategory(palette.Key, configuration);
                            if (paletteCategory != null)
                            {
                                // Items are filled before the category is added, so the palette
                                // never shows it empty.
                                await paletteCategory.UpdateItemsAsync();
                                softwareCategory.AddElement(paletteCategory);
                            }                                
                        }
                    }
                }
            }
        }

        private static void RemoveExistingComponentPaletteCategory(PaletteElementCategory softwareCategory, Envoy componentEnvoy)
        {
            var oldCategory = softwareCategory.Elements.OfType<ComponentPaletteCategory>().FirstOrDefault(c => c.ComponentEnvoy == componentEnvoy);
            oldCategory?.DeleteSelf();
        }

        private static bool AreEnvoysUnderSameTargetScope(Envoy componentEnvoy, Envoy paletteOwnerEnvoy)
        {
            if (paletteOwnerEnvoy == null)
            {
                return false;
            }

            using (paletteOwnerEnvoy.AcquireModelReadLock())
            {
                // A palette owner that is unrooted or has no true target scope never matches any
                // component.
                if (!paletteOwnerEnvoy.Rooted ||
                    paletteOwnerEnvoy.GetOwningTrueTargetScope() == null)
                {
                    return false;
                }

                var paletteTargetScopeService = paletteOwnerEnvoy.GetOwningTrueTargetScope().TargetScope;
                // A component envoy without a true target scope yields null and so does not match.
                var componentTargetScopeService = componentEnvoy.GetOwningTrueTargetScope()?.TargetScope;
                return paletteTargetScopeService == componentTargetScopeService;
            }
        }

        private ComponentConfiguration GetComponentConfiguration(ComponentDefinition definition, PaletteKey paletteKey)
        {
            Envoy envoyForPalette = paletteKey.Envoy;
            Envoy componentEnvoy = definition.ReferencingEnvoy;
            ComponentConfiguration configuration = null;
            // Using a null resource is allowed in C#, so a null palette envoy reaches the null
            // check inside without taking a lock.
            using (envoyForPalette?.AcquireModelReadLock())
            {
                if (envoyForPalette == null || !envoyForPalette.Rooted)
                {
                    return null;
                }
                ITargetScopeService buildSpecificationScope = GetBuildSpecScopeForPaletteKey(paletteKey);
                if (buildSpecificationScope != null)
                {
                    var buildSpec = (BuildSpecificationDefinition)buildSpecificationScope.Envoy.ReferenceDefinition;
                    // Unlike the lookup in GetPaletteElementsAsync, this skips name matches with
                    // an unresolved configuration and takes the first one that is resolved.
                    configuration = buildSpec.ComponentConfigurationReferences
                        .FirstOrDefault(ccr => ccr.ComponentName == componentEnvoy.Name && ccr.Configuration != null)?.Configuration;
                }
            }
            return configuration;
        }
    }
}
