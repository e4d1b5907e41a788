/*
 * Answers which packages provide a given file path, qualified name or primitive id by filtering
 * every imported IPackageMapComponent export on its metadata, and only then reading the lazy Value
 * to ask that component for package references. Because the metadata test runs first, components
 * whose summaries cannot match are never created. Every method returns a deferred LINQ sequence
 * that is re-evaluated each time it is enumerated. The extension methods at the end wrap each
 * package reference in a NextGenFileDependency.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Type that queries <see cref="ICompositionHost"/> instances for instances of <see cref="IPackageMapComponent"/> that in turn
    /// provide mapping data capable of finding FilePath or QualifiedName mappings.
    /// </summary>
    [Export(typeof(PackageMappingManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PackageMappingManager
    {
        [Import]
        public ICompositionHost Host { get; set; }

        [ImportMany]
        public IEnumerable<Lazy<IPackageMapComponent, IPackageMapComponentMetadata>> PackageMapComponents { get; set; }

        internal IEnumerable<string> FindFilePathMappings(LVPath path)
        {
            // The path is compared as a string against each root with a case-insensitive prefix
            // test, so a root C:\A selects c:\a\b\x.vi; the selected component then runs its own
            // exact lookup.
            string pathString = LVPathHelper.LVPathToString(path);
            return PackageMapComponents.Where(lazyImport =>
                {
                    var sourcePaths = lazyImport.Metadata.RootSourcePaths;
                    // A component with no root paths in its metadata is never asked about paths.
                    if (null == sourcePaths)
                        return false;
                    return sourcePaths.Any(rootSourcePath => pathString.StartsWith(rootSourcePath, StringComparison.OrdinalIgnoreCase));
                })
                .SelectMany(component => component.Value.FindSourcePathMappings(path));
        }

        internal IEnumerable<string> FindQualifiedNameMappings(QualifiedName qualifiedName)
        {
            var results = FindQualifiedNameMappingsInternal(qualifiedName);

            // When the name uses a packed library namespace, matches for the equivalent
            // library-namespace form are appended to the first set; duplicates between the two
            // sets are kept.
            if (qualifiedName.ContainsPackedLibraryNamespace())
                results = results.Concat(FindQualifiedNameMappingsInternal(qualifiedName.ReplacePackedLibraryNamespaceWithLibraryNamespace()));

            return results;
        }

        private IEnumerable<string> FindQualifiedNameMappingsInternal(QualifiedName qualifiedName)
        {
            return PackageMapComponents.Where(lazyImport =>
                {
                    var sourceQualifiedNames = lazyImport.Metadata.SourceQualifiedNames;
                    if (null == sourceQualifiedNames)
                        return false;
                    // Metadata acts as a cheap pre-filter; only components listing the exact name
                    // are realized and queried.
                    return sourceQualifiedNames.Contains(qualifiedName);
                })
                .SelectMany(export => export.Value.FindQualifiedNameMappings(qualifiedName));
        }

        internal IEnumerable<string> FindPrimitiveIdMappings(PrimitiveId primitiveId)
        {
            return PackageMapComponents.Where(lazyImport =>
                {
                    var sourcePrimitiveIds = lazyImport.Metadata.SourcePrimitiveIds;
                    if (null == sourcePrimitiveIds)
                        return false;
                    return sourcePrimitiveIds.Contains(primitiveId);
                })
                .SelectMany(component => component.Value.FindSourcePrimitiveIdMappings(primitiveId));
        }

        /// <summary>
        /// Returns the mapping file path of every installed-package export whose package reference
        /// provides the same package as the one given; the product map exports set
        /// FromInstalledPackage to false and never appear here.
        /// </summary>
        internal IEnumerable<LVPath> FindMappingFilePaths(string packageReference)
        {
            var abstractedPackageReference = new AbstractedPackageReference(packageReference);

            return PackageMapComponents.Where(
                lazyImport => lazyImport.Metadata.FromInstalledPackage && abstractedPackageReference.DoesProvideSame(lazyImport.Metadata.PackageReference))
                .Select(lazyImport => LVPathHelper.CreateLVPath(lazyImport.Metadata.FilePath));
        }
    }

    public static class PackageMappingManagerExtensions
    {
        /// <summary>
        /// Path-based dependencies carry QualifiedName.Empty, while the overload below records the
        /// name that was looked up.
        /// </summary>
        public static IEnumerable<NextGenFileDependency> CreatePackageDependencies(this PackageMappingManager packageMappingManager, LVPath path)
        {
            return packageMappingManager.FindFilePathMappings(path)
                .Select(packageReference => new NextGenFileDependency(packageReference, QualifiedName.Empty));
        }

        public static IEnumerable<NextGenFileDependency> CreatePackageDependencies(this PackageMappingManager packageMappingManager, QualifiedName qualifiedName)
        {
            return packageMappingManager.FindQualifiedNameMappings(qualifiedName)
                .Select(packageReference => new NextGenFileDependency(packageReference, qualifiedName));
        }
    }
}
