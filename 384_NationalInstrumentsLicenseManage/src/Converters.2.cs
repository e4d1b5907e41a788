/*
 * Maps the objects that the interaction layer returns (VLA policy results, package info, versions,
 * serial numbers and components) into the public types. Each field is copied across in turn, and
 * nested versions and statuses are converted through sibling helpers of the same partial class, so
 * each public object is built in one call.
 */
using System;
using IC = NationalInstruments.LicenseManagement.ClientInteraction;

namespace NationalInstruments.LicenseManagement
{
    internal static partial class Converters
    {
        /// <summary>
        /// The status is converted first through ToVlaPolicyStatus, so a status this library does
        /// not know becomes Failure. Server name, policy version, integer result and string result
        /// pass through unchanged.
        /// </summary>
        public static VlaPolicyResult ToVlaPolicyResult(this IC.VlaPolicyResult vlaPolicyResult)
        {
            var policyStatus = vlaPolicyResult.Status.ToVlaPolicyStatus();
            return new VlaPolicyResult(vlaPolicyResult.ServerName, vlaPolicyResult.ServerPolicyVersion, vlaPolicyResult.ResultInt, vlaPolicyResult.ResultString, policyStatus);
        }

        /// <summary>
        /// The nested package version is converted with ToPublicVersion, while the product and
        /// display names are copied as they are.
        /// </summary>
        public static PackageInfo ToPackageInfo(this IC.PackageInfo packageInfo)
        {
            return new PackageInfo(
                packageInfo.PackageName,
                packageInfo.PackageVersion.ToPublicVersion(),
                packageInfo.ProductName,
                packageInfo.DisplayName);
        }

        /// <summary>
        /// This is the inverse of ToInternalVersion. Both copy exactly Major, Minor and Tiny, so a
        /// round trip of 2.1.3 gives back 2.1.3.
        /// </summary>
        public static Version ToPublicVersion(this IC.Version version)
        {
            return new Version(version.Major, version.Minor, version.Tiny);
        }

        /// <summary>
        /// The public constructor takes the version second. ToInternalSerialNumberInfo reads it
        /// back through LicenseVersion, so these two conversions must agree on that argument order.
        /// </summary>
        public static SerialNumberInfo ToSerialNumberInfo(this IC.SerialNumberInfo serialNumberInfo)
        {
            return new SerialNumberInfo(serialNumberInfo.LicenseName, serialNumberInfo.Version.ToPublicVersion(), serialNumberInfo.SerialNumber, serialNumberInfo.ProductDisplayName);
        }

        /// <summary>
        /// ComponentVersion is passed through as is, with no version conversion.
        /// </summary>
        public static ComponentInfo ToComponentInfo(this IC.ComponentInfo componentInfo)
        {
            return new ComponentInfo(componentInfo.ComponentName, componentInfo.ComponentVersion);
        }

        /// <summary>
        /// A status outside the four named values falls to the default and is reported as Failure.
        /// </summary>
        public static VlaPolicyStatus ToVlaPolicyStatus(this IC.VlaPolicyStatus vlaPolicyStatus)
        {
            switch (vlaPolicyStatus)
            {
                case IC.VlaPolicyStatus.Failure:
                    return VlaPolicyStatus.Failure;
                case IC.VlaPolicyStatus.NotSupported:
                    return VlaPolicyStatus.NotSupported;
                case IC.VlaPolicyStatus.Success:
                    return VlaPolicyStatus.Success;
                case IC.VlaPolicyStatus.Timeout:
                    return VlaPolicyStatus.Timeout;
                default:
                    return VlaPolicyStatus.Failure;
            }
        }
    }
}
