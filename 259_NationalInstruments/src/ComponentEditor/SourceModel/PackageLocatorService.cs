using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Service that queries for packages.
    /// </summary>
    [Export(typeof(IPackageLocator))]
    public class PackageLocatorService : IPackageLocator
    {
        /// <summary>
        /// CompositionHost
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        private HashSet<string> _installLocations;

        /// <summary>
        /// currentPackageInfo acts as a stack of directory names from the top-level folder down.
        /// Each call pushes its own name and pops it at the end, so sibling branches can share one
        /// list.
        /// </summary>
        private void TraverseAddonsDirectoryHelper(string currentDirectory, List<string> currentPackageInfo, HashSet<string> addons)
        {
            currentPackageInfo.Add(LongPath.GetFileName(currentDirectory));
            if (currentPackageInfo.Count == AbstractedPackageReference.UriElementCount)
            {
                if (LongPathDirectory.EnumerateFiles(currentDirectory, "*.niaddon").Any())
                {
                    var sb = new StringBuilder("ref:/");
                    foreach (var uriElement in currentPackageInfo)
                    {
                        sb.Append("/");
                        sb.Append(uriElement);
                    }

                    addons.Add(sb.ToString());
                }
            }
            else
            {
                foreach (var child in LongPathDirectory.EnumerateDirectories(currentDirectory))
                {
                    TraverseAddonsDirectoryHelper(LongPath.Combine(currentDirectory, child), currentPackageInfo, addons);
                }
            }

            // The pop matches the push at the start of the method, which keeps the list at the
            // caller's depth on return.
            currentPackageInfo.RemoveAt(currentPackageInfo.Count - 1);
        }

        private void TraverseAddonsDirectory(string rootDirectory, HashSet<string> addons)
        {
            if (LongPathDirectory.Exists(rootDirectory))
            {
                foreach (var dir in LongPathDirectory.EnumerateDirectories(rootDirectory))
                {
                    TraverseAddonsDirectoryHelper(LongPath.Combine(rootDirectory, dir), new List<string>(), addons);
                }
            }
        }

        private HashSet<string> GetAllInstalledPackages()
        {
            // Manually traversing the Addons directory is expensive, so install locations that are known
            // component directories are answered from the component directory's file index, and only the
            // remaining install locations are traversed manually.
            if (_installLocations == null)
            {
                // The cache is filled once, so later changes to the host's add-on locations are
                // not seen by this instance.
                _installLocations = Host.GetAddonLocations().ToHashSet();
            }

            // Component directories are read again on every call. ToDictionary throws if two of
            // them share a RootPath, and install locations match keys only by exact string
            // equality.
            var rootDirectoryComponentLocations = Host.ComponentDirectories.ToDictionary(componentLocation => componentLocation.RootPath);

            var results = new HashSet<string>();
            foreach (var location in _installLocations)
            {
                if (rootDirectoryComponentLocations.TryGetValue(location, out var componentLocation))
                {
                    if (componentLocation.TryGetPathsForExtension(".niaddon", out var addonLocations))
                    {
                        results.AddRange(addonLocations.Select(addon => ConvertAbsolutePathToPackageReference(addon, location)));
                    }
                }
                else
                {
                    TraverseAddonsDirectory(location, results);
                }
            }

            return results;
        }

        private static string ConvertAbsolutePathToPackageReference(string absolutePath, string rootPath)
        {
            var packagePath = absolutePath.Substring(rootPath.Length + 1);
            return "ref://" + LongPath.GetDirectoryName(packagePath).Replace('\\', '/');
        }

        /// <inheritdoc/>
        public IEnumerable<AbstractedPackageReference> GetInstalledPackages(PackageSearchLocation searchLocations)
        {
            // This parameter is ignored.
            foreach (var package in GetAllInstalledPackages())
            {
                if (AbstractedPackageReference.TryParse(package, out var reference))
                {
                    yield return reference;
                }
            }
        }

        /// <inheritdoc/>
        public bool IsPackageInstalled(string package)
        {
            // The whole package set is rebuilt for each query, and the match is an exact,
            // case-sensitive string comparison.
            return GetAllInstalledPackages().Contains(package);
        }
    }
}
