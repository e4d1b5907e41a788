/*
 * Exposes .productmap files as composition exports of IPackageMapComponent. UpdateMetadata loads
 * each file through XmlPackageMapPersistence at most once per service instance, keeps the loaded
 * object in a dictionary keyed by file path, and, when loading reported no exception, publishes
 * its root paths, qualified names and primitive ids as metadata flagged as not from an installed
 * package, with an empty package reference. GetExportCreator hands a component the cached loaded
 * object when there is one, and otherwise only the path, in which case the component loads the
 * file on its first lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.SourceMapping;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// <see cref="ICompositionService"/> capable of exporting <see cref="IPackageMapComponent"/> instances based off the information
    /// configured in the loaded .ProductMap file instances.
    /// </summary>
    [ExportDynamicComposition(typeof(ProductMapCompositionService), true, ".productmap")]
    [PartMetadata("ExportIdentifier", "{897D6B35-057D-497E-900F-DF1284269A30}")]
    public class ProductMapCompositionService : DynamicComposition
    {
        public const string ExportIdentifierKey = "{897D6B35-057D-497E-900F-DF1284269A30}";

        public override object GetExportCreator(string filePath, string providerId, IDictionary<string, object> metadata, ICompositionHost host)
        {
            XmlPackageMapPersistence packageMapPersistence;
            // A cache hit reuses the already parsed file; a miss leaves loading to the component's
            // first query.
            if (_loadedPackageMapFiles.TryGetValue(filePath, out packageMapPersistence))
            {
                return new PackageMapComponent(host, packageMapPersistence);
            }

            return new PackageMapComponent(host, filePath);
        }

        public override IEnumerable<Export> UpdateMetadata(string filePath, ICompositionHost compositionHost, IDynamicCompositionHost dynamicHost)
        {
            XmlPackageMapPersistence loadedPackageMapFile;
            // Entries are never removed, so later calls for the same path reuse the first load,
            // including one that failed; a failed load keeps producing no exports for that path.
            if (!_loadedPackageMapFiles.TryGetValue(filePath, out loadedPackageMapFile))
            {
                loadedPackageMapFile = XmlPackageMapPersistence.CreateFromComponentDescriptionFile(filePath);
                _loadedPackageMapFiles[filePath] = loadedPackageMapFile;
            }

            var result = new List<Export>();
            // A load that recorded an exception yields an empty list and nothing is registered
            // with the dynamic host.
            if (loadedPackageMapFile.LoadException == null)
            {
                // The lists are copied to arrays at this point, and the package reference is left
                // empty because these exports are not marked as installed packages.
                var metadata = PackageMapComponentMetadataView.CreateMetadataDictionary(
                    loadedPackageMapFile.RootSourcePaths.Select(path => path.LVPathToString()).ToArray(),
                    loadedPackageMapFile.SourceQualifiedNames.ToArray(),
                    loadedPackageMapFile.SourcePrimitiveIds.ToArray(),
                    false /* fromInstalledPackage */, filePath, String.Empty);
                dynamicHost.AddDynamicCompositionCacheExport(typeof (ProductMapCompositionService).FullName, filePath,
                    PackageMapComponentMetadataView.PackageMapProviderIdentifier,
                    PackageMapComponentMetadataView.ExportType, metadata);
                result.Add(new Export(PackageMapComponentMetadataView.ExportType, metadata,
                    () =>
                        GetExportCreator(filePath, PackageMapComponentMetadataView.PackageMapProviderIdentifier,
                            metadata, compositionHost)));
            }

            return result;
        }

        /// <summary>
        /// Implementation of <see cref="IPackageMapComponent"/> that will provide source mapping services
        /// through the information contained in a given .productmap file.
        /// </summary>
        private class PackageMapComponent : IPackageMapComponent
        {
            /// <summary>
            /// Used on a cache hit; the component never reloads, since EnsurePackageMapLoaded only
            /// loads when this field is null.
            /// </summary>
            public PackageMapComponent(ICompositionHost host, XmlPackageMapPersistence packageMapPersistence)
            {
                _host = host;
                _packageMapPersistence = packageMapPersistence;
                _packageMapFilePath = null;
            }

            /// <summary>
            /// Used on a cache miss; the file is loaded by EnsurePackageMapLoaded on the first
            /// query.
            /// </summary>
            public PackageMapComponent(ICompositionHost host, string packageMapFilePath)
            {
                _host = host;
                _packageMapPersistence = null;
                _packageMapFilePath = packageMapFilePath;
            }

            private void EnsurePackageMapLoaded()
            {
                if (_packageMapPersistence == null)
                {
                    // After this assignment the field is non-null, so later queries skip loading.
                    _packageMapPersistence = XmlPackageMapPersistence.CreateFromComponentDescriptionFile(_packageMapFilePath);
                }
            }

            public IEnumerable<string> FindSourcePathMappings(NationalInstruments.Conversion.Classic.LVPath sourcePath)
            {
                // Only pseudopaths and rooted paths are looked up; any other path returns empty
                // before the file is loaded.
                if (!sourcePath.IsPseudopath() && !LVPathHelper.IsPathRooted(sourcePath))
                    return Enumerable.Empty<string>();

                EnsurePackageMapLoaded();
                return _packageMapPersistence.FindFilePathMappings(sourcePath);
            }

            public IEnumerable<string> FindQualifiedNameMappings(Core.QualifiedName qualifiedName)
            {
                EnsurePackageMapLoaded();
                // Qualified names are answered from the refnum type mappings only.
                return _packageMapPersistence.FindRefnumTypeMappings(qualifiedName);
            }

            public IEnumerable<string> FindSourcePrimitiveIdMappings(NationalInstruments.Conversion.Classic.Heap.PrimitiveId sourcePrimitiveId)
            {
                EnsurePackageMapLoaded();
                return _packageMapPersistence.FindPrimitiveIdMappings(sourcePrimitiveId);
            }

            private readonly ICompositionHost _host;
            private XmlPackageMapPersistence _packageMapPersistence;
            private readonly string _packageMapFilePath;
        }

        /// <summary>
        /// Filled by UpdateMetadata and read by GetExportCreator, so the export's component can
        /// share the same parsed file.
        /// </summary>
        private readonly Dictionary<string, XmlPackageMapPersistence> _loadedPackageMapFiles = new Dictionary<string, XmlPackageMapPersistence>();
    }
}
