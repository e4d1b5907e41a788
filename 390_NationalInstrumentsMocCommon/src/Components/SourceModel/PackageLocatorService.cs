using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using StringComparer = System.StringComparer;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    [Export(typeof(IPackageLocator))]
    public class PackageLocatorService : IPackageLocator
    {
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Filled on the first GetAllInstalledPackages call and never refreshed, so install
        /// locations added to the host later are not seen by this instance.
        /// </summary>
        private HashSet<string> _installLocations;
        private void TraverseAddonsDirectoryHelper(string currentDirectory, List<string> currentPackageInfo, HashSet<string> addons)
        {
            currentPackageInfo.Add(LongPath.GetFileName(currentDirectory));
            var uriElementCount = AbstractedPackageReference.UriElementCount;
            if (currentPackageInfo.Count == uriElementCount)
            {
                //If we are at the maximum depth and have found a package then we get it's URI.
                if (LongPathDirectory.EnumerateFiles(currentDirectory, "*.niaddon").Any())
                {
                    var stringBuilder = new StringBuilder("ref:/");
                    foreach (var pair in currentPackageInfo)
                    {
                        stringBuilder.Append("/");
                        stringBuilder.Append(pair);
                    }
                    addons.Add(stringBuilder.ToString());
                }
            }
            else
            {
                foreach (var directory in LongPathDirectory.EnumerateDirectories(currentDirectory))
                {
                    TraverseAddonsDirectoryHelper(LongPath.Combine(currentDirectory, directory), currentPackageInfo, addons);
                }
            }
            // Pops this level's name so the shared list again describes the caller's path; without
            // it, sibling directories would inherit extra segments and never match the depth
            // check.
            currentPackageInfo.RemoveAt(currentPackageInfo.Count - 1);
        }

        private void TraverseAddonsDirectory(string rootDirectory, HashSet<string> addons)
        {
            // A missing install directory contributes no packages instead of throwing.
            if (!LongPathDirectory.Exists(rootDirectory))
            {
                return;
            }

            foreach (var directory in LongPathDirectory.EnumerateDirectories(rootDirectory))
            {
                // Each top-level subdirectory starts a fresh list, so the install root's own name
                // never appears in the URI.
                TraverseAddonsDirectoryHelper(LongPath.Combine(rootDirectory, directory), new List<string>(), addons);
            }
        }

        private HashSet<string> GetAllInstalledPackages()
        {
            if (_installLocations == null)
            {
                _installLocations = Host.GetAddonLocations().ToHashSet();
            }

            // Rebuilt on every call, unlike _installLocations.
            var uniqueLocations = GetUniqueComponentLocations(Host);
            var packages = new HashSet<string>();

            foreach (var installLocation in _installLocations)
            {
                // The lookup uses the dictionary's default comparer, so the install path must
                // equal a component RootPath exactly, including case, to use the indexed file
                // list.
                if (uniqueLocations.TryGetValue(installLocation, out var location))
                {
                    if (location.TryGetPathsForExtension(".niaddon",
                        out IReadOnlyList<string> addons))
                    {
                        foreach (var addon in addons)
                        {
                            var package = ConvertAbsolutePathToPackageReference(addon, location);
                            // An add-on path that cannot be turned into a URI is dropped; it is
                            // logged only when the malformed-file toggle is on.
                            if (string.IsNullOrEmpty(package))
                            {
                                if (ComponentEditorFeatureToggles.IsReportMalformedPackageFilesEnabled)
                                {
                                    Log.ReportErrorInternal(2386210374, $"Package locator found invalid addon path: {addon}");
                                }
                            }
                            else
                            {
                                packages.Add(package);
                            }
                        }
                    }
                }
                else
                {
                    // With no matching component location, the packages are found by walking the
                    // directory tree instead.
                    TraverseAddonsDirectory(installLocation, packages);
                }
            }

            return packages;
        }

        /// <summary>
        /// Collapses component locations that share a RootPath into one entry per root. A recursive
        /// location replaces a non-recursive one with the same root; otherwise the first one seen
        /// is kept.
        /// </summary>
        private static Dictionary<string, ComponentLocation> GetUniqueComponentLocations(ICompositionHost host)
        {
            var uniqueLocations = new Dictionary<string, ComponentLocation>(); //RootPath : Location with most files

            foreach (var location in host.ComponentDirectories)
            {
                if (!uniqueLocations.TryGetValue(location.RootPath, out var currentLocation))
                {
                    uniqueLocations.Add(location.RootPath, location);
                }
                else if (DoesNewLocationIncludeMoreFiles(location, currentLocation))
                {
                    uniqueLocations[location.RootPath] = location;
                }
            }

            return uniqueLocations;
        }

        private static bool DoesNewLocationIncludeMoreFiles(ComponentLocation newLocation, ComponentLocation currentLocation)
        {
            // True only for a recursive location replacing a non-recursive one, so two locations
            // of equal recursiveness never displace each other.
            return newLocation.Recursive && !currentLocation.Recursive;
        }

        /// <summary>
        /// Converts a file path to a package URI string. If the conversion is not successful it returns string.Empty.
        /// </summary>
        public static string ConvertAbsolutePathToPackageReference(string addonFilePath, ComponentLocation componentLocation)
        {
            if (AddonFileLocatorDynamicComposition.TryGetUriPartsFromFilePath(addonFilePath, componentLocation, out string[] uriParts))
            {
                return "ref://" + string.Join("/", uriParts);
            }

            return string.Empty;
        }

        public IEnumerable<AbstractedPackageReference> GetInstalledPackages(PackageSearchLocation searchLocations)
        {
            // The set removes duplicate references, according to AbstractedPackageReference's own
            // equality.
            var packages = new HashSet<AbstractedPackageReference>();

            if (PackageManagementFeatureToggles.IsRelativeFilePackageEnabled)
            {
                var uniqueLocations = GetUniqueComponentLocations(Host);
                var uniqueLocationValues = uniqueLocations.Values;
                var locators = Host.GetExports<AddonFileLocator, IAddonFileLocatorMetadata>().Select(locator => locator.Value);
                foreach (var locator in locators)
                {
                    // A locator counts as installed only if its add-on file path appears, compared
                    // ignoring case, among the ".niaddon" paths indexed by some component
                    // location.
                    if (IsPackageInComponentLocations(locator.AddonFilePath, uniqueLocationValues))
                    {
                        packages.Add(locator.PackageReference);
                    }
                }
            }
            else
            {
                foreach (var package in GetAllInstalledPackages())
                {
                    // URI strings that do not parse are skipped without notice.
                    if (AbstractedPackageReference.TryParse(package, out var abstractedPackageReference))
                    {
                        packages.Add(abstractedPackageReference);
                    }
                }
            }

            return packages;
        }

        public bool IsPackageInstalled(string package)
        {
            // Recomputes the whole package list on each call and compares URIs ignoring case.
            return GetPackagesToCheckForMatch().Contains(package, StringComparer.OrdinalIgnoreCase);
        }

        private IEnumerable<string> GetPackagesToCheckForMatch()
        {
            if (PackageManagementFeatureToggles.IsRelativeFilePackageEnabled)
            {
                return GetInstalledPackages(PackageSearchLocation.All).Select(p => p.Uri);
            }
            else
            {
                var allInstalledPackages = GetAllInstalledPackages();
                return allInstalledPackages;
            }

        }

        private bool IsPackageInComponentLocations(string packageFilePath, IEnumerable<ComponentLocation> locationsToCheck)
        {
            return locationsToCheck.Any(location => IsPackageInComponentLocation(packageFilePath, location));
        }

        private bool IsPackageInComponentLocation(string packageFilePath, ComponentLocation locationToCheck)
        {
            // A location that cannot report its ".niaddon" paths is treated as not containing the
            // package.
            return locationToCheck.TryGetPathsForExtension(".niaddon",
                       out IReadOnlyList<string> addons)
                   && addons.Contains(packageFilePath, StringComparer.OrdinalIgnoreCase);
        }
    }
}
