using NationalInstruments.Composition;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Visibility components for the system diagram related functionality
    /// </summary>
    public static class SystemDiagramFeatureVisibility
    {
        /// <summary>
        /// The export identifier
        /// </summary>
        public const string ExportIdentifier = "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}";

        /// <summary>
        /// Records hold hosts weakly, so this cache never keeps a composition host alive.
        /// </summary>
        private static readonly List<CacheRecord> _isActivatedCache = new List<CacheRecord>();

        /// <summary>
        /// Determines whether the given host is activated.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>True if activated, false otherwise.</returns>
        public static bool IsActivated(ICompositionHost host)
        {
            // Test code always sees the feature as on and never fills the cache.
            if (GlobalTestingState.IsInTestCode)
            {
                return true;
            }

            // Remove stale cache entries
            ListHelper.RemoveWhere(_isActivatedCache, cacheRecord => !cacheRecord.WeakHost.IsAlive);

            // Hosts are matched by reference, so two equal but distinct hosts get separate
            // records.
            var cachedActivation = _isActivatedCache.FirstOrDefault(cacheRecord => ReferenceEquals(host, cacheRecord.WeakHost.Target));
            if (cachedActivation == null)
            {
                // Create our new record to cache
                cachedActivation = new CacheRecord(host, IsActivatedInHost(host));
                // The result is computed once per host; later changes to the host's exports are
                // not seen while the host lives.
                _isActivatedCache.Add(cachedActivation);
            }

            return cachedActivation.SystemDiagramFeatureActivated;
        }

        private static bool IsActivatedInHost(ICompositionHost host)
        {
            // Until we find an export, consider the visibility to be closed
            try
            {
                // The feature is on exactly when the host exports the enabled marker part.
                return host.GetSharedExportedValue<SystemDiagramFeatureVisibilityEnabled>() != null;
            }
            catch (ImportCardinalityMismatchException)
            {
                // With no export, or more than one, the lookup throws and the feature counts as
                // off.
                return false;
            }
        }

        /// <summary>
        /// Cached value for keeping the SystemDiagramFeature state for the associated host.
        /// </summary>
        private sealed class CacheRecord
        {
            public WeakReference WeakHost { get; }

            public bool SystemDiagramFeatureActivated { get; }

            public CacheRecord(ICompositionHost host, bool systemDiagramFeatureActivated)
            {
                WeakHost = new WeakReference(host);
                SystemDiagramFeatureActivated = systemDiagramFeatureActivated;
            }
        }
    }


    /// <summary>
    /// This class exists to make System Diagram feature visibility easier to turn on and off.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata(nameof(SystemDiagramFeatureVisibility.ExportIdentifier), SystemDiagramFeatureVisibility.ExportIdentifier)]
    [Export(typeof(SystemDiagramFeatureVisibilityEnabled))]
    internal sealed class SystemDiagramFeatureVisibilityEnabled
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDiagramFeatureVisibilityEnabled"/> class.
        /// </summary>
        public SystemDiagramFeatureVisibilityEnabled()
        {
        }
    }
}
