using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.Restricted.MocCommon.Components.Design
{
    /// <summary>
    /// Provides palette elements for component files.
    /// </summary>
    public class ComponentPaletteProvider : IModelObserver, IReferencedFileRefreshedObserver
    {
        private readonly ICompositionHost _host;
        private readonly IComponentItemPaletteElementLeafFactory _paletteElementLeafFactory;
        private PaletteController _paletteController;
        private readonly List<WeakReference<Envoy>> _envoysBeingObserved = new List<WeakReference<Envoy>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentPaletteProvider" /> class.
        /// </summary>
        /// <param name="host">The <see cref="ICompositionHost"/> to get services from.</param>
        /// <param name="paletteElementLeafFactory">A <see cref="IComponentItemPaletteElementLeafFactory"/> used to construct palette element leaves.</param>
        public ComponentPaletteProvider(ICompositionHost host, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory)
        {
            _host = host;
            _paletteElementLeafFactory = paletteElementLeafFactory;
        }

        /// <summary>
        /// Asynchronously gets palette elements for the given palette key.
        /// </summary>
        /// <param name="paletteKey">The palette key</param>
        /// <param name="associatedComponentEnvoy">An envoy for one of this project's component files.</param>
        /// <returns>The palette elements.</returns>
        public async Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(PaletteKey paletteKey, Envoy associatedComponentEnvoy)
        {
            // First check to see if this provider is interested in populating palette elements for this palette.
            var envoyForPalette = paletteKey.Envoy;
            // Palette keys without an envoy have no build specification to look in, so they get no
            // elements.
            if (envoyForPalette == null)
            {
                return Enumerable.Empty<PaletteElement>();
            }

            try
            {
                // We have to keep the envoy for the component file we are providing palette elements for loaded
                // while we access info from the model object.
                using (await associatedComponentEnvoy.LoadAsync())
                {
                    await ResolveAssociatedComponentAsync(associatedComponentEnvoy);

                    var paletteItems = new List<PaletteElement>();

                    using (envoyForPalette.AcquireModelReadLock())
                    {
                        // Get the build specification scope for the palette key
                        var buildSpecScope = GetBuildSpecScopeForPaletteKey(paletteKey);
                        if (buildSpecScope != null)
                        {
                            var bsd = (BuildSpecificationDefinition)buildSpecScope.Envoy.ReferenceDefinition;

                            // Add an observer to the build specification envoy, so we populate the new palette elements if the
                            //  build specification is changed (including by other tools).
                            buildSpecScope.Envoy.AddObserver(this);

                            RegisterComponentObserversIfNeeded(associatedComponentEnvoy);

                            // Find the component configuration reference that points to the component file
                            var configurationIfFound = bsd.ComponentConfigurationReferences.FirstOrDefault(ccr => ccr.ComponentName == associatedComponentEnvoy.Name)?.Configuration;
                            if (configurationIfFound != null)
                            {
                                using (configurationIfFound.AcquireModelReadLock())
                                {
                                    var category = AddComponentCategory(paletteKey, configurationIfFound);
                                    if (category != null)
                                    {
                                        paletteItems.Add(category);
                                    }
                                }
                            }
                        }
                    }

                    // Categories are filled only after both read locks are released, and all of
                    // them run at once, so the whole call waits for the slowest category.
                    await Task.WhenAll(paletteItems.OfType<ComponentPaletteCategory>().Select(paletteCategory => paletteCategory.UpdateItemsAsync()));

                    return paletteItems;
                }
            }
            catch (EnvoyLoadException)
            {
                // If an exception occurs while trying to load or initialize a dependency required for this request for
                // palettes, no need to pre-empt the next request asking for palettes. ResolveAssociatedComponentAsync()
                // is safe to be called multiple times.
            }
            // This is reached only after an EnvoyLoadException. Returning an empty result lets the
            // next request try the load again.
            return Enumerable.Empty<PaletteElement>();
        }

        /// <summary>
        /// Gets the build specification scope for the envoy given palette key.
        /// </summary>
        protected virtual ITargetScopeService GetBuildSpecScopeForPaletteKey(PaletteKey paletteKey)
        {
            return NationalInstruments.MocCommon.Components.SourceModel.BuildSpecificationExtensions.GetOwningBuildSpecificationScope(paletteKey.Envoy);
        }

        /// <summary>
        /// Determines whether we should process the envoy given palette key.
        /// </summary>
        protected virtual bool ShouldProcessPaletteKey(Envoy componentEnvoy, PaletteKey paletteKey)
        {
            return AreEnvoysUnderSameTargetScope(componentEnvoy, paletteKey.Envoy);
        }

        /// <summary>
        /// Conditionally adds us as a model observer and a referenced file observer 
        /// to the component file envoy we are providing palettes for based on whether we've already registered.
        /// </summary>
        /// <param name="associatedComponentEnvoy">Envoy for the component file for which we are currently providing palette elements.</param>
        private void RegisterComponentObserversIfNeeded(Envoy associatedComponentEnvoy)
        {
            lock (_envoysBeingObserved)
            {
                Envoy envoy;
                // Remove garbage collected envoys
                _envoysBeingObserved.RemoveWhere(w => !w.TryGetTarget(out envoy));

                // Look through the envoys that we are observing and see if we are still currently observing
                //  this component envoy (PaletteKey can have multiple refs to the same Envoy
                //  inside the same palette collection)
                foreach (var weakEnvoyBeingObserved in _envoysBeingObserved)
                {
                    // Each component envoy is registered only once, because several palette keys
                    // can refer to the same envoy and every request for palettes runs through
                    // here.
                    if (weakEnvoyBeingObserved.TryGetTarget(out envoy) && envoy == associatedComponentEnvoy)
                    {
                        return;
                    }
                }

                // Both observers are added together with the list entry while the lock is held, so
                // two concurrent requests cannot register the same envoy twice.
                associatedComponentEnvoy.AddObserver(this);
                associatedComponentEnvoy.GetReferencedFileService().AddRefreshObserver(this);
                _envoysBeingObserved.Add(new WeakReference<Envoy>(associatedComponentEnvoy));
            }
        }

        /// <summary>
        /// Asynchronously attempts to resolve the associated component file.
        /// </summary>
        /// <param name="associatedComponentEnvoy">The component envoy whose associated component file we
        /// are going to try and resolve.</param>
        private async Task ResolveAssociatedComponentAsync(Envoy associatedComponentEnvoy)
        {
            // Effectively this is a no-op unless the component envoy refers to a component
            // instance rather than a component definition
            var configurationReferenceEnvoy = ComponentEnvoyExtensions.GetOwningComponentConfigurationReference(associatedComponentEnvoy) as ComponentConfigurationReferenceDependencySource;
            // Resolving happens only while the configuration is still null, so repeating the
            // request after a failure tries again, and once it succeeds the call costs nothing.
            if (configurationReferenceEnvoy != null &&
                configurationReferenceEnvoy.Configuration == null)
            {
                try
                {
                    await configurationReferenceEnvoy.ResolveAndInitializeDependenciesAsync();
                }
                catch (EnvoyLoadException)
                {
                    // Continue processing since this provider might still be able to handle this envoy
                    // If the cause of this exception was a cancellation, then the caller will react appropriately.
                }
            }
        }

        private bool ShouldPopulatePaletteForComponent(ComponentDefinition component, ComponentDefinition componentThatOwnsEnvoyForPalette)
        {
            // Only components whose referencing envoy is the edit-component envoy get a category.
            // Components that are referenced in other ways are left out.
            if (!component.ReferencingEnvoy.IsForEditComponentEnvoy())
            {
                return false;
            }

            var isGlobalLevelComponent = component.ComponentType == ComponentType.Global;
            var isComponentThatOwnsPalette = component == componentThatOwnsEnvoyForPalette;
            // A Global component appears in every palette in scope. Any other component appears
            // only in the palette of the component that owns the palette key envoy.
            return isGlobalLevelComponent || isComponentThatOwnsPalette;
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

            var envoyForPalette = paletteKey.Envoy;

            if (envoyForPalette == null)
            {
                return null;
            }
            using (envoyForPalette.AcquireModelReadLock())
            {
                // We are processing, potentially stale models. This envoy may have been unlinked, in which case we abort the operation.
                if (!envoyForPalette.Rooted)
                {
                    return null;
                }

                var componentDefinitionEnvoy = ComponentElementExtensions.GetOwningComponentDefinitionEnvoy(envoyForPalette);
                // envoyForPalette may not be owned by a component definition, in which case
                // we will get a null result.
                var ownerAssociatedComponentDefinition = componentDefinitionEnvoy?.GetAssociatedComponentDefinition();
                var definition = componentConfiguration.ComponentDefinition;

                if (!ShouldPopulatePaletteForComponent(definition, ownerAssociatedComponentDefinition))
                {
                    return null;
                }

                var referencedDefinitionEnvoy = definition.ReferencingEnvoy;
                // Observing the definition means later root namespace changes reach
                // ModelPropertyChanged. Each category that is built registers the observer again.
                definition.AddObserver(this);
                var name = LongPath.GetFileNameWithoutExtension(referencedDefinitionEnvoy.Name.Last);
                // The category is named after the component file name without its extension, taken
                // from the last segment of the envoy name; for example "Main.gcomp" becomes
                // "Main".
                return new ComponentPaletteCategory(definition.RootNamespace, componentConfiguration, paletteKey, ownerAssociatedComponentDefinition, name, _paletteElementLeafFactory);
            }
        }

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The change can be reported either on the component's envoy or on the definition
            // itself, so both are handled. Only a change to the root namespace rebuilds the
            // category.
            var modelComponent = (modelElement as Envoy)?.ReferenceDefinition as ComponentDefinition ?? modelElement as ComponentDefinition;
            if (modelComponent != null && propertyName == ComponentDefinition.RootNamespacePropertyName)
            {
                // The result is not awaited because this is a synchronous observer callback; the
                // palette is updated later, when the task completes.
                AsyncHelpers.IgnoreAwait(AddNewComponentPaletteToAllExistingPalettesAsync(modelComponent));
            }
        }

        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Don't need to do anything.
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Don't need to do anything.
        }

        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        public Task OnFileRefreshingAsync(Envoy envoy, ReferencedFileRefreshingEventArgs args)
        {
            return Task.CompletedTask;
        }

        public Task OnFileRefreshedAsync(Envoy envoy, ReferencedFileRefreshedEventArgs args)
        {
            // A failed refresh leaves the existing category as it is.
            if (args.RefreshCompletedSuccessfully)
            {
                using (envoy.AcquireModelReadLock())
                {
                    // The read lock only covers starting the task. Work after its first await runs
                    // without the lock.
                    return AddNewComponentPaletteToAllExistingPalettesAsync((ComponentDefinition)envoy.ReferenceDefinition);
                }
            }
            else
            {
                return Task.CompletedTask;
            }
        }

        private async Task AddNewComponentPaletteToAllExistingPalettesAsync(ComponentDefinition definition)
        {
            // The created palettes are copied first because adding a category can run code that
            // changes the controller's palette list, and enumerating a list while it changes would
            // throw.
            foreach (var palette in CreatedPalettes.ToList())
            {
                if (ShouldProcessPaletteKey(definition.ReferencingEnvoy, palette.Key))
                {
                    var paletteElements = _paletteElementLeafFactory.GetSoftwareCategory(palette);

                    if (paletteElements != null)
                    {
                        var configurationIfFound = GetComponentConfiguration(definition, palette.Key);

                        if (configurationIfFound != null)
                        {
                            // The old category for this component is removed before the new one is
                            // built, so a namespace change or a file refresh replaces the entry
                            // rather than leaving a second one in the software category.
                            RemoveExistingComponentPaletteCategory(paletteElements, definition.ReferencingEnvoy);

                            var category = AddComponentCategory(palette.Key, configurationIfFound);
                            if (category != null)
                            {
                                // The new category's items are filled before it is added to the
                                // palette, so the palette never shows an empty category for this
                                // component.
                                await category.UpdateItemsAsync();

                                paletteElements.AddElement(category);
                            }
                        }
                    }
                }
            }
        }

        private static void RemoveExistingComponentPaletteCategory(PaletteElementCategory softwareCategory, Envoy componentEnvoy)
        {
            var existingCategoryIfFound = softwareCategory.Elements.OfType<ComponentPaletteCategory>().FirstOrDefault(c => c.ComponentEnvoy == componentEnvoy);
            existingCategoryIfFound?.DeleteSelf();
        }

        private static bool AreEnvoysUnderSameTargetScope(Envoy componentEnvoy, Envoy paletteOwnerEnvoy)
        {
            // We don't process palettes without an envoy.
            if (paletteOwnerEnvoy == null)
            {
                return false;
            }
            using (paletteOwnerEnvoy.AcquireModelReadLock())
            {
                // We don't process unlinked envoys. This can happen when the service
                // decides to perform this operation on a stale copy of the envoys. Just abort.
                if (!paletteOwnerEnvoy.Rooted || paletteOwnerEnvoy.GetOwningTrueTargetScope() == null)
                {
                    return false;
                }

                var paletteKeyTargetScope = paletteOwnerEnvoy.GetOwningTrueTargetScope().TargetScope;
                // A component envoy without a true target scope yields null and so does not match.
                var componentTargetScope = componentEnvoy.GetOwningTrueTargetScope()?.TargetScope;
                // A palette is updated only for components in the same target scope.
                return paletteKeyTargetScope == componentTargetScope;
            }
        }

        private ComponentConfiguration GetComponentConfiguration(ComponentDefinition definition, PaletteKey paletteKey)
        {
            var paletteKeyEnvoy = paletteKey.Envoy;
            var componentEnvoy = definition.ReferencingEnvoy;

            ComponentConfiguration result = null;

            using (paletteKeyEnvoy?.AcquireModelReadLock())
            {
                // We don't process missing envoys or unlinked ones.
                if (paletteKeyEnvoy == null || !paletteKeyEnvoy.Rooted)
                {
                    return null;
                }

                var buildSpecScope = GetBuildSpecScopeForPaletteKey(paletteKey);

                if (buildSpecScope != null)
                {
                    // Find the component configuration reference that points to the component file
                    result = ((BuildSpecificationDefinition) buildSpecScope.Envoy.ReferenceDefinition).ComponentConfigurationReferences.FirstOrDefault(ccr => ccr.ComponentName == componentEnvoy.Name && ccr.Configuration != null)?.Configuration;
                }
            }
            return result;
        }

        private IEnumerable<Palette> CreatedPalettes => PaletteController.CreatedPalettes;

        private PaletteController PaletteController
        {
            get
            {
                // The controller is looked up on first use rather than in the constructor, and
                // then kept. This getter has no lock, so two threads can both do the lookup, and
                // either result may be kept.
                return _paletteController ?? (_paletteController = _host.GetSharedExportedValue<PaletteController>());
            }
        }
    }
}
