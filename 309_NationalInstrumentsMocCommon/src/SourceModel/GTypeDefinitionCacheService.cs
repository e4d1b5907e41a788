using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// This service is responsible for keeping information about a type definition.
    /// </summary>
    internal sealed class GTypeDefinitionCacheService : TypeDefinitionCacheService
    {
        private bool _isLocalIconLayerUpToDate;

        /// <inheritdoc />
        protected override BasicModelCache CreateBasicModelCache()
        {
            return GTypeDefinitionCache.Create(new ElementCreateInfo(Host));
        }

        /// <inheritdoc />
        protected override IEnumerable<string> GetExportChangesFromReplacementCache(BasicModelCache newCache)
        {
            // A null result from the base is treated as no changes, so the concatenation below
            // never sees null.
            IEnumerable<string> exportedPropertyNames = base.GetExportChangesFromReplacementCache(newCache) ?? Enumerable.Empty<string>();
            // This can be null when a file is first opened and the cache is replaced.
            if (BasicModelCache == null)
            {
                // With no previous cache there is nothing to compare, so only the base changes are
                // reported.
                return exportedPropertyNames;
            }

            return exportedPropertyNames
                .Concat(GetTypeAppearanceExportChangeNotificationsFromReplacementCache(newCache))
                .Concat(GetWirePatternExportChangeNotificationsFromReplacementCache(newCache));
        }

        private IEnumerable<string> GetTypeAppearanceExportChangeNotificationsFromReplacementCache(BasicModelCache newCache)
        {
            var oldTypeAppearanceCache = (GTypeDefinitionCache)BasicModelCache;
            var newTypeAppearanceCache = (GTypeDefinitionCache)newCache;

            // Layout evaluators will more specifically look at the property names that have changed to determine change behavior.
            // In order to ascertain if two canvases will be different, we must make sure all necessary
            // properties are re-evaluated.
            if (oldTypeAppearanceCache.PrimaryColor != newTypeAppearanceCache.PrimaryColor
                || oldTypeAppearanceCache.SecondaryColor != newTypeAppearanceCache.SecondaryColor)
            {
                // Either colour changing reports one combined name, so a change to both colours
                // still yields a single notification.
                return EnumerableHelper.ToEnumerable("TypeAppearanceProperty");
            }

            return Enumerable.Empty<string>();
        }

        private IEnumerable<string> GetWirePatternExportChangeNotificationsFromReplacementCache(BasicModelCache newCache)
        {
            // Layout evaluators will more specifically look at the property names that have changed to determine change behavior.
            // In order to ascertain if two canvases will be different, we must make sure all necessary properties
            // are re-evaluated.
            if (((GTypeDefinitionCache)BasicModelCache).WirePattern != ((GTypeDefinitionCache)newCache).WirePattern)
            {
                // The old cache is cast without a check, which relies on every cache here coming
                // from GTypeDefinitionCache.Create.
                return EnumerableHelper.ToEnumerable("WirePattern");
            }

            return Enumerable.Empty<string>();
        }
        
        /// <inheritdoc />
        public override Icon IconModel
        {
            get
            {
                // Icon layers are only rebuilt when object orientation is supported and both the
                // cache and envoy exist; otherwise the base icon is returned unchanged.
                if (Host.IsObjectOrientedProgrammingSupported() && BasicModelCache != null && AssociatedEnvoy != null)
                {
                    // The local layer goes first so the inherited layers are inserted in front of
                    // an already initialised icon.
                    InitializeLocalIconLayer();
                    InitializeBaseIconLayers();
                }
                return base.IconModel;
            }
        }

        private void InitializeLocalIconLayer()
        {
            var gTypedefinition = AssociatedEnvoy.ReferenceDefinition as GTypeDefinition;
            if (gTypedefinition != null)
            {
                // The flag is checked under the model read lock, so the icon is read from a
                // consistent model.
                using (gTypedefinition.AcquireModelReadLock())
                {
                    if (!_isLocalIconLayerUpToDate)
                    {
                        (BasicModelCache as GTypeDefinitionCache)?.InitializeIconFromModel(gTypedefinition);
                        // Once set, this flag is never cleared in this class, so the local layer
                        // is initialised at most once per service.
                        _isLocalIconLayerUpToDate = true;
                    }
                }
            }
        }

        /// <summary>
        /// Should be called when this service's IconModel is invalidated.
        /// </summary>
        internal void InvalidateIconLayers()
        {
            // Clearing this flag forces the next IconModel read to strip and re-import the base
            // layers.
            _isCachedIconUpToDate = false;
            TargetCache.InvalidateCachedIcon();
        }

        /// <inheritdoc/>
        protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
        {
            // A set is used so that a name reported by both the base and the cache is exported
            // once.
            var exportedPropertyNames = new HashSet<string>();
            exportedPropertyNames.AddRange(base.GetExportChangesFromTransaction(e));
            var basicCache = BasicModelCache as GTypeDefinitionCache;
            if (basicCache != null)
            {
                exportedPropertyNames.AddRange(basicCache.OnModelUpdate(e));
            }
            return exportedPropertyNames;
        }

        /// <summary>
        /// Initialize the iconmodel be copying the base type layers.
        /// This is unnecessary for earlier versions that do support oop where the iconmodel is readonly
        /// but required for newer version as when last calling this method, oop may not have been supported.
        /// </summary>
        private void InitializeBaseIconLayers()
        {
            // A null cache compares unequal to false and so falls through to the inheriting path.
            if (((BasicModelCache as GTypeDefinitionCache)?.InheritIconFromParent == false))
            {
                // Make sure we do have no template layers and invalidate the cache to re-initialize when unchecking inherit from parent
                if (!_isCachedIconUpToDate)
                {
                    // Base layers are stripped once after the invalidation, leaving only the
                    // type's own layer.
                    _isCachedIconUpToDate = true;
                    RemoveBaseIconLayers(base.IconModel);
                    TargetCache.InvalidateCachedIcon();
                }
                return;
            }
            var gTypedefinition = (GTypeDefinition)AssociatedEnvoy.ReferenceDefinition;
            if (gTypedefinition == null)
            {
                return;
            }
            using (gTypedefinition.AcquireModelReadLock())
            {
                // Inherit when this is a class with a real parent and the icon currently holds
                // only its own layer, meaning parent layers are missing.
                var inheritFromBase = gTypedefinition.IsClass && gTypedefinition.BaseTypeQualifiedName != TargetCommonTypes.GObjectQualifiedName &&
                                      base.IconModel.Model.Components.OfType<IconTemplateModel>().Count() == 1;
                // Only import icon info if isClass property changes.
                if (!_isCachedIconUpToDate || inheritFromBase)
                {
                    _isCachedIconUpToDate = true;
                    // Old parent layers are removed first so that re-importing does not stack
                    // duplicates.
                    RemoveBaseIconLayers(base.IconModel);
                    var baseTypeEnvoy = gTypedefinition.GetParentTypeDefinitionEnvoy();
                    var methodCallTarget = baseTypeEnvoy?.QueryService<IMethodCallTarget>().FirstOrDefault();
                    if (methodCallTarget != null)
                    {
                        if (methodCallTarget.IconModel != null)
                        {
                            // Layers are walked in reverse and each is inserted at index 0, so
                            // they end up in the parent's order ahead of the local layer. Given
                            // parent layers A,B the result is A,B,local.
                            foreach (var f in methodCallTarget.IconModel.Model.Components.OfType<IconTemplateModel>().Reverse().Select(t => (IconTemplateModel)MergeScript.CloneElement(t, Host)))
                            {
                                // The layers are cloned into this host so the parent's model is
                                // never shared or changed.
                                base.IconModel.InsertTemplateLayer(f, 0);
                            }
                        }
                        // The cached icon is invalidated only when a parent target was found; if
                        // the parent has no icon, the layers have still been stripped.
                        TargetCache.InvalidateCachedIcon();
                    }
                }
            }
        }

        private void RemoveBaseIconLayers(Icon iconModel)
        {
            // Every layer except the last is removed from the front, which relies on the type's
            // own layer being last. For example, 3 layers lead to 2 removals, and 0 or 1 layer
            // leads to none.
            var count = iconModel.Model.Components.OfType<IconTemplateModel>().Count();
            if (count > 1)
            {
                for (var i = 0; i < (count - 1); i++)
                {
                    iconModel.Model.RemoveChildAt(0);
                }
            }
        }

        /// <summary>
        /// This starts as true so the first read does not re-import unless inheritance conditions
        /// hold.
        /// </summary>
        private bool _isCachedIconUpToDate = true;
    }

    /// <summary>
    /// Common extensions for the type definition cache service.
    /// </summary>
    public static class GTypeDefinitionCacheServiceExtensions
    {
        /// <summary>
        /// Gets the GTypeDefinitionCacheService for an envoy.
        /// </summary>
        /// <param name="envoy">envoy.</param>
        /// <returns>The GTypeDefinitionCacheService, if it exists.</returns>
        internal static GTypeDefinitionCacheService GetGTypeDefinitionCacheService(this Envoy envoy)
        {
            return envoy.GetBasicCacheServices().OfType<GTypeDefinitionCacheService>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the GTypeDefinitionCache for an envoy.
        /// </summary>
        /// <param name="envoy">envoy.</param>
        /// <returns>The `GTypeDefinitionCache`, if it exists.</returns>
        public static GTypeDefinitionCache GetGTypeDefinitionCache(this Envoy envoy)
        {
            var typeDefinitionCacheService = envoy.GetGTypeDefinitionCacheService();
            // An uninitialised service has no reliable cache, so null is returned instead of stale
            // data.
            if (typeDefinitionCacheService == null || !typeDefinitionCacheService.Initialized)
            {
                return null;
            }
            return typeDefinitionCacheService.TypeDefinitionCache as GTypeDefinitionCache;
        }
        
        /// <summary>
        /// Returns the base QualifiedName for a user defined GClass.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Task whose result is the baseQualifiedName. If the type definition envoy is actually not of a class type or doesn't have a base type the result is QualifiedName.Empty.</returns>
        public static async Task<QualifiedName> GetTypeDefinitionBaseQualifiedNameAsync(this Envoy envoy)
        {
            var gTypeDefinitionCacheService = envoy.GetGTypeDefinitionCacheService();
            if (gTypeDefinitionCacheService == null)
            {
                return QualifiedName.Empty;
            }
            else if (!gTypeDefinitionCacheService.Initialized)
            {
                // An uninitialised cache cannot answer, so the file is loaded and the model is
                // read directly.
                return await LoadEnvoyAndGetBaseQualifiedNameAsync(envoy);
            }
            else if (!gTypeDefinitionCacheService.TypeDefinitionCache.DataType.IsUserDefinedClass())
            {
                return QualifiedName.Empty;
            }
            var baseType = gTypeDefinitionCacheService.TypeDefinitionCache.DataType.GetBaseType();
            if (baseType.IsInvalidBaseType())
            {
                // An invalid base type in the cache falls back to loading the model.
                return await LoadEnvoyAndGetBaseQualifiedNameAsync(envoy);
            }
            return baseType.GetTypeDefinitionQualifiedName();
        }

        private static async Task<QualifiedName> LoadEnvoyAndGetBaseQualifiedNameAsync(Envoy envoy)
        {
            try
            {
                using (var lockedFile = await envoy.LoadAsync())
                {
                    var gTypeDefinition = (GTypeDefinition)lockedFile.Envoy.ReferenceDefinition;
                    using (gTypeDefinition.AcquireModelReadLock())
                    {
                        return gTypeDefinition.IsClass ? gTypeDefinition.BaseTypeQualifiedName : QualifiedName.Empty;
                    }
                }
            }
            catch (EnvoyLoadException)
            {
                // A load failure is reported as having no base type instead of an exception.
                return QualifiedName.Empty;
            }
        }
    }
}
