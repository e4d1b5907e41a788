using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.SCT;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Specialized palette editor category for working with components.
    /// </summary>
    public class PaletteEditorComponentCategory : PaletteElementCategory
    {
        /// <summary>
        /// Creates an entry for <paramref name="fileReferenceEnvoy"/> and adds it to <paramref name="category"/> if it's valid.
        /// </summary>
        /// <param name="fileReferenceEnvoy"><see cref="Envoy"/> for the palette entry.</param>
        /// <param name="category">Category to be populated with the new palette entry.</param>
        public static async Task CreatePaletteEntryForEnvoyAsync(Envoy fileReferenceEnvoy, PaletteEditorComponentCategory category)
        {
            // Entries are only created when the file has a merge script for the palette type shown
            // in the toolbar, so files with scripts for other palettes are never listed here.
            if (ComponentItemHelpers.IsMergeScriptAvailableForTargetType(fileReferenceEnvoy, category.TargetPaletteIdentifier))
            {
                var paletteItem = await category.TryCreatePaletteEntryLeafAsync(fileReferenceEnvoy);
                // A null leaf means the envoy was detached or had no merge script for this
                // category's palette identifier; such files are skipped rather than added as empty
                // entries.
                if (paletteItem != null)
                {
                    category.AddElement(paletteItem);
                }
            }
        }

        /// <summary>
        /// Path to the folder resource which contains the category's icon.
        /// </summary>
        public static readonly string CategoryFolderResourcePath = ResourceHelpers.MakeResourceString(typeof(MocCommonResource), "Resources/Palette/Backgrounds/PaletteCategory_40x40.xml");

        // The envoy representing the namespace the palette editor category was built from
        private readonly WeakReference<Envoy> _componentNamespaceEnvoy;

        /// <summary>
        /// Create a new palette editor category, based on some root envoy
        /// </summary>
        /// <param name="componentNamespaceEnvoy">Root envoy to build this category</param>
        /// <param name="paletteIdentifier">The palette type of this category</param>
        /// <param name="name">The name of this category</param>
        /// <param name="targetPaletteIdentifier">The palette type that should be shown in the palette editor toolbar</param>
        public PaletteEditorComponentCategory(Envoy componentNamespaceEnvoy, string paletteIdentifier, string name, string targetPaletteIdentifier)
            : base(name, CategoryFolderResourcePath, componentNamespaceEnvoy.Name.Last, 0.5)
        {
            // Held weakly so the palette does not keep a namespace envoy alive after it leaves the
            // project; once collected, the category simply yields no entries.
            _componentNamespaceEnvoy = new WeakReference<Envoy>(componentNamespaceEnvoy);
            PaletteIdentifier = paletteIdentifier;
            TargetPaletteIdentifier = targetPaletteIdentifier;
        }

        /// <summary>
        /// The palette identifier for merge scripts, used to filter files appropriately
        /// </summary>
        public string PaletteIdentifier { get; set; }

        /// <summary>
        /// The envoy this palette editor category was build from.
        /// </summary>
        public Envoy ComponentNamespaceEnvoy
        {
            get
            {
                // Returns null when the envoy has been collected, so every caller must check
                // before use.
                _componentNamespaceEnvoy.TryGetTarget(out var result);
                return result;
            }
        }

        /// <summary>
        /// The palette identifier for the target type of the merge script, used to filter files appropriately
        /// </summary>
        public string TargetPaletteIdentifier { get; set; }

        /// <summary>
        /// Update the palette entries in this category.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration used to determine whether files are exported or not</param>
        /// <param name="isSupportedPaletteEntryTargetTypeFunc">A function to determine whether a particular file is of an acceptable target type for the given palette</param>
        /// <param name="createPaletteEntryFunc">The function to use to create a palette entry for an envoy</param>
        public async Task UpdateItemsAsync(ComponentConfiguration componentConfiguration, Func<Envoy, bool> isSupportedPaletteEntryTargetTypeFunc, Func<Envoy, PaletteEditorComponentCategory, Task> createPaletteEntryFunc)
        {
            // Clearing first makes the call idempotent: each update rebuilds the whole subtree
            // instead of merging into stale entries.
            ClearElements();

            // A collected or invalid namespace leaves the category empty after the clear above,
            // rather than throwing.
            var componentNamespaceEnvoy = ComponentNamespaceEnvoy;
            if (componentNamespaceEnvoy != null && componentNamespaceEnvoy.IsValidState())
            {
                // Create palette entries for the item in this category.
                foreach (var fileReferenceEnvoy in componentNamespaceEnvoy.Envoys.Where(e => e.IsReferencedFileEnvoy()))
                {
                    // Both filters must pass: the item must be marked exported in this
                    // configuration and be of a type the palette accepts.
                    if (componentConfiguration.GetComponentItemProperties(fileReferenceEnvoy).Exported
                        && isSupportedPaletteEntryTargetTypeFunc(fileReferenceEnvoy))
                    {
                        // Entries are created one at a time, so the order of leaves follows the
                        // order of the namespace's envoys.
                        await createPaletteEntryFunc(fileReferenceEnvoy, this);
                    }
                }

                // Add a category for each child namespace
                // Note that this is just as a great place as any for the sake of editor responsiveness. We don't want
                // to iterate through all of the envoys in the tree, so we'll generate the the nested categories at this point.
                foreach (var child in componentNamespaceEnvoy.Envoys.OfType<IQualifiedScopeService>())
                {
                    var childEnvoy = child.Envoy;
                    // Child categories inherit both palette identifiers, so the same filtering
                    // applies at every depth of the tree.
                    var namespaceCategory = CreateComponentCategoryForNamespace(childEnvoy, PaletteIdentifier, childEnvoy.Name.Last, TargetPaletteIdentifier);
                    // The child is filled before it is attached, so an empty child namespace still
                    // appears as an empty category.
                    await namespaceCategory.UpdateItemsAsync(componentConfiguration, isSupportedPaletteEntryTargetTypeFunc, createPaletteEntryFunc);
                    AddElement(namespaceCategory);
                }
            }
        }

        /// <summary>
        /// Create a new subcategory for a namespace envoy.
        /// </summary>
        /// <param name="componentNamespaceEnvoy">The namespace envoy for building the category</param>
        /// <param name="paletteIdentifier">The palette type of this category</param>
        /// <param name="displayName">The display name of this category</param>
        /// <param name="targetPaletteIdentifier">The palette type that should be shown in the palette editor toolbar</param>
        /// <returns>The category object</returns>
        protected PaletteEditorComponentCategory CreateComponentCategoryForNamespace(Envoy componentNamespaceEnvoy, string paletteIdentifier, string displayName, string targetPaletteIdentifier)
        {
            return new PaletteEditorComponentCategory(componentNamespaceEnvoy, paletteIdentifier, displayName, targetPaletteIdentifier);
        }

        /// <summary>
        /// Tries to create a PaletteElementLeaf for an envoy. Can return null.
        /// </summary>
        /// <param name="envoy">The Envoy to build the palette leaf element for</param>
        /// <returns>The palette leaf element</returns>
        protected async Task<PaletteElementLeaf> TryCreatePaletteEntryLeafAsync(Envoy envoy)
        {
            // Detached envoys can no longer be queried for services, so they produce no entry.
            if (envoy.IsDetachedOrDetaching())
            {
                return null;
            }

            var fileReferenceProvider = envoy.QueryService<IProvideMergeScriptData>();
            MergeScriptData mergeScriptData = null;
            foreach (var instance in fileReferenceProvider)
            {
                // The first provider that has data for this palette identifier wins; later
                // providers are not consulted, so provider order decides among duplicates.
                mergeScriptData = instance.MergeScriptData.FirstOrDefault(data => data.PaletteIdentifier == PaletteIdentifier);
                if (mergeScriptData != null)
                {
                    break;
                }
            }

            if (mergeScriptData != null)
            {
                // The display name drops the extension, e.g. "Filter.gvi" is shown as "Filter".
                var name = LongPath.GetFileNameWithoutExtension(envoy.Name.Last);
                var paletteItem = new PaletteElementLeaf(
                    name,
                    string.Empty,
                    mergeScriptData.MergeText,
                    PaletteElement.CreateQualifiedNameIdentifier(envoy.MakeAbsoluteQualifiedName()),
                    0.5);

                var target = envoy.GetBasicCacheServices().FirstOrDefault();
                // The cache has to be initialized before the icon can be read from it; a failed
                // initialization is logged and the entry is still created.
                await WaitForCacheServiceReadyAsync(target);

                var iconCollection = new RenderDataCollection();
                var nineGrid = NineGridData.CreateStretchNineGrid();
                // Without a cache service the icon collection stays empty, so the entry shows no
                // icon instead of failing.
                if (target != null)
                {
                    nineGrid.ImageSource = (target as IMethodCallTarget)?.GetIcon(ViewElementTemplate.ImageLarge16) ?? PlatformImage.NullImage;
                    iconCollection.Add(nineGrid);
                }

                paletteItem.Icon = iconCollection;
                paletteItem.ShortName = name;
                return paletteItem;
            }
            return null;
        }

        /// <summary>
        /// Call <see cref="ILockedSourceFileService.LoadAsync"/> if the definition of an envoy hasn't been loaded.
        /// </summary>
        /// <param name="fileReferenceEnvoy">The <see cref="Envoy"/> to load if <paramref name="fileReferenceEnvoy"/> isn't loaded already.</param>
        /// <returns><see cref="ILockedSourceFile"/> if the <paramref name="fileReferenceEnvoy"/> had to be loaded, <see langword="null"/> otherwise.</returns>
        protected async Task<ILockedSourceFile> LoadDefinitionIfNecessaryAsync(Envoy fileReferenceEnvoy)
        {
            ILockedSourceFile componentItemSourceFile = null;
            // Only unloaded files are loaded, so a non-null result tells the caller that it now
            // owns the locked file it was handed.
            if (!fileReferenceEnvoy.IsReferencedFileLoaded())
            {
                try
                {
                    componentItemSourceFile = await fileReferenceEnvoy.LoadAsync();
                }
                catch (EnvoyLoadException e)
                {
                    // A load failure is logged and yields null, the same result as an already
                    // loaded file; callers cannot tell the two apart by the return value.
                    Log.ReportErrorInternal(3598362191,
                        e,
                        "Error loading " + fileReferenceEnvoy.MakeDebugAbsoluteQualifiedName());
                }
            }
            return componentItemSourceFile;
        }

        private async Task WaitForCacheServiceReadyAsync(BasicCacheService target)
        {
            if (target != null && !target.Initialized)
            {
                try
                {
                    await target.InitializeAsync();
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    Log.ReportErrorInternal(
                        4203077532,
                        e,
                        "Error initializing cache for " + target.Name);
                }
            }
        }
    }
}
