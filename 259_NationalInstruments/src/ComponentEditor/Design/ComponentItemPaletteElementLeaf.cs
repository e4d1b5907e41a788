using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Tools;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.ComponentEditor.Design;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Palette leaf corresponding to a Component item inside a namespace that was added by the user.
    /// </summary>
    public class ComponentItemPaletteElementLeaf : PaletteElementLeaf
    {
        /// <summary>
        /// Held weakly so a palette leaf never keeps the source file envoy alive; AssociatedEnvoy
        /// returns null once the envoy is collected.
        /// </summary>
        private readonly WeakReference<Envoy> _sourceFileEnvoy;

        /// <summary>
        /// Creates a new <see cref="ComponentItemPaletteElementLeaf"/> from a component source file item.
        /// </summary>
        /// <param name="sourceFileEnvoy">The item to create the leaf from.</param>
        public ComponentItemPaletteElementLeaf(Envoy sourceFileEnvoy) :
            this(sourceFileEnvoy, GetComponentElementId(sourceFileEnvoy))
        { }

        /// <summary>
        /// Creates a new <see cref="ComponentItemPaletteElementLeaf"/> from a component source file item.
        /// </summary>
        /// <param name="sourceFileEnvoy">The item to create the leaf from.</param>
        /// <param name="uniqueId">The unique id.</param>
        public ComponentItemPaletteElementLeaf(Envoy sourceFileEnvoy, string uniqueId) :
            base(LongPath.GetFileNameWithoutExtension(sourceFileEnvoy.Name.Last), string.Empty, string.Empty, uniqueId, 0.5)
        {
            _sourceFileEnvoy = new WeakReference<Envoy>(sourceFileEnvoy);
        }

        /// <summary>
        /// Starts dirty so the first read of Target computes the merge text.
        /// </summary>
        private bool _mergeScriptDirty = true;

        /// <inheritdoc />
        public override PlatformImage CreatePaletteImage(IViewModel destination, ICompositionHost host, SMSize renderSize)
        {
            // Uses the method-call target's node icon when there is one, and falls back to the
            // base image when the envoy is collected, is not an Element, or has no target.
            var root = AssociatedEnvoy as Element;
            var target = root?.QueryService<IMethodCallTarget>().FirstOrDefault();
            if (target != null)
            {
                return target.GetIcon(ViewElementTemplate.Node);
            }
            return base.CreatePaletteImage(destination, host, renderSize);
        }

        /// <summary>
        /// Called when the exports list from the IDependencyTargetExportProvider on the envoy changes
        /// </summary>
        internal static void OnExportsChanged(Envoy sourceFileEnvoy, ExportsChangedData data, ComponentPaletteCategory parent, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory)
        {
            // An envoy that is not rooted gets no add, remove or update.
            if (!sourceFileEnvoy.Rooted)
            {
                return;
            }

            // Leaves are matched to the envoy by reference, and only the first match is updated.
            var paletteEntry = parent.Elements.OfType<ComponentItemPaletteElementLeaf>().FirstOrDefault(x => x.AssociatedEnvoy == sourceFileEnvoy);
            if (paletteEntry == null)
            {
                // In the event that the Namespace was added before the change in the mergescript was made, it is necessary to run the mergescript to determine if the
                // ComponentPaletteItem can be created.
                PaletteElement paletteElement = CreatePaletteEntryCore(sourceFileEnvoy, paletteElementLeafFactory, parent.PaletteKey);
                if (paletteElement != null)
                {
                    parent.AddElement(paletteElement);
                }
            }
            else
            {
                // When the envoy no longer yields merge script data for this palette key, the leaf
                // is removed instead of refreshed.
                if (GetMergeScriptData(sourceFileEnvoy, parent.PaletteKey) == null)
                {
                    // The envoy is no longer the PaletteKey and should be removed from the palette
                    parent.DeleteSelf(paletteEntry);
                }
                else
                {
                    // Target is recomputed on its next read, not here.
                    paletteEntry.InvalidateMergeScript();

                    // Refreshed because a rename changes the file name; a file named "Pump.xyz"
                    // shows as "Pump".
                    paletteEntry.Display = LongPath.GetFileNameWithoutExtension(sourceFileEnvoy.Name.Last);

                    // Cached icons are cleared before RefreshImage; otherwise the refresh would
                    // render the stale cached icon.
                    foreach (var cache in sourceFileEnvoy.GetBasicModelCaches())
                    {
                        cache.InvalidateCachedIcon();
                    }
                    paletteEntry.RefreshImage();
                }
            }
        }

        private void InvalidateMergeScript()
        {
            _mergeScriptDirty = true;
        }

        /// <inheritdoc />
        public override string Target
        {
            get
            {
                // Lazy: the merge text is stored through the setter and the flag is cleared
                // afterwards. Target becomes null when there is no merge script data.
                if (_mergeScriptDirty)
                {
                    Target = GetMergeScriptData(AssociatedEnvoy, Palette.Key)?.MergeText;
                    _mergeScriptDirty = false;
                }

                return base.Target;
            }
            set { base.Target = value; }
        }

        /// <summary>
        /// The namespace category is notified when any of these properties changes on a file's
        /// export service: exports, icon, type definition data type or cache signature.
        /// </summary>
        private static readonly List<string> _propertyNames = new List<string>
        {
            DependencyTargetExportService.ExportsPropertyName,
            BasicModelCache.IconPropertyName,
            "TypeDefinitionDataType",
            BasicModelCache.CacheSignaturePropertyName.NotLocalized()
        };

        /// <summary>
        /// The source file.
        /// </summary>
        public Envoy AssociatedEnvoy
        {
            get
            {
                Envoy sourceFileEnvoy;
                // Null once the envoy has been collected.
                if (_sourceFileEnvoy == null || !_sourceFileEnvoy.TryGetTarget(out sourceFileEnvoy))
                {
                    return null;
                }
                return sourceFileEnvoy;
            }
        }

        /// <summary>
        /// Handles creating a new palette entry as needed for an export change
        /// </summary>
        internal static async Task<PaletteElement> CreateNewPaletteEntryAsync(Envoy sourceFileReference, ComponentPaletteCategory parentNamespaceCategory, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory)
        {
            // May be null when there is no merge script data. Observers are still attached, so a
            // later exports change can add the entry through OnExportsChanged.
            var createdPaletteElement = CreatePaletteEntryCore(sourceFileReference, paletteElementLeafFactory, parentNamespaceCategory.PaletteKey);
            if (!sourceFileReference.Rooted)
            {
                return null;
            }
            foreach (var importingService in GetCacheService(sourceFileReference))
            {
                // Checked again before every await because the envoy can become unrooted during an
                // earlier one. In that case the created element is discarded and the remaining
                // services get no observer.
                if (!sourceFileReference.Rooted)
                {
                    return null;
                }

                // Initialized before the observer is added.
                await importingService.TryInitializeAsync(null);
                importingService.AddObserver(parentNamespaceCategory, _propertyNames);
            }

            return createdPaletteElement;
        }

        private static PaletteElement CreatePaletteEntryCore(Envoy sourceFileReference, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory, PaletteKey paletteKey)
        {
            // Null covers both "no merge text" and "no export".
            if (GetMergeScriptData(sourceFileReference, paletteKey) == null)
            {
                // if there is no merge text or no export then don't create item
                return null;
            }

            // The factory lets the host supply its own leaf type; without one, the default leaf is
            // created.
            if (paletteElementLeafFactory != null)
            {
                return paletteElementLeafFactory.CreatePaletteElementLeaf(sourceFileReference);
            }

            return new ComponentItemPaletteElementLeaf(sourceFileReference);
        }

        /// <summary>
        /// Gets the <see cref="MergeScriptData" /> for the <paramref name="sourceFileEnvoy" />.
        /// </summary>
        private static MergeScriptData GetMergeScriptData(Envoy sourceFileEnvoy, PaletteKey paletteKey)
        {
            return sourceFileEnvoy.GetMergeScriptData(paletteKey.BaseName, paletteKey.BindingKeywords);
        }

        private static IEnumerable<IDependencyTargetExport> GetCacheService(Envoy envoy)
        {
            // Returns null rather than an empty sequence for a null or unrooted envoy, so callers
            // check Rooted first.
            if (envoy == null || !envoy.Rooted)
            {
                return null;
            }

            return envoy.QueryService<IDependencyTargetExport>();
        }

        /// <summary>
        /// Handle removing the exports observers for all the leaves in the namespace category
        /// </summary>
        internal static void RemoveExportsObservers(ComponentPaletteCategory namespaceCategory)
        {
            foreach (ComponentItemPaletteElementLeaf leaf in namespaceCategory.Elements.OfType<ComponentItemPaletteElementLeaf>())
            {
                Envoy sourceFileEnvoy = leaf.AssociatedEnvoy;
                // Leaves whose envoy was collected or unrooted get no RemoveObserver call.
                if (sourceFileEnvoy == null || !sourceFileEnvoy.Rooted)
                {
                    continue;
                }

                var importingServices = GetCacheService(sourceFileEnvoy);
                foreach (IDependencyTargetExport importingService in importingServices)
                {
                    if (importingService != null)
                    {
                        importingService.RemoveObserver(namespaceCategory);
                    }
                }
            }
        }

        /// <summary>
        /// Generates a unique ID for the specified component
        /// </summary>
        public static string GetComponentElementId(Envoy componentContent)
        {
            // Built from the relative dependency name, so the same file always gets the same ID.
            return PaletteElement.CreateQualifiedNameIdentifier(componentContent.MakeRelativeDependencyName());
        }
    }
}
