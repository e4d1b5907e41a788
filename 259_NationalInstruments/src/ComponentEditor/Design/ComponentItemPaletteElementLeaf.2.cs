using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.ComponentEditor.Design;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Returns the icon for a component user file requires special case handling because
    /// we are not binding to the component model.
    /// </summary>
    public class ComponentItemPaletteElementLeaf : PaletteElementLeaf
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentItemPaletteElementLeaf"/> class.
        /// </summary>
        /// <param name="sourceFileEnvoy">The source file envoy.</param>
        public ComponentItemPaletteElementLeaf(Envoy sourceFileEnvoy) : this(sourceFileEnvoy, GetComponentElementId(sourceFileEnvoy))
        {
        }

        /// <summary>
        /// A weak reference, so a palette entry does not keep an unloaded source file alive.
        /// </summary>
        private readonly WeakReference<Envoy> _sourceFileEnvoy;
        /// <summary>
        /// These are the cache properties observed for each export service; changes to any of them
        /// trigger OnExportsChanged.
        /// </summary>
        private static readonly List<string> _propertyNames = new List<string>()
        {
            DependencyTargetExportService.ExportsPropertyName,
            BasicModelCache.IconPropertyName,
            "TypeDefinitionDataType",
            BasicModelCache.CacheSignaturePropertyName.NotLocalized()
        };

        /// <summary>
        /// Starts dirty so that the first read of Target computes the merge script.
        /// </summary>
        private bool _mergeScriptDirty = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentItemPaletteElementLeaf" /> class.
        /// </summary>
        /// <param name="sourceFileEnvoy">The source file envoy.</param>
        /// <param name="uniqueId">A unique identifier letting this xControl to be added multiple to a single project if needed.</param>
        public ComponentItemPaletteElementLeaf(Envoy sourceFileEnvoy,  string uniqueId)
            : base(display: LongPath.GetFileNameWithoutExtension(sourceFileEnvoy.Name.Last),
                  toolTip: string.Empty,
                  description: string.Empty,
                  idString: uniqueId,
                  relativeWidth: .5)
        {
            // The display name is the file name without its extension, taken from the last name
            // segment.
            _sourceFileEnvoy = new WeakReference<Envoy>(sourceFileEnvoy);
        }

        /// <summary>
        /// Creates the paletteImage.
        /// </summary>
        /// <param name="destination">Target to create at.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="renderSize">The render size.</param>
        /// <returns>PlatformImage.</returns>
        public override PlatformImage CreatePaletteImage(IViewModel destination, ICompositionHost host, SMSize renderSize)
        {
            //if this is a typedefinedvi grab the models icon to be the icon of the paletteElement
            var exportEnvoy = (AssociatedEnvoy as Element)?.QueryService<IMethodCallTarget>().FirstOrDefault();
            // Type-defined items take their icon from the model's method-call target; everything
            // else uses the base palette image.
            if (exportEnvoy is IMethodCallTarget modelTarget)
            {
                return modelTarget.GetIcon(ViewElementTemplate.TreeItem);
            }
            return base.CreatePaletteImage(destination, host, renderSize);
        }

        /// <summary>
        /// Called when exports changed.
        /// </summary>
        /// <param name="sourceFileEnvoy">The envoy added, removed or modified.</param>
        /// <param name="data">The data payload of the change.</param>
        /// <param name="parent">The parent category.</param>
        /// <param name="paletteElementLeafFactory">The PaletteElementLeaf factory.</param>
        internal static void OnExportsChanged(Envoy sourceFileEnvoy, ExportsChangedData data, ComponentPaletteCategory parent, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory)
        {
            // Envoys that are not rooted are ignored for additions, updates and deletions alike.
            if (!sourceFileEnvoy.Rooted)
                return;
            // check to make sure there isn't already an existing instance
            var item = parent.Elements.OfType<ComponentItemPaletteElementLeaf>().FirstOrDefault(x => x.AssociatedEnvoy == sourceFileEnvoy);
            if (item == null)
            {
                // The envoy wasn't already represented, create a new PaletteEntry (if needed)
                var palElem = CreatePaletteEntryCore(sourceFileEnvoy, paletteElementLeafFactory, parent.PaletteKey);
                if (palElem != null)
                    parent.AddElement(palElem);
            }
            else
            {
                // The envoy was already represented, delete or update the existing PaletteEntry (if needed)
                var mergeScriptData = ComponentItemPaletteElementLeaf.GetMergeScriptData(sourceFileEnvoy, parent.PaletteKey);
                // A null merge script means the item no longer belongs under this palette key.
                if (mergeScriptData == null)
                {
                    // The palette key is removed - delete our representation
                    parent.DeleteSelf(item);
                }
                else
                {
                    // Update our representation
                    item.InvalidateMergeScript();
                    // Refreshes the display name in case the file was renamed.
                    item.Display = LongPath.GetFileNameWithoutExtension(sourceFileEnvoy.Name.Last);
                    // Invalidate icon here in case anything happens to this palette element
                    foreach (var cache in sourceFileEnvoy.GetBasicModelCaches())
                    {
                        // Cached icons are cleared before RefreshImage so that it does not pick up
                        // a stale image.
                        cache.InvalidateCachedIcon();
                    }
                    item.RefreshImage();
                }
            }
        }

        private void InvalidateMergeScript()
        {
            _mergeScriptDirty = true;
        }

        #region Realizes PaletteElement
        /// <summary>
        /// Gets or sets the merge script of this palette entry. The merge script is computed on first
        /// access and cached until it is invalidated.
        /// </summary>
        /// <value>The target.</value>
        public override string Target
        {
            get
            {
                // This is the only place the merge script is computed, and it is recomputed only
                // after InvalidateMergeScript.
                if (_mergeScriptDirty)
                {
                    // For performance, merge scripts should always be lazy loaded. There is a known issue(560506) that merge scripts for component user file are always evaluated.
                    Target = GetMergeScriptData(AssociatedEnvoy, Palette.Key)?.MergeText;
                    _mergeScriptDirty = false;
                }
                return base.Target;
            }
            set
            {
                base.Target = value;
            }
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Gets associated Envoy, or <see langword="null" /> if it is unloaded.
        /// </summary>
        public Envoy AssociatedEnvoy
        {
            get
            {
                Envoy envoy;
                return _sourceFileEnvoy != null && _sourceFileEnvoy.TryGetTarget(out envoy) ? envoy : null;
            }
        }
        #endregion
        #region Internal methods
        /// <summary>
        /// Creates a new palette entry describing the source represented by the provided <see cref="Envoy" />.
        /// </summary>
        /// <param name="sourceFileReference">The source envoy.</param>
        /// <param name="parentNamespaceCategory">The parent namespace category.</param>
        /// <param name="paletteElementLeafFactory">The PaletteElementLeaf factory.</param>
        /// <returns>Task't{PaletteElement}.</returns>
        internal static async Task<PaletteElement> CreateNewPaletteEntryAsync(Envoy sourceFileReference, ComponentPaletteCategory parentNamespaceCategory, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory)
        {
            // The entry is created before the observers are registered; it may be null while
            // observers are still added.
            var createdPaletteElement = CreatePaletteEntryCore(sourceFileReference, paletteElementLeafFactory, parentNamespaceCategory.PaletteKey);
            // Returns null for a detached envoy, in which case no entry is returned.
            var dependencyExports = GetCacheService(sourceFileReference);
            if (dependencyExports == null)
                return null;
            foreach (var service in dependencyExports)
            {
                // Potential bug here if envoy becomes implicit - callback wont be unregistered.
                // Tracked with DE24067
                if (!sourceFileReference.Rooted)
                    return null;
                await service.TryInitializeAsync();
                // The observer is registered on the category rather than the leaf, so
                // RemoveExportsObservers must be given the same category.
                service.AddObserver(parentNamespaceCategory, _propertyNames);
            }
            return createdPaletteElement;
        }

        private static PaletteElement CreatePaletteEntryCore(Envoy sourceFileReference, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory, PaletteKey paletteKey)
        {
            if (GetMergeScriptData(sourceFileReference, paletteKey) == null)
                return null;
            // A custom factory is preferred; if it is absent or returns null, the default leaf is
            // used.
            return paletteElementLeafFactory?.CreatePaletteElementLeaf(sourceFileReference) ?? new ComponentItemPaletteElementLeaf(sourceFileReference);
        }

        private static MergeScriptData GetMergeScriptData(Envoy sourceFileEnvoy, PaletteKey paletteKey)
        {
            return ProvideMergeScriptDataHelpers.GetMergeScriptData(sourceFileEnvoy, paletteKey.BaseName, paletteKey.BindingKeywords);
        }

        private static IEnumerable<IDependencyTargetExport> GetCacheService(Envoy envoy)
        {
            // Returns null rather than an empty sequence, so callers must guard against null.
            if (envoy == null || !envoy.Rooted)
                return null;
            return envoy.QueryService<IDependencyTargetExport>();
        }

        /// <summary>
        /// Removes the exports observers registered for the elements of the category.
        /// </summary>
        /// <param name="namespaceCategory">Category to traverse.</param>
        internal static void RemoveExportsObservers(ComponentPaletteCategory namespaceCategory)
        {
            foreach (var item in namespaceCategory.Elements.OfType<ComponentItemPaletteElementLeaf>())
            {
                var sourceFileEnvoy = item.AssociatedEnvoy;
                // Detached envoys are skipped, so their observers stay registered.
                if (sourceFileEnvoy == null || !sourceFileEnvoy.Rooted)
                    continue;
                var dependencyExports = GetCacheService(sourceFileEnvoy) ?? Enumerable.Empty<IDependencyTargetExport>();
                foreach (var service in dependencyExports)
                {
                    service?.RemoveObserver(namespaceCategory);
                }
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Gets the element Id from the passed envoy.
        /// </summary>
        /// <param name="componentContent">The envoy.</param>
        /// <returns>The element identifier.</returns>
        public static string GetComponentElementId(Envoy componentContent)
        {
            var parentScopeName = componentContent.ParentScope.Name;
            // The id is the parent scope's name plus the file name with its extension, for example
            // a scope A and a file b.gcomp give A plus b.gcomp.
            return PaletteElement.CreateQualifiedNameIdentifier(parentScopeName.Add(LongPath.GetFileName(componentContent.Name.Last)));
        }
        #endregion
    }
}
