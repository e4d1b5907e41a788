using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using System.ComponentModel;
using NationalInstruments.ComponentEditor;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// This class does content generation for the projects in palette manager for <see cref="ExternalLibraryDefinition"/> extensions.
    /// Subclass this and export a <see cref="PaletteContentGenerator"/> for every found extension.
    /// </summary>
    /// <typeparam name="TLibraryDefinition"><see cref="ExternalLibraryDefinition"/> containing the definitions of the extension</typeparam>
    public abstract class ExternalLibraryToPaletteContentService<TLibraryDefinition> : ComponentItemPaletteContentGenerator
        where TLibraryDefinition : ExternalLibraryDefinition
    {
        /// <inheritdoc/>
        protected override Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyCoreAsync(string paletteBaseName)
        {
            // Generate entries from the toplevel scope of the extension.
            var library = AssociatedEnvoy.ReferenceDefinition as TLibraryDefinition;
            // A null library (the reference definition is missing or of another type) passes a
            // null scope through, so the shared helper decides what an empty library produces.
            return Task.FromResult<PaletteContent>(CreatePaletteContentFromChildEnvoysUnderParentScope(library?.Scope, paletteBaseName));
        }

        /// <inheritdoc/>
        protected override bool ShouldAddChildPaletteItem(Envoy envoy)
        {
            // filter the found entry points from toplevel scope
            return IsEntryPointReference(envoy);
        }

        /// <summary>
        /// This uses the same keyword as the palette editor category's filter, so palettes and the
        /// palette editor agree on which envoys are entry points.
        /// </summary>
        private bool IsEntryPointReference(Envoy envoy)
        {
            // Unlike the category's version this has no null check, so the base class must never
            // pass a null envoy here.
            return envoy.BindingKeywords.Contains((BindingKeyword)"ExternalEntryPointPaletteSupport");
        }
    }

    /// <summary>
    /// A category in the palette. Since <see cref="ExternalLibraryDefinition"/> envoys are not content generators, we need to use the palette editor API to fill their content in palette.
    /// Used to represent entry from <see cref="ExternalLibraryDefinition"/> in Palette editor.
    /// </summary>
    public class PaletteEditorExternalLibraryCategory : PaletteEditorCachedComponentCategory, IWeakEventListener
    {
        /// <summary>
        /// Construct based on the envoy from the project
        /// </summary>
        /// <param name="categoryEnvoy">Envoy of file reference</param>
        /// <param name="paletteIdentifier">Palette identifier</param>
        /// <param name="name">Name of the category</param>
        /// <param name="targetPaletteIdentifier">Target Palette Identifier</param>
        public PaletteEditorExternalLibraryCategory(Envoy categoryEnvoy, string paletteIdentifier, string name, string targetPaletteIdentifier)
            : base(categoryEnvoy, paletteIdentifier, name, targetPaletteIdentifier)
        {
            // Only envoys carrying the library keyword are tracked; for any other envoy
            // LibraryEnvoy stays null and no save listener is attached.
            LibraryEnvoy = IsLibraryReference(categoryEnvoy) ? categoryEnvoy : null;
            // Listening for dirty-state changes lets the category refresh its entries after the
            // library is saved, which is handled in HandlePropertyChanged.
            LibraryEnvoy?.AddServicePropertyChangedListener<IDirtyStateNotificationService>(this);
        }

        /// <summary>
        /// Construct based on the envoy from the project
        /// </summary>
        /// <param name="categoryEnvoy">Envoy of file reference</param>
        /// <param name="ownerCategory">Owning palette entry category</param>
        public PaletteEditorExternalLibraryCategory(Envoy categoryEnvoy, PaletteEditorComponentCategory ownerCategory)
            : this(categoryEnvoy, ownerCategory.PaletteIdentifier, StringUtilities.GetFileNameWithoutExtension(categoryEnvoy.Name.Last), ownerCategory.TargetPaletteIdentifier)
        {
        }

        /// <summary>
        /// Exposes this instance as the listener so the registration made in the constructor can be
        /// matched by the same object elsewhere.
        /// </summary>
        internal IWeakEventListener ModelSavedListener => this;

        internal Envoy LibraryEnvoy { get; }

        /// <summary>
        /// Prepare category entries for palette editor associated data.
        /// </summary>
        /// <param name="ownerCategory">Owning PaletteEntryCategory</param>
        /// <returns>Task</returns>
        public async Task CreatePaletteEntryForLibraryAsync(PaletteEditorComponentCategory ownerCategory)
        {
            // Entries are filled before the emptiness check, so a library with no usable entry
            // points never appears as a category.
            await PopulateLibraryCategoryAsync();
            if (Elements.Count() != 0)
            {
                // The category attaches itself to its owner; the loader keeps no other reference
                // to it.
                ownerCategory.AddElement(this);
            }
        }

        /// <summary>
        /// Implements <see cref="IWeakEventListener.ReceiveWeakEvent"/>
        /// </summary>
        /// <param name="managerType">The type of <see cref="WeakEventManager"/> calling this method.</param>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        /// <returns>True if the listener handled the event. It is considered an error by the WeakEventManager handling in WPF to register a listener for an event that the listener does not handle. Regardless, the method should return false if it receives an event that it does not recognize or handle.</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // The event is passed on only when the manager type matches; a true return then
            // follows whether or not the event was handled.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                // The double cast is needed because EventArgs cannot be converted straight to
                // PropertyChangedEventArgs under this generic pattern.
                HandlePropertyChanged(sender, (PropertyChangedEventArgs)(object)e);
            }

            return true;
        }

        /// <summary>
        /// Being async void, an exception thrown here cannot be awaited by the caller and surfaces
        /// on the synchronization context.
        /// </summary>
        private async void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(IDirtyStateNotificationService.IsDirty))
            {
                // IsDirty going false marks a save; a change to true while the user edits causes
                // no refresh.
                if ((sender as IDirtyStateNotificationService)?.IsDirty == false)
                {
                    // Stale cached entries are dropped first, so entry points that still exist but
                    // are no longer cached get added again by the repopulation.
                    RemoveInvalidCachedElements();
                    // This calls the overload directly, without LoadDefinitionIfNecessaryAsync, on
                    // the assumption that a library that has just been saved is already loaded.
                    await PopulateLibraryCategoryAsync(LibraryEnvoy, this);
                }
            }
        }

        /// <inheritdoc/>
        public override NationalInstruments.Core.PlatformImage CreatePaletteImage(IViewModel destination, ICompositionHost host, SMSize renderSize)
        {
            // If we have a proto icon from the extension, use that.
            var externalLibrary = LibraryEnvoy?.ReferenceDefinition as ExternalLibraryDefinition;
            // When a library definition is present, its icon replaces the default category image;
            // destination and renderSize are then ignored.
            return externalLibrary != null
                ? DocumentCategoryIconHelper.CreateCategoryPaletteImage(externalLibrary.Icon.Model, externalLibrary.Host)
                : base.CreatePaletteImage(destination, host, renderSize);
        }

        /// <summary>
        /// The definition stays loaded only for the duration of the using block, which covers the
        /// whole population.
        /// </summary>
        private async Task PopulateLibraryCategoryAsync()
        {
            using (await LoadDefinitionIfNecessaryAsync(LibraryEnvoy))
            {
                await PopulateLibraryCategoryAsync(LibraryEnvoy, this);
            }
        }

        private async Task PopulateLibraryCategoryAsync(Envoy libraryEnvoy, PaletteElementCategory ownerCategory)
        {
            // A missing or non-library definition yields a null scope, and the category then gets
            // no entries.
            Envoy scope = (libraryEnvoy.ReferenceDefinition as ExternalLibraryDefinition)?.Scope;
            if (scope != null)
            {
                foreach (var entryPoint in scope.Envoys.Where(IsEntryPointReference))
                {
                    // Already-present entry points are skipped, so repeated refreshes never add
                    // duplicates; entries with no merge script for the target palette are left out
                    // as well.
                    if (!IsExistingUnderCategory(entryPoint) && ComponentItemHelpers.IsMergeScriptAvailableForTargetType(entryPoint, TargetPaletteIdentifier))
                    {
                        var entryLeaf = await TryCreatePaletteEntryLeafAsync(entryPoint);
                        if (entryLeaf != null)
                        {
                            // If leaf creation fails and returns null, the entry is not added to
                            // the palette but is still recorded in the cache below.
                            ownerCategory.AddElement(entryLeaf);
                        }

                        // Caching even null leaves marks the entry point as seen, so later
                        // refreshes do not retry it until the cache is invalidated.
                        AddToCachedElements(entryPoint, entryLeaf);
                    }
                }
            }
        }

        private bool IsLibraryReference(Envoy fileReferenceEnvoy)
        {
            // This uses the same keyword as the loader's support function, so only envoys the
            // loader accepts get a save listener.
            return fileReferenceEnvoy.BindingKeywords.Contains((BindingKeyword)"ExternalLibraryPaletteSupport");
        }

        private bool IsEntryPointReference(Envoy envoy)
        {
            return envoy != null && envoy.BindingKeywords.Contains((BindingKeyword)"ExternalEntryPointPaletteSupport");
        }
    }

    /// <summary>
    /// Add markers to all children of category
    /// </summary>
    public abstract class PaletteEditorExternalLibraryPaletteLoader : PaletteEditorComponentItemsLoader
    {
        /// <summary>
        /// Return a function that determines if an envoy is one of the Envoys that supply
        /// palette entries for this extension.
        /// </summary>
        /// <returns>A function that determines if an envoy is a envoys that supply the palette
        /// entry Envoys for this package.</returns>
        public override Func<Envoy, bool> GetPaletteEntryCreationIsSupportedFunction()
        {
            // Must stay in sync with the keyword in
            // PaletteEditorExternalLibraryCategory.IsLibraryReference, or categories get created
            // without refresh support.
            return fileReferenceEnvoy => fileReferenceEnvoy.BindingKeywords.Contains((BindingKeyword)"ExternalLibraryPaletteSupport");
        }

        /// <summary>
        /// Return a function that copies the mocDefinition Envoys of a FileReference as palette entries;
        /// </summary>
        /// <returns>A function that copies the mocDefinition Envoys of a FileReference as palette entries</returns>
        public override Func<Envoy, PaletteEditorComponentCategory, Task> GetPaletteEntryCreationFunction()
        {
            return async (fileReferenceEnvoy, ownerCategory) =>
            {
                // A fresh category is built for each library; it only joins the owner once it has
                // at least one element.
                await new PaletteEditorExternalLibraryCategory(fileReferenceEnvoy, ownerCategory).CreatePaletteEntryForLibraryAsync(ownerCategory);
            };
        }
    }
}
