/*
 * Reports which driver packages a PXI system-model item depends on, each with a minimum required
 * version. A fixed pair of required packages is matched once, when the type loads, with default
 * package info carrying a fixed minimum version. On each request the item's catalog metadata is
 * fetched, and for each package a version recorded in that metadata replaces the default. The
 * message for a missing support package is never overridden.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.Platform.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    internal class PxiHardwareDriverService : IHardwareDriverService
    {
        static private readonly PartialPackageInfo[] _requiredPackages = new[]
        {
            new PartialPackageInfo("ni-pxiplatformservices", LocalizedStrings.PxiPSPackageDisplayName),
            new PartialPackageInfo("ni-pxiplatformservices-runtime", LocalizedStrings.PxiPSRuntimePackageDisplayName)
        };

        // Basic list of associated packages with a default version.
        static private readonly IDictionary<PartialPackageInfo, HardwareDriverPackageInfo> _baseAssociatedPackages = _requiredPackages.ToDictionary(info => info, info => BuildPackageInfo(info, "17.5.1"));

        /// <summary>
        /// Equals is not overridden, so dictionary keys match by reference and are exactly the
        /// instances held in _requiredPackages.
        /// </summary>
        sealed private class PartialPackageInfo
        {
            public PartialPackageInfo(string packageName, string displayName)
            {
                PackageName = packageName;
                DisplayName = displayName;
            }

            public string PackageName { get; }
            public string DisplayName { get; }
        }

        /// <summary>
        /// Used both for the shared defaults and for versions read from metadata, so both paths
        /// produce package info with the same name and display name.
        /// </summary>
        private static HardwareDriverPackageInfo BuildPackageInfo(PartialPackageInfo info, string version)
        {
            return HardwareDriverPackageInfo
                .CreateBuilder(info.PackageName, info.DisplayName)
                .WithMinimumRequiredVersion(version)
                .Build();
        }

        /// <summary>
        /// The metadata lookup runs at once, but the per-package version checks in Select run only
        /// when the result is enumerated, and again on each enumeration.
        /// </summary>
        public IEnumerable<HardwareDriverPackageInfo> GetAssociatedDriverPackages(ISystemModelContent content)
        {
            var catalogItemName = CatalogItemUtilities.GetCatalogItemName(content);
            var metadata = content.Curator.Catalog.GetMetadata(catalogItemName);
            return _baseAssociatedPackages.Select(pair => GetPackageInfoFromMetadataOrDefault(metadata, pair.Key, pair.Value));
        }

        /// <summary>
        /// When metadata has no entry for this package name, the shared default instance is
        /// returned instead of a new one.
        /// </summary>
        private static HardwareDriverPackageInfo GetPackageInfoFromMetadataOrDefault(IMetadataDictionary metadata, PartialPackageInfo info, HardwareDriverPackageInfo defaultPackage)
        {
            var associatedPackageVersionMetadata = AssociatedPackageVersionMetadata.GetFrom(metadata, info.PackageName);
            return associatedPackageVersionMetadata != null ? BuildPackageInfo(info, associatedPackageVersionMetadata.MinimumRequiredVersion) : defaultPackage;
        }

        /// <summary>
        /// Always reports false with an empty message, so no message is ever overridden.
        /// </summary>
        public bool OverrideMessageForMissingSupportPackage(ISystemModelContent content, out string message)
        {
            message = string.Empty;
            return false;
        }
    }
}
