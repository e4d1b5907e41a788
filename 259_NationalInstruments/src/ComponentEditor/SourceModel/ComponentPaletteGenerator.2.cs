using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Helper that converts data to palette elements
    /// </summary>
    public class ComponentPaletteGenerator : IWeakEventListener
    {
        private readonly Palette _palette;
        private readonly Envoy _envoyForPalette;
        private List<PaletteElement> _componentRootElements;
        private int _regenerationCount;

        /// <summary>
        /// The palette to act on.
        /// </summary>
        public Palette Palette
        {
            get { return _palette; }
        }

        /// <summary>
        /// Returns a function that determines whether palette entry creation
        /// is supported for a given palette envoy.
        /// </summary>
        public Func<Envoy, bool> IsSupportedPaletteEntryTargetTypeFunc { get; }

        /// <summary>
        /// Returns a function for creating a palette entry.
        /// </summary>
        public Func<Envoy, PaletteEditorComponentCategory, Task> CreatePaletteEntryFunc { get; }

        /// <summary>
        /// Generates Palette Elements for a PaletteItem, Folder or Library.
        /// </summary>
        /// <param name="palette">palette</param>
        /// <param name="envoyForPalette">Envoy that is requesting palette entries.</param>
        /// <param name="isSupportedPaletteEntryTargetTypeFunc">
        /// A function that determines whether palette entry creation is supported for
        /// a given palette envoy.
        /// </param>
        /// <param name="createPaletteEntryFunc">A function for creating a palette entry.</param>
        public ComponentPaletteGenerator(
            Palette palette,
            Envoy envoyForPalette,
            Func<Envoy, bool> isSupportedPaletteEntryTargetTypeFunc,
            Func<Envoy, PaletteEditorComponentCategory, Task> createPaletteEntryFunc)
        {
            _palette = palette;
            _envoyForPalette = envoyForPalette;
            IsSupportedPaletteEntryTargetTypeFunc = isSupportedPaletteEntryTargetTypeFunc;
            CreatePaletteEntryFunc = createPaletteEntryFunc;

            // With no owning component definition, no listener is registered and the palette never
            // refreshes after a save.
            var componentDefinitionEnvoy = envoyForPalette.GetOwningComponentDefinitionEnvoy();
            if (componentDefinitionEnvoy == null)
                return;

            // Registered as a weak listener; the generator stays alive only while something else
            // holds it.
            componentDefinitionEnvoy.AddServicePropertyChangedListener<IDirtyStateNotificationService>(this);
        }

        /// <summary>
        /// Creates a Category containing all referenced components.
        /// </summary>
        protected async Task<PaletteElementCategory> CreateComponentCategoryAsync(ComponentDefinition componentDefinition)
        {
            // ReferenceDefinition must be a PaletteDefinition, or this cast throws
            // InvalidCastException.
            var label = ((PaletteDefinition)_envoyForPalette.ReferenceDefinition).PaletteBaseName;
            // Uses the last segment of the definition name without its extension; for example, a
            // last segment of "Motor.cmp" gives "Motor".
            var name = StringUtilities.GetFileNameWithoutExtension(componentDefinition.Name.Last);

            var category = new PaletteEditorComponentCategory(componentDefinition.RootNamespace, Palette.PaletteIdentifier, name, label);

            var currentComponentConfiguration = componentDefinition.ReferencingEnvoy.GetActiveComponentConfiguration();
            // Without an active configuration the category is returned empty and stays
            // collapsible.
            if (currentComponentConfiguration != null)
            {
                await category.UpdateItemsAsync(currentComponentConfiguration, IsSupportedPaletteEntryTargetTypeFunc, CreatePaletteEntryFunc);
                category.Collapsible = false;
            }

            return category;
        }

        /// <summary>
        /// Convert.
        /// </summary>
        /// <param name="add"><see langword="true"/> to add items to the palette.</param>
        public async Task<IEnumerable<PaletteElement>> ConvertAsync(bool add)
        {
            var regeneration = ++_regenerationCount;
            var componentDefinition = _envoyForPalette.GetSelfOrOwningComponentDefinition();

            var category = await CreateComponentCategoryAsync(componentDefinition) as PaletteElementCategory;

            // A newer conversion started while this one was waiting; leave the palette to it.
            if (regeneration != _regenerationCount)
            {
                return (category?.Elements)?.ToList() ?? new List<PaletteElement>();
            }

            // A null category or element list yields an empty list. The field is replaced on each
            // call, and the dirty handler later uses it to remove exactly these elements.
            _componentRootElements = (category?.Elements)?.ToList() ?? new List<PaletteElement>();

            // The first load passes false because the loader returns the elements itself; a
            // refresh passes true to put them directly under the top element.
            if (add)
            {
                foreach (var element in _componentRootElements)
                {
                    Palette.TopElement.AddElement(element);
                }
            }

            return _componentRootElements;
        }

        /// <summary>
        /// Receives events from this palette loader
        /// </summary>
        /// <param name="managerType">managerType </param>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        /// <returns>always returns true</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                HandlePropertyChanged(sender, (PropertyChangedEventArgs)e);
            }
            // Returns true for every manager type, including ones this listener ignores.
            return true;
        }

        /// <summary>
        /// Handle the event when the property changes.
        /// </summary>
        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Throws if the palette envoy is null.
            Verifier.VerifyArgumentIsNotNull(_envoyForPalette, "_envoyForPalette");

            // Bail out during shutdown to avoid locking AlreadyDisposedExceptions.
            if (_envoyForPalette.IsInShutdownState())
                return;

            // Only "IsDirty" is handled; other property changes are ignored.
            switch (args.PropertyName)
            {
                case "IsDirty":
                    var dirtyStateNotificationService = sender as IDirtyStateNotificationService;
                    // Rebuilds only when the document turns clean, which happens after a save.
                    if (dirtyStateNotificationService != null && !dirtyStateNotificationService.IsDirty)
                    {
                        if (_envoyForPalette.TransactionManager != null)
                        {
                            // Undo and redo also clear the dirty flag; rebuilding then is skipped.
                            if (_envoyForPalette.TransactionManager.IsInRollback || _envoyForPalette.TransactionManager.IsInRecommit)
                                return;
                        }
                        // The old elements are emptied and detached before the rebuild, otherwise
                        // the new set would sit beside the old one under the top element.
                        foreach (var paletteElement in _componentRootElements)
                        {
                            var category = paletteElement as PaletteElementCategory;
                            category?.ClearElements();

                            if (Palette.TopElement.Elements.Contains(paletteElement))
                            {
                                Palette.TopElement.RemoveElement(paletteElement);
                            }
                        }

                        // Not awaited, so the handler returns before the palette is rebuilt.
                        ConvertAsync(true).IgnoreAwait();
                    }
                    break;
            }
        }
    }
}
