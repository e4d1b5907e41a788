using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Converts a file component into elements which can be shown in the palette.
    /// </summary>
    public class ComponentPaletteGenerator : IWeakEventListener
    {
        /// <summary>
        /// Holds the elements from the latest ConvertAsync, so that the next regeneration can
        /// remove exactly those from the palette before adding new ones.
        /// </summary>
        private readonly Palette _palette;
        private readonly Envoy _envoyForPalette;
        private List<PaletteElement> _componentRootElements;
        private int _regenerationCount;

        /// <summary>
        /// Gets the palette this component generator is generating for.
        /// </summary>
        public Palette Palette
        {
            get { return _palette; }
        }

        /// <summary>
        /// Gets the function which determines if the envoy can be added to this palette.
        /// </summary>
        public Func<Envoy, bool> IsSupportedPaletteEntryTargetTypeFunc { get; }

        /// <summary>
        /// Gets the function used to create a new palette entry.
        /// </summary>
        public Func<Envoy, PaletteEditorComponentCategory, Task> CreatePaletteEntryFunc { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentPaletteGenerator"/> class.
        /// </summary>
        public ComponentPaletteGenerator(Palette palette, Envoy envoyForPalette, Func<Envoy, bool> isSupportedPaletteEntryTargetTypeFunc, Func<Envoy, PaletteEditorComponentCategory, Task> createPaletteEntryFunc)
        {
            _palette = palette;
            _envoyForPalette = envoyForPalette;
            IsSupportedPaletteEntryTargetTypeFunc = isSupportedPaletteEntryTargetTypeFunc;
            CreatePaletteEntryFunc = createPaletteEntryFunc;

            // When the palette envoy has no owning component, no listener is registered, and the
            // palette is never rebuilt after a save.
            var owningComponentEnvoy = envoyForPalette.GetOwningComponentDefinitionEnvoy();
            if (owningComponentEnvoy == null)
            {
                return;
            }

            // regenerate palette items when the dirty state changes
            owningComponentEnvoy.AddServicePropertyChangedListener<IDirtyStateNotificationService>(this);
        }

        /// <summary>
        /// Creates a category for a component.
        /// </summary>
        protected async Task<PaletteElementCategory> CreateComponentCategoryAsync(ComponentDefinition componentDefinition)
        {
            // The cast requires the palette envoy to reference a PaletteDefinition; any other
            // definition throws InvalidCastException.
            var paletteBaseName = ((PaletteDefinition)_envoyForPalette.ReferenceDefinition).PaletteBaseName;
            var categoryName = StringUtilities.GetFileNameWithoutExtension(componentDefinition.Name.Last);

            var category = new PaletteEditorComponentCategory(componentDefinition.RootNamespace, Palette.PaletteIdentifier, categoryName, paletteBaseName);

            var componentConfiguration = componentDefinition.ReferencingEnvoy.GetActiveComponentConfiguration();
            // Without an active configuration, the category is returned with no items and its
            // Collapsible setting is left unchanged.
            if (componentConfiguration != null)
            {
                await category.UpdateItemsAsync(componentConfiguration, IsSupportedPaletteEntryTargetTypeFunc, CreatePaletteEntryFunc);
                category.Collapsible = false;
            }
            return category;
        }

        /// <summary>
        /// Converts the palette entry and parent category into palette elements which can be added to the palette.
        /// </summary>
        /// <returns>A List of palette elements created based on the component.</returns>
        public async Task<IEnumerable<PaletteElement>> ConvertAsync(bool add)
        {
            // Container for all the stuff we create
            var regeneration = ++_regenerationCount;
            var componentDefinition = _envoyForPalette.GetSelfOrOwningComponentDefinition();
            var category = await CreateComponentCategoryAsync(componentDefinition);

            // A newer conversion started while this one was waiting; leave the palette to it.
            if (regeneration != _regenerationCount)
            {
                return category?.Elements.ToList() ?? new List<PaletteElement>();
            }

            // A null category yields an empty list, so a later cleanup pass has nothing to
            // iterate.
            _componentRootElements = category?.Elements.ToList() ?? new List<PaletteElement>();

            // Only when add is true do the elements go into the palette's top category; otherwise
            // they are just returned.
            if (add)
            {
                // The palette's top element must be a PaletteElementCategory, or the cast throws.
                foreach (var element in _componentRootElements)
                {
                    ((PaletteElementCategory)_palette.TopElement).AddElement(element);
                }
            }

            return _componentRootElements;
        }

        /// <inheritdoc/>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Events from other managers are ignored, but true is still returned for every event.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                HandlePropertyChanged(sender, (PropertyChangedEventArgs)e);
            }
            return true;
        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            _envoyForPalette.VerifyArgumentIsNotNull(nameof(_envoyForPalette));

            // Only update the palette if our envoy is in a valid state
            if (!_envoyForPalette.IsValidState())
            {
                return;
            }

            // Only the IsDirty property matters, and only its change to false after a save
            // triggers regeneration.
            if (args.PropertyName == "IsDirty")
            {
                var isDirtyChangeTrigger = sender as IDirtyStateNotificationService;

                // A sender that is not an IDirtyStateNotificationService gives null, and null ==
                // false is false, so it is ignored. Old elements are emptied and removed before
                // ConvertAsync(true) adds fresh ones. That call is not awaited, so this handler
                // returns before the new items exist.
                if (isDirtyChangeTrigger?.IsDirty == false)
                {
                    // With no transaction manager, the rollback and recommit check is skipped and
                    // regeneration goes ahead.
                    if (_envoyForPalette.TransactionManager != null)
                    {
                        // If we are in rollback or recommit, do nothing at all
                        // If we do something, the palette will be left in an inconsistent state
                        if (_envoyForPalette.TransactionManager.IsInRollback || _envoyForPalette.TransactionManager.IsInRecommit)
                        {
                            return;
                        }
                    }

                    // Destroy our previously created list of items
                    foreach (var element in _componentRootElements)
                    {
                        (element as PaletteElementCategory)?.ClearElements();

                        // remove from the app category if it is there
                        if (_palette.TopElement.Elements.Contains(element))
                        {
                            ((PaletteElementCategory)_palette.TopElement).RemoveElement(element, true);
                        }
                    }

                    // Regenerate the palette items
                    ConvertAsync(true).IgnoreAwait();
                }
            }
        }

    }
}
