/*
 * Gives the driver packages that a PXI system model item needs: a development package and a
 * runtime package for PXI platform services. Each package has a default entry with a fixed minimum
 * version, built once when the type loads. When the item's catalog metadata holds a version entry
 * for that package name, that minimum version takes the place of the default; otherwise the
 * default entry is returned.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    internal class PxiRequiredSoftwareService : RequiredSoftwareService
    {
        /// <inheritdoc />
        public override IEnumerable<HardwareDriverPackageInfo> GetAssociatedPackages(ISystemModelContent content)
        {
            // The content's catalog item name is used to look up its metadata, so both overloads
            // give the same result for the same item.
            var name = content.GetCatalogItemName();
            var metadata = content.Curator.Catalog.GetMetadata(name);

            return GetAssociatedPackages(metadata);
        }

        /// <inheritdoc />
        public override IEnumerable<HardwareDriverPackageInfo> GetAssociatedPackages(CatalogMetadata metadata)
        {
            // One result is produced for each of the two required packages, so the sequence always
            // has two entries.
            return _baseAssociatedPackages.Select(pair => GetPackageInfoFromMetadataOrDefault(metadata, pair.Key, pair.Value));
        }

        private static HardwareDriverPackageInfo GetPackageInfoFromMetadataOrDefault(IMetadataDictionary metadata, PartialPackageInfo info, HardwareDriverPackageInfo defaultPackage)
        {
            var versionMetadata = AssociatedPackageVersionMetadata.GetFrom(metadata, info.PackageName);
            // Only the minimum version comes from metadata; the package name, display name and
            // runtime flag always come from the partial info.
            return versionMetadata == null ?
                defaultPackage :
                BuildPackageInfo(info, versionMetadata.MinimumRequiredVersion);
        }

        private static HardwareDriverPackageInfo BuildPackageInfo(PartialPackageInfo info, string version)
        {
            return HardwareDriverPackageInfo.CreateBuilder(info.PackageName, info.DisplayName)
                .WithMinimumRequiredVersion(version)
                .AsRuntimeOnly(info.TargetType == PackageTargetType.Runtime)
                .Build();
        }

        private static readonly PartialPackageInfo[] _requiredPackages = new[]
        {
            new PartialPackageInfo("ni-pxiplatformservices", LocalizedStrings.PxiPSPackageDisplayName, PackageTargetType.Development),
            new PartialPackageInfo("ni-pxiplatformservices-runtime", LocalizedStrings.PxiPSRuntimePackageDisplayName, PackageTargetType.Runtime),
        };

        /// <summary>
        /// The partial infos are the dictionary keys; the class does not override equality, so keys
        /// match by reference.
        /// </summary>
        private static readonly IDictionary<PartialPackageInfo, HardwareDriverPackageInfo> _baseAssociatedPackages =
            _requiredPackages.ToDictionary(info => info, info => BuildPackageInfo(info, "17.5.1"));

        private sealed class PartialPackageInfo
        {
            public PartialPackageInfo(string packageName, string displayName, PackageTargetType targetType)
            {
                PackageName = packageName;
                DisplayName = displayName;
                TargetType = targetType;
            }
            public string PackageName { get; }
            public string DisplayName { get; }
            public PackageTargetType TargetType { get; }
        }
    }
}
