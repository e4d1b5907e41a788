using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.PackageManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Sums up driver packages as one status, the messages to show, and the installed store
    /// packages to link.
    /// </summary>
    internal class HardwareDriverDetails
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareDriverDetails"/> class.
        /// </summary>
        /// <param name="status">The status.</param>
        public HardwareDriverDetails(HardwareDriverStatus status)
            : this(status, Enumerable.Empty<string>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareDriverDetails"/> class.
        /// </summary>
        /// <param name="status">The status of the driver</param>
        /// <param name="messages">Any messages that should be passed to the user.</param>
        public HardwareDriverDetails(HardwareDriverStatus status, IEnumerable<string> messages)
        {
            // Messages is kept as passed and is not copied.
            Status = status;
            Messages = messages;
            // These constructors never report store packages, so the set stays empty.
            InstalledStorePackageDetails = Enumerable.Empty<HardwareDriverPackageInfo>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareDriverDetails"/> class.
        /// </summary>
        /// <param name="packageDetails">All of the packages</param>
        /// <param name="installedPackages">All installed packages.</param>
        public HardwareDriverDetails(IEnumerable<HardwareDriverPackageDetails> packageDetails, IEnumerable<Package> installedPackages)
        {
            Verifier.VerifyArgumentIsNotNull(packageDetails, nameof(packageDetails));

            // filter out optional packages for status calulcation.
            var coreDetails = packageDetails.Where(p => p.Status != HardwareDriverStatus.OptionalNotInstalled);
            // Optional packages that are not installed are left out, so they never lower the
            // status.
            Status = UpdateStatus(coreDetails);

            // if the everything is installed we want to show the store link for any group of packages which should result in a store install.
            var overlappingDetails = Status == HardwareDriverStatus.Success
                ? coreDetails.Where(x => IsStoreProduct(x, installedPackages))
                : Enumerable.Empty<HardwareDriverPackageDetails>();
            
            // show the groups of package details we care about for our store link
            IEnumerable<HardwareDriverPackageDetails> details = overlappingDetails.Any() ? overlappingDetails : coreDetails;

            // ToHashSet drops duplicate messages, so packages sharing a message show it once.
            Messages = details.Select(p => p.Message).ToHashSet();
            // Empty unless the status is Success and at least one core package is a store product.
            InstalledStorePackageDetails = overlappingDetails.Select(p => p.PackageInfo).ToHashSet();
        }

        /// <summary>
        /// Gets the status of the HardwareDriverDetails group.
        /// </summary>
        public HardwareDriverStatus Status { get; }

        /// <summary>
        /// Gets any messages which should be passed to the user.
        /// </summary>
        public IEnumerable<string> Messages { get; }

        /// <summary>
        /// Gets any details which correspond to installed store packages.
        /// </summary>
        public IEnumerable<HardwareDriverPackageInfo> InstalledStorePackageDetails { get; }

        /// <summary>
        /// The last non-Success status wins; with no packages, or all Success, the result is
        /// Success. For example Success, A, Success, B gives B.
        /// </summary>
        private HardwareDriverStatus UpdateStatus(IEnumerable<HardwareDriverPackageDetails> packageDetails)
        {
            var status = HardwareDriverStatus.Success;

            foreach (var packageDetail in packageDetails)
            {
                if (packageDetail.Status != HardwareDriverStatus.Success)
                {
                    status = packageDetail.Status;
                }
            }

            return status;
        }

        /// <summary>
        /// Throws if the package is not among installedPackages, because First is used. Only called
        /// once the status is Success.
        /// </summary>
        private bool IsStoreProduct(HardwareDriverPackageDetails packageDetails, IEnumerable<Package> installedPackages)
        {
            const string xbStoreProduct = "XB-StoreProduct";
            const string yesValue = "yes";

            var package = new PackageAttributeFilter(p => p.PackageName, packageDetails.PackageInfo.PackageName.ToEnumerable())
                .Filter(installedPackages)
                .First();

            // True only when the first XB-StoreProduct value is "yes", ignoring case; a missing
            // attribute gives false.
            return string.Equals(PackageConverter.GetValuesOrEmpty(package.Attributes, xbStoreProduct).FirstOrDefault(), yesValue, StringComparison.OrdinalIgnoreCase);
        }
    }
}
