using System.Collections.Generic;
using System.Linq;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Works out which of a part's driver packages are installed (written new from its caller, the driver details cache
    /// of HardwareDriverDataCacheFactory): the installed packages that list one of the part's hardware support strings
    /// in their hardware support, and the packages the part's driver service names, each compared with the installed
    /// packages by name and minimum version.
    /// </summary>
    internal sealed class HardwareDriverPackageManager
    {
        private readonly IReadOnlyList<string> _supportStrings;
        private readonly IReadOnlyList<Package> _installedPackages;
        private readonly List<HardwareDriverPackageInfo> _additionalPackages = new List<HardwareDriverPackageInfo>();

        public HardwareDriverPackageManager(IEnumerable<string> supportStrings, IEnumerable<Package> installedPackages)
        {
            _supportStrings = supportStrings.ToList();
            _installedPackages = installedPackages.ToList();
        }

        /// <summary>
        /// Adds packages the part needs besides those its support strings find.
        /// </summary>
        public void AddAdditionalPackages(IEnumerable<HardwareDriverPackageInfo> packages)
        {
            _additionalPackages.AddRange(packages);
        }

        /// <summary>
        /// The state of each package: one entry per installed package that supports the part (none installed: one
        /// entry saying its support is not installed, where the part has support strings), then one per additional package.
        /// </summary>
        public IEnumerable<RequiredSoftwarePackageDetails> GetPackageDetails()
        {
            var details = new List<RequiredSoftwarePackageDetails>();
            if (_supportStrings.Count > 0)
            {
                var supportingPackages = _installedPackages
                    .Where(p => p.HardwareSupport.Intersect(_supportStrings).Any())
                    .ToList();
                if (supportingPackages.Count == 0)
                {
                    details.Add(RequiredSoftwarePackageDetails.NotInstalled());
                }
                details.AddRange(supportingPackages.Select(p => RequiredSoftwarePackageDetails.Installed(
                    HardwareDriverPackageInfo.CreateBuilder(p.PackageName, p.DisplayName)
                        .WithDisplayVersion(DisplayVersionOf(p))
                        .WithPackageVersion(p.PackageVersion)
                        .Build())));
            }

            foreach (var packageInfo in _additionalPackages)
            {
                var installed = _installedPackages.FirstOrDefault(p => p.PackageName == packageInfo.PackageName);
                if (installed == null)
                {
                    details.Add(RequiredSoftwarePackageDetails.NotInstalled(packageInfo));
                }
                else if (packageInfo.MinimumRequiredVersion != null && installed.PackageVersion < packageInfo.MinimumRequiredVersion)
                {
                    details.Add(RequiredSoftwarePackageDetails.NotMinimumRequiredVersion(WithInstalledVersion(packageInfo, installed)));
                }
                else
                {
                    details.Add(RequiredSoftwarePackageDetails.Installed(WithInstalledVersion(packageInfo, installed)));
                }
            }
            return details;
        }

        /// <summary>
        /// The installed package's display version as the package info takes it: the info shortens a version of more than
        /// three parts, which it must read as a package version; an older-style text it can't read (a revision in
        /// parentheses) is left out.
        /// </summary>
        private static string DisplayVersionOf(Package package)
        {
            var displayVersion = package.DisplayVersion;
            return displayVersion.Count(c => c == '.') > 2 && !PackageVersion.IsValid(displayVersion) ? null : displayVersion;
        }

        /// <summary>
        /// The package's info with the installed package's version, which the details' messages show.
        /// </summary>
        private static HardwareDriverPackageInfo WithInstalledVersion(HardwareDriverPackageInfo packageInfo, Package installed)
        {
            var builder = HardwareDriverPackageInfo.CreateBuilder(packageInfo.PackageName, packageInfo.DisplayName)
                .WithDisplayVersion(DisplayVersionOf(installed))
                .AsRequired(packageInfo.Required)
                .AsRuntimeOnly(packageInfo.RuntimeOnly)
                .WithSupportedPlatforms(packageInfo.SupportedPlatforms)
                .WithPackageVersion(installed.PackageVersion);
            if (packageInfo.MinimumRequiredVersion != null)
            {
                builder = builder.WithMinimumRequiredVersion(packageInfo.MinimumRequiredVersion, packageInfo.MinimumDisplayVersion);
            }
            return builder.Build();
        }
    }
}
