using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// PaletteElement category that represents the root of a component in the palette.
    /// Children of this class will be namespace categories and leaves (files contained in that component)
    /// </summary>
    public class PaletteEditorComponentCategory : PaletteElementCategory
    {
        /// <summary>
        /// Resource path to Category icon.
        /// </summary>
        public static readonly string CategoryFolderResourcePath = ResourceHelpers.MakeResourceString(typeof(MocCommonResource),
            @"Resources/Palette/Backgrounds/PaletteCategory_40x40.xml");

        /// <summary>
        /// Held weakly so the category does not keep the envoy alive; ComponentNamespaceEnvoy
        /// returns null once the envoy is collected.
        /// </summary>
        private readonly WeakReference<Envoy> _componentNamespaceEnvoy;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteEditorComponentCategory"/> class that represents a <see cref="Component"/>'s (possibly nested) namespace.
        /// </summary>
        public PaletteEditorComponentCategory(Envoy componentNamespaceEnvoy, string paletteIdentifier, string name, string targetPaletteIdentifier)
            : base(name, CategoryFolderResourcePath, componentNamespaceEnvoy.Name.Last, /*collapsibleSalience*/ 0.5)
        {
            _componentNamespaceEnvoy = new WeakReference<Envoy>(componentNamespaceEnvoy);
            PaletteIdentifier = paletteIdentifier;
            TargetPaletteIdentifier = targetPaletteIdentifier;
        }

        /// <summary>
        /// Gets or sets the runtime id of the <see cref="Palette"/> which this palette element belongs to.
        /// </summary>
        public string PaletteIdentifier { get; set; }

        /// <summary>
        /// Gets the component namespace envoy for this category.
        /// </summary>
        public Envoy ComponentNamespaceEnvoy
        {
            get
            {
                // TryGetTarget leaves the out value null when the target is gone, so callers must
                // handle null.
                _componentNamespaceEnvoy.TryGetTarget(out var componentNamespaceEnvoy);
                return componentNamespaceEnvoy;
            }
        }

        /// <summary>
        /// Gets or sets the runtime id of the <see cref="Palette"/> which palette elements in this category can be placed.
        /// </summary>
        public string TargetPaletteIdentifier { get; set; }

        /// <summary>
        /// Methods to convert a file into a palette entry.
        /// </summary>
        public static async Task CreatePaletteEntryForEnvoyAsync(Envoy fileReferenceEnvoy, PaletteEditorComponentCategory category)
        {
            // Only try to convert if the merge script exists
            if (fileReferenceEnvoy.IsMergeScriptAvailableForTargetType(category.TargetPaletteIdentifier))
            {
                // A null leaf, from a detached envoy or missing merge data, is skipped without
                // adding anything.
                var container = await category.TryCreatePaletteEntryLeafAsync(fileReferenceEnvoy);

                if (container != null)
                {
                    category.AddElement(container);
                }
            }
        }

        /// <summary>
        /// Adds all of the items from the root level of the component being converted into this category.
        /// </summary>
        public async Task UpdateItemsAsync(ComponentConfiguration componentConfiguration, Func<Envoy, bool> isSupportedPaletteEntryTargetTypeFunc,
            Func<Envoy, PaletteEditorComponentCategory, Task> createPaletteEntryFunc)
        {
            // Clearing first makes repeated calls replace the category's contents instead of
            // appending to them.
            ClearElements();

            // A collected or invalid namespace envoy leaves the category empty.
            var componentNamespaceEnvoy = ComponentNamespaceEnvoy;
            if (componentNamespaceEnvoy != null && componentNamespaceEnvoy.IsValidState())
            {
                // Only want to enumerate referenced file envoys here. We will handle recursions into each namespace after this loop to retain envoy positioning.
                foreach (var fileReference in componentNamespaceEnvoy.Envoys.Where(e => e.IsReferencedFileEnvoy()))
                {
                    // Only create palette items if the component says to export them.
                    if (componentConfiguration.GetComponentItemProperties(fileReference).Exported && isSupportedPaletteEntryTargetTypeFunc(fileReference))
                    {
                        // Entries are awaited one at a time, so they are added in the order of the
                        // namespace's envoys.
                        await createPaletteEntryFunc(fileReference, this);
                    }
                }

                // Handle recursion here to retain envoy positioning.
                foreach (var subNamespace in componentNamespaceEnvoy.Envoys.OfType<IQualifiedScopeService>())
                {
                    var nsEnvoy = subNamespace.Envoy;

                    // Each sub-namespace becomes a nested category with the same palette
                    // identifiers. It is filled completely before being added here, and it follows
                    // all file entries.
                    var namespaceCategory = CreateComponentCategoryForNamespace(nsEnvoy, PaletteIdentifier, nsEnvoy.Name.Last, TargetPaletteIdentifier);
                    await namespaceCategory.UpdateItemsAsync(componentConfiguration, isSupportedPaletteEntryTargetTypeFunc, createPaletteEntryFunc);
                    AddElement(namespaceCategory);
                }
            }
        }

        /// <summary>
        /// Creates a palette category for the given component namespace.
        /// </summary>
        protected PaletteEditorComponentCategory CreateComponentCategoryForNamespace(Envoy componentNamespaceEnvoy, string paletteIdentifier, string displayName, string targetPaletteIdentifier)
        {
            return new PaletteEditorComponentCategory(componentNamespaceEnvoy, paletteIdentifier, displayName, targetPaletteIdentifier);
        }

        /// <summary>
        /// Tries to create a palette entry leaf.
        /// </summary>
        protected async Task<PaletteElementLeaf> TryCreatePaletteEntryLeafAsync(Envoy envoy)
        {
            if (envoy.IsDetachedOrDetaching())
            {
                // Since there are async steps involved in computing the palette entry, the envoy might become detached by the time we are calling this.
                return null;
            }

            // The first implementer that has merge data for this category's PaletteIdentifier
            // wins; later implementers are not consulted.
            var dataImplementers = envoy.QueryService<IProvideMergeScriptData>();
            MergeScriptData mergeScriptData = null;
            foreach (var dataImplementer in dataImplementers)
            {
                mergeScriptData = dataImplementer.MergeScriptData.FirstOrDefault(data => data.PaletteIdentifier == PaletteIdentifier);
                if (mergeScriptData != null)
                {
                    break;
                }
            }

            // Without matching merge data, no leaf is created and null is returned.
            if (mergeScriptData != null)
            {
                var name = LongPath.GetFileNameWithoutExtension(envoy.Name.Last);
                var paletteItem = new PaletteElementLeaf(name, string.Empty, mergeScriptData.MergeText, CreateQualifiedNameIdentifier(envoy.MakeAbsoluteQualifiedName()),
                                                         /*collapsibleSalience*/ 0.5);

                // Only the first cache service is used. With none, the leaf gets an empty icon
                // collection.
                var cacheService = envoy.GetBasicCacheServices().FirstOrDefault();

                // Initialize the BasicCacheService if not already initialized to make sure that we can query the icon.
                await WaitForCacheServiceReadyAsync(cacheService);

                var renderDataCollection = new RenderDataCollection();

                var nineGridData = NineGridData.CreateStretchNineGrid();

                if (cacheService != null)
                {
                    // GetIcon's result is cast to a WPF ImageSource; any other type throws
                    // InvalidCastException.
                    nineGridData.ImageSource = (System.Windows.Media.ImageSource)cacheService.GetIcon();
                    renderDataCollection.Add(nineGridData);
                }

                paletteItem.Icon = renderDataCollection;
                paletteItem.ShortName = name;
                return paletteItem;
            }

            return null;
        }

        /// <summary>
        /// Loads a <see cref="ILockedSourceFile"/> for the given referenced file.
        /// </summary>
        /// <param name="fileReferenceEnvoy">Envoy for the referenced file.</param>
        /// <returns><see cref="ILockedSourceFile"/> for the given file.</returns>
        protected async Task<ILockedSourceFile> LoadDefinitionIfNecessaryAsync(Envoy fileReferenceEnvoy)
        {
            ILockedSourceFile componentItemSourceFile = null;
            // A file that is already loaded returns null, not the loaded file, so null here does
            // not signal failure.
            if (!fileReferenceEnvoy.IsReferencedFileLoaded())
            {
                try
                {
                    componentItemSourceFile = await fileReferenceEnvoy.LoadAsync();
                }
                catch (EnvoyLoadException ele)
                {
                    // Load failures are logged and yield null instead of propagating to the
                    // caller.
                    Log.ReportErrorInternal(0xD67AA64Fu, ele, "Error loading " + fileReferenceEnvoy.MakeDebugAbsoluteQualifiedName());
                }
            }
            return componentItemSourceFile;
        }

        private async Task WaitForCacheServiceReadyAsync(BasicCacheService target)
        {
            // Initialization runs only once per service. Failures are logged, but exceptions
            // rejected by ShouldExceptionBeCaught still propagate.
            if (target != null && !target.Initialized)
            {
                try
                {
                    await target.InitializeAsync();
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    Log.ReportErrorInternal(0xFA85DF9Cu, e, "Error initializing cache for " + target.Name);
                }
            }
        }
    }
}
