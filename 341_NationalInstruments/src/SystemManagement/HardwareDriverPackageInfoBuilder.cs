using NationalInstruments.PackageManagement;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    ///     Interface for a <see cref="HardwareDriverPackageInfoBuilder"/>
    /// </summary>
    public abstract class HardwareDriverPackageInfoBuilder
    {
        /// <summary>
        ///     Builds a <see cref="HardwareDriverPackageInfo"/>.
        /// </summary>
        /// <returns>
        ///     The newly created <see cref="HardwareDriverPackageInfo"/>.
        /// </returns>
        public abstract HardwareDriverPackageInfo Build();

        /// <summary>
        ///     The friendly version to use when displaying the package information in the UI.
        /// </summary>
        /// <param name="displayVersion">
        ///     The friendly version to use when displaying the package information in the UI.
        /// </param>
        /// <returns>
        ///     The <see cref="HardwareDriverPackageInfoBuilder"/>.
        /// </returns>
        public abstract HardwareDriverPackageInfoBuilder WithDisplayVersion(string displayVersion);

        /// <summary>
        ///     Flags that the driver is required to be installed.
        /// </summary>
        /// <param name="required">
        ///     Specifies whether or not the driver is required to be installed for a target to function.
        /// </param>
        /// <returns>
        ///     The <see cref="HardwareDriverPackageInfoBuilder"/>.
        /// </returns>
        public abstract HardwareDriverPackageInfoBuilder AsRequired(bool required);

        /// <summary>
        ///     The minimum required driver version.
        /// </summary>
        /// <param name="minimumRequiredVersion">
        ///     The minimum required driver version.
        /// </param>
        /// <returns>
        ///     The <see cref="HardwareDriverPackageInfoBuilder"/>.
        /// </returns>
        public abstract HardwareDriverPackageInfoBuilder WithMinimumRequiredVersion(string minimumRequiredVersion);

        /// <summary>
        ///     The operating systems supported by the driver.
        /// </summary>
        /// <param name="supportedPlatforms">
        ///     System platforms supported by the driver across all software releases.
        /// </param>
        public abstract HardwareDriverPackageInfoBuilder WithSupportedPlatforms(PlatformSupportType supportedPlatforms);

        /// <summary>
        ///     Flags that the driver is runtime only.
        /// </summary>
        /// <param name="runtimeOnly">
        ///     Specifies whether or not the driver is runtime only.
        /// </param>
        /// <returns>
        ///     The <see cref="HardwareDriverPackageInfoBuilder"/>.
        /// </returns>
        public abstract HardwareDriverPackageInfoBuilder AsRuntimeOnly(bool runtimeOnly);

        /// <summary>
        ///     The minimum required version of the driver.
        /// </summary>
        /// <param name="minimumRequiredVersion">
        ///     The minimum required version of the driver.
        /// </param>
        /// <param name="displayVersion">
        ///     The minimum required display version of the driver. This is for when the <paramref name="minimumRequiredVersion"/> cannot be
        ///     parsed by the <see cref="PackageVersion"/> class.
        /// </param>
        /// <returns>The <see cref="HardwareDriverPackageInfoBuilder"/>.</returns>
        public abstract HardwareDriverPackageInfoBuilder WithMinimumRequiredVersion(PackageVersion minimumRequiredVersion, string displayVersion);

        /// <summary>
        ///     The version of the driver.
        /// </summary>
        /// <param name="packageVersion">
        ///     The version of the driver.
        /// </param>
        /// <remarks>If this is not provided, the version will be determined from the version.xml file as part of generation.</remarks>
        public abstract HardwareDriverPackageInfoBuilder WithPackageVersion(PackageVersion packageVersion);
    }
}
