using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// A leaf element of a NamespaceCategory component.
    /// </summary>
    public class ComponentItemPaletteElementLeaf : PaletteElementLeaf
    {
        /// <summary>
        /// Held weakly so a palette leaf does not keep the envoy alive; AssociatedEnvoy returns
        /// null once it is collected.
        /// </summary>
        private readonly WeakReference<Envoy> _sourceFileEnvoy;

        /// <summary>
        /// Construct a component item palette element leaf
        /// </summary>
        /// <param name="sourceFileEnvoy">The envoy associated with the source of the leaf</param>
        public ComponentItemPaletteElementLeaf(Envoy sourceFileEnvoy)
            : this(sourceFileEnvoy, GetComponentElementId(sourceFileEnvoy))
        {
        }

        /// <summary>
        /// Constructs a component item palette element leaf from a source file envoy and unique id
        /// </summary>
        /// <param name="sourceFileEnvoy">The envoy associated with the source of the leaf</param>
        /// <param name="uniqueId">The unique id of the leaf</param>
        public ComponentItemPaletteElementLeaf(Envoy sourceFileEnvoy, string uniqueId)
            : base(LongPath.GetFileNameWithoutExtension(sourceFileEnvoy.Name.Last), string.Empty, string.Empty, uniqueId, 0.5)
        {
            // The display name is the source file name without its extension, e.g. "Adder.gcomp"
            // shows as "Adder".
            _sourceFileEnvoy = new WeakReference<Envoy>(sourceFileEnvoy);
        }

        /// <summary>
        /// Create the icon for the component item
        /// </summary>
        /// <param name="destination">Passed to the base implementation when the item has no icon</param>
        /// <param name="host">Passed to the base implementation when the item has no icon</param>
        /// <param name="renderSize">Passed to the base implementation when the item has no icon</param>
        public override PlatformImage CreatePaletteImage(IViewModel destination, NationalInstruments.Composition.ICompositionHost host, SMSize renderSize)
        {
            var element = AssociatedEnvoy as Element;
            // The first method call target service provides the icon; items without one fall back
            // to the base image.
            var icon = element?.QueryService<IMethodCallTarget>().FirstOrDefault();
            return icon != null ? icon.GetIcon(ViewElementTemplate.Shape) : base.CreatePaletteImage(destination, host, renderSize);
        }

        /// <summary>
        /// When the exports on the assoicated envoy change notify the palette leafs
        /// </summary>
        /// <param name="sourceFileEnvoy">The envoy that changed.  Could be a child envoy of the one used to create the component leaf.</param>
        /// <param name="parent">Namespace category envoy that owns the component leaf.</param>
        /// <param name="paletteElementLeafFactory">Factory for palette element leaves.</param>
        internal static void OnExportsChanged(Envoy sourceFileEnvoy, ExportsChangedData data, ComponentPaletteCategory parent, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory)
        {
            // Do not do anything for non-rooted envoys. Note, that we will receive notifications about unrooting as well.
            if (!sourceFileEnvoy.Rooted)
            {
                return;
            }

            // Entries are matched by envoy reference identity.
            var existingPaletteEntry = parent.Elements.OfType<ComponentItemPaletteElementLeaf>().FirstOrDefault(x => x.AssociatedEnvoy == sourceFileEnvoy);

            if (existingPaletteEntry == null)
            {
                var leaf = CreatePaletteEntryCore(sourceFileEnvoy, paletteElementLeafFactory, parent.PaletteKey);
                if (leaf != null)
                {
                    parent.AddElement(leaf);
                }
            }
            else
            {
                // Losing merge script data means the item is no longer placeable, so its existing
                // entry is removed.
                if (GetMergeScriptData(sourceFileEnvoy, parent.PaletteKey) == null)
                {
                    parent.DeleteSelf(existingPaletteEntry);
                }
                else
                {
                    //If anything at all changes on the source file, we need to redraw the icon for any shared type
                    //in case it changed the itemized type.
                    existingPaletteEntry.InvalidateMergeScript();
                    // The display name is refreshed in case the change was a rename.
                    existingPaletteEntry.Display = LongPath.GetFileNameWithoutExtension(sourceFileEnvoy.Name.Last);
                    // Cached icons are cleared before RefreshImage so the new image is not served
                    // from a stale cache.
                    foreach (var service in sourceFileEnvoy.GetMethodCallTargets().OfType<MethodCallTargetService>())
                    {
                        ((MethodCallTargetCache)service.BasicModelCache).InvalidateCachedIcon();
                    }
                    existingPaletteEntry.RefreshImage();
                }
            }
        }

        /// <summary>
        /// Invalidates this leaf's CSL merge script.
        /// </summary>
        private void InvalidateMergeScript()
        {
            // The merge text is recomputed on the next Target read, not right away.
            _mergeScriptDirty = true;
        }

        bool _mergeScriptDirty = true;
        public override string Target
        {
            get
            {
                if (_mergeScriptDirty)
                {
                    // Setting through the property stores the value in the base; a null result
                    // leaves Target null, and the flag is cleared anyway.
                    Target = GetMergeScriptData(AssociatedEnvoy, Palette.Key)?.MergeText;
                    _mergeScriptDirty = false;
                }
                return base.Target;
            }
            set { base.Target = value; }
        }

        /// <summary>
        /// The Envoy assoicated with this palette element.
        /// </summary>
        public Envoy AssociatedEnvoy
        {
            get
            {
                Envoy envoy;
                if (_sourceFileEnvoy == null || !_sourceFileEnvoy.TryGetTarget(out envoy))
                {
                    return null;
                }
                return envoy;
            }
        }

        /// <summary>
        /// Creates a new palette entry element for the given <paramref name="sourceFileReference"/>.
        /// </summary>
        /// <param name="sourceFileReference">The source file that refers to a block or component's data that is added to the palette as a palette entry.</param>
        /// <param name="parentNamespaceCategory">The palette category, which may be the root category, which will contain the palette entry element. This palette category must be in
        /// the returned palette element's palette.</param>
        /// <param name="paletteElementLeafFactory">Factory for palette element leaves.</param>
        /// <returns>The newly created palette entry element.</returns>
        internal static async Task<PaletteElement> CreateNewPaletteEntryAsync(Envoy sourceFileReference, ComponentPaletteCategory parentNamespaceCategory, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory)
        {
            var createdPaletteElement = CreatePaletteEntryCore(sourceFileReference, paletteElementLeafFactory, parentNamespaceCategory.PaletteKey);

            var cacheService = GetCacheService(sourceFileReference);
            // Must be done before connecting to the envoy service or else the service will think the palette has changed before
            // the child palette is even done creating.
            if (cacheService != null)
            {
                var observedServices = new List<IDependencyTargetExport>();
                foreach (var service in cacheService)
                {
                    // The envoy may become unrooted while awaiting initialisation; the entry is
                    // then abandoned, and observers already added to earlier services are removed.
                    if (!sourceFileReference.Rooted)
                    {
                        foreach (var observedService in observedServices)
                        {
                            observedService.RemoveObserver(parentNamespaceCategory);
                        }
                        return null;
                    }
                    await service.TryInitializeAsync();
                    // Observing only after initialisation keeps the category from seeing spurious
                    // export changes during creation.
                    service.AddObserver(parentNamespaceCategory, _propertyNames);
                    observedServices.Add(service);
                }
            }

            return createdPaletteElement;
        }

        #region Palette element helper methods
        /// <summary>
        /// Does the heavy lifting of creating a source file palette element.  This code
        /// is shared between creating new palettes and creating palettes on demand.
        /// </summary>
        /// <param name="sourceFileReference">The source file used</param>
        /// <param name="paletteElementLeafFactory">Factory for palette element leaves.</param>
        /// <returns>The new palette element, or null if the sourceFile is not adaptable to 
        /// a palette element.</returns>
        private static PaletteElement CreatePaletteEntryCore(Envoy sourceFileReference, IComponentItemPaletteElementLeafFactory paletteElementLeafFactory, PaletteKey paletteKey)
        {
            var entry = GetMergeScriptData(sourceFileReference, paletteKey);

            // Without merge script data for this palette key there is nothing to place, so no
            // entry is created.
            if (entry == null)
                return null;

            if (paletteElementLeafFactory != null)
            {
                // A supplied factory overrides the default leaf type.
                return paletteElementLeafFactory.CreatePaletteElementLeaf(sourceFileReference);
            }

            return new ComponentItemPaletteElementLeaf(sourceFileReference);
        }

        /// <summary>
        /// Get merge script by redirecting to the envoy provide merge script data helpers
        /// </summary>
        private static MergeScriptData GetMergeScriptData(Envoy sourceFileEnvoy, PaletteKey paletteKey)
        {
            return sourceFileEnvoy.GetMergeScriptData(paletteKey.BaseName, paletteKey.BindingKeywords.Select(keyword => (BindingKeyword)keyword));
        }

        private static IEnumerable<IDependencyTargetExport> GetCacheService(Envoy envoy)
        {
            // Unrooted envoys give null rather than an empty sequence, so callers must check.
            if (envoy == null || !envoy.Rooted)
                return null;
            return envoy.QueryService<IDependencyTargetExport>();
        }

        /// <summary>
        /// Remove namespace category as an observer to exports changes on the component leaves.
        /// </summary>
        /// <param name="namespaceCategory">Namespace category</param>
        internal static void RemoveExportsObservers(ComponentPaletteCategory namespaceCategory)
        {
            foreach (var paletteElementLeaf in namespaceCategory.Elements.OfType<ComponentItemPaletteElementLeaf>())
            {
                var envoy = paletteElementLeaf.AssociatedEnvoy;
                // The rooted check makes GetCacheService non-null here, so the loop is safe to
                // enumerate.
                if (envoy != null && envoy.Rooted)
                {
                    foreach (var service in GetCacheService(envoy))
                    {
                        service?.RemoveObserver(namespaceCategory);
                    }
                }
            }
        }

        public static string GetComponentElementId(Envoy componentContent)
        {
            // The id derives from the envoy's relative dependency name, so the same item keeps the
            // same id across loads.
            return CreateQualifiedNameIdentifier(componentContent.MakeRelativeDependencyName());
        }

        // It is important that we watch for these changes on the leaf elements if we
        // want the opportunity to delete an element from a category.  Otherwise 
        // the category listens to changes on the file.
        private static readonly List<string> _propertyNames = new List<string>
        {
            DependencyTargetExportService.ExportsPropertyName,
            MethodCallTargetCache.IconPropertyName,
            "TypeDefinitionDataType",
            BasicModelCache.CacheSignaturePropertyName
        };
        #endregion
    }
}
