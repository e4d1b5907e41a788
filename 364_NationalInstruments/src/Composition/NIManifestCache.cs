/*
 * Keeps one process-wide map from directory to NIManifest, filled from component locations and
 * read either by directory or by an assembly's folder. Refresh empties it, so lookups return null
 * until locations are added again.
 */
using System.Collections.Concurrent;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// A cache of references used to quickly cross-reference the <see cref="NIManifest"/> of an assembly's directory.
    /// </summary>
    internal sealed class NIManifestCache
    {
        /// <summary>
        /// Keys compare case-insensitively, so paths that differ only in letter case share one
        /// entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, NIManifest> _assemblyDirectoryToManifestCache = new ConcurrentDictionary<string, NIManifest>(
            System.StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Gets the singleton instance of the <see cref="NIManifestCache"/>.
        /// </summary>
        public static NIManifestCache Instance { get; } = new NIManifestCache();

        private NIManifestCache()
        {
        }

#pragma warning disable 1591 // Method not documented
        internal void Refresh() => _assemblyDirectoryToManifestCache.Clear();

        internal void AddToManifestCache(ComponentLocation location)
        {
            foreach (var pair in location.AllManifests)
            {
                // The indexer overwrites, so a later location's manifest replaces an earlier one
                // for the same directory.
                _assemblyDirectoryToManifestCache[pair.Key] = pair.Value;
            }
        }

        internal NIManifest GetManifestForAssembly(string assemblyFilePath)
        {
            var directory = LongPath.GetDirectoryName(assemblyFilePath);

            return GetManifestForDirectory(directory);
        }

        internal NIManifest GetManifestForDirectory(string directory)
        {
            // When nothing is cached, result keeps its default of null, which is what callers
            // receive.
            _assemblyDirectoryToManifestCache.TryGetValue(directory, out var result);

            return result;
        }
#pragma warning restore 1591
    }
}
