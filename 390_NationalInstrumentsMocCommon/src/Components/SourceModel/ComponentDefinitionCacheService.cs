using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// A service to export fast, cached access to component definition information required by other fundamental MOC experiences.
    /// </summary>
    public class ComponentDefinitionCacheService : MethodCallTargetService
    {
        /// <summary>
        /// Cast without a check: the base cache must be a ComponentModelCache, and
        /// CreateBasicModelCache and GetCacheFromUserSettings only supply that type.
        /// </summary>
        internal ComponentModelCache ComponentModelCache => (ComponentModelCache)BasicModelCache;

        /// <inheritdoc/>
        protected override BasicModelCache CreateBasicModelCache()
        {
            return ComponentModelCache.Create(ElementCreateInfo.ForNew);
        }

        /// <inheritdoc/>
        protected override BasicModelCache GetCacheFromUserSettings()
        {
            // Null when no cache was saved for the envoy, so there is nothing to restore.
            return AssociatedEnvoy.GetDefinitionCaches<ComponentModelCache>().FirstOrDefault();
        }

        /// <inheritdoc />
        protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
        {
            // No cache means no changed exports, not an error.
            return ComponentModelCache?.OnModelEdits(e) ?? Enumerable.Empty<string>();
        }

        internal IComponentSubtype GetActiveComponentSubtype()
        {
            var configuration = AssociatedEnvoy?.GetActiveComponentConfiguration();
            // Without an active configuration, or with no subtype on it, the default subtype from
            // the first cached configuration is used.
            return configuration?.ComponentSubtype ?? GetDefaultComponentSubtype();
        }

        /// <summary>
        /// The default component subtype attributed to this component.
        /// </summary>
        public IComponentSubtype GetDefaultComponentSubtype()
        {
            // The first cached configuration is treated as the default; no cache or no
            // configurations gives null.
            var defaultComponentSubtypeIdentifier = ComponentModelCache
                ?.CachedConfigurations.FirstOrDefault()?.ComponentSubtypeIdentifier;
            return defaultComponentSubtypeIdentifier == null ? null : Host.GetComponentSubtype(defaultComponentSubtypeIdentifier).Value;
        }

        internal IComponentSubtype GetComponentSubtype(string componentConfigurationName)
        {
            // Names are matched with case-sensitive equality; an unknown name gives null rather
            // than an error.
            var componentConfigurationCache = ComponentModelCache?.CachedConfigurations
                .FirstOrDefault(cci => cci.Name.Equals(componentConfigurationName));
            return componentConfigurationCache == null ? null : Host.GetComponentSubtype(componentConfigurationCache.ComponentSubtypeIdentifier).Value;
        }

        /// <summary>
        /// The list of top level items in this component. Generally, this includes all
        /// bundles (and unbundled objects) that may be used in a diagram using this component.
        /// </summary>
        public IEnumerable<QualifiedName> TopLevelItems => ComponentModelCache?.CachedConfigurations.FirstOrDefault()?.TopLevelItems ?? Enumerable.Empty<QualifiedName>();

        /// <summary>
        /// Item names in this file that are exported directly.
        /// </summary>
        public IEnumerable<QualifiedName> ExportedItems => ComponentModelCache?.CachedConfigurations.FirstOrDefault()?.ExportedItems ?? Enumerable.Empty<QualifiedName>();
    }
}
