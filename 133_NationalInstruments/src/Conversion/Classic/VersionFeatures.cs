using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Data structure for features supported at a particular version number.
    /// Adding properties here may cause performance issues:
    /// Each time we call IsSupportedVersion, a new Version object is created.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification="Instances of th")]
    public sealed class VersionFeatures
    {
        /// <summary>
        /// Gets the supported version.
        /// </summary>
        public LabVIEWVersion Version { get; }

        /// <summary>
        /// Versions below 17.0 release are reported as unsupported.
        /// </summary>
        public static uint MinimumSupportedMajorVersionNumber => 17;

        /// <summary>
        /// Follows the clock: the two-digit year of next year, e.g. a clock in year 2030 gives 31.
        /// </summary>
        public static uint MaximumSupportedMajorVersionNumber => (uint)((DateTime.Now.Year + 1) % 100);

        public static LabVIEWVersion MinimumSupportedLabVIEWVersion => new LabVIEWVersion(MinimumSupportedMajorVersionNumber, 0u, 0u, LabVIEWVersion.ReleaseStage.Release, 0u);

        /// <summary>
        /// States whether the given version is supported by this converter or not.
        /// </summary>
        public bool IsSupportedVersion => Version >= MinimumSupportedLabVIEWVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="VersionFeatures"/> class.
        /// </summary>
        /// <param name="versionNumber">The version.</param>
        public VersionFeatures(LabVIEWVersion versionNumber)
        {
            Version = versionNumber;
        }

        /// <summary>
        /// States whether the version of LabVIEW supports error ranges for case structures.
        /// </summary>
        public bool CaseStructureSupportsErrorRanges => Version >= new LabVIEWVersion(19, 0, 0, LabVIEWVersion.ReleaseStage.Development, 0);

        /// <summary>
        /// States whether the version has no interface assumptions and will always save the interface for
        /// UDClassVIAPIData.
        /// </summary>
        public bool UDClassVIAPISaveInfoContainsInheritanceInterfaceAssumptions => Version >= new LabVIEWVersion(20, 0, 0, LabVIEWVersion.ReleaseStage.Development, 0x5c);
    }
}
