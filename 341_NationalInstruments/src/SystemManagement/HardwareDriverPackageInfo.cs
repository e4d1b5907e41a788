using System;
using System.Linq;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    ///     Holds information about the hardware driver for a product.
    /// </summary>
    public sealed class HardwareDriverPackageInfo
    {
        /// <summary>
        ///     Creates a new instance of the <see cref="HardwareDriverPackageInfo" /> class.
        /// </summary>
        /// <param name="packageName">
        ///     The name of the package being referenced.
        /// </param>
        /// <param name="displayName">
        ///     The friendly name to use when displaying the package information in the UI.
        /// </param>
        public HardwareDriverPackageInfo(string packageName, string displayName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(packageName, nameof(packageName));
            Verifier.VerifyArgumentIsNotNullOrEmpty(displayName, nameof(displayName));

            PackageName = packageName;
            DisplayName = displayName;
        }

        /// <summary>
        ///     Creates a new <see cref="HardwareDriverPackageInfoBuilder"/>
        /// </summary>
        /// <param name="packageName">
        ///     The name of the package being referenced.
        /// </param>
        /// <param name="displayName">
        ///     The friendly name to use when displaying the package information in the UI.
        /// </param>
        /// <returns>
        ///     A new instance of the <see cref="HardwareDriverPackageInfoBuilder"/>.
        /// </returns>
        public static HardwareDriverPackageInfoBuilder CreateBuilder(string packageName, string displayName)
        {
            return new Builder(packageName, displayName);
        }

        /// <summary>
        ///     The name of the package being referenced.
        /// </summary>
        public string PackageName { get; }

        /// <summary>
        ///     The friendly name to use when displaying the package information in the UI.
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        ///     The friendly version to use when displaying the package information in the UI.
        /// </summary>
        public string DisplayVersion { get; private set; }

        /// <summary>
        ///     Specifies whether or not the driver is required to be installed for a target to function.
        /// </summary>
        public bool Required { get; private set; }

        /// <summary>
        ///     The minimum required version of the driver.
        /// </summary>
        public PackageVersion MinimumRequiredVersion { get; private set; }

        /// <summary>
        ///     The minimum required display version of the driver. This is for when the display version cannot be parsed by the
        ///     <see cref="PackageVersion"/> class.
        /// </summary>
        internal string MinimumDisplayVersion { get; private set; }

        /// <summary>
        ///     The version of the driver.
        /// </summary>
        /// <remarks>If this is not provided, the version will be determined from the version.xml file as part of generation.</remarks>
        internal PackageVersion PackageVersion { get; private set; }

        /// <summary>
        ///     Specifies whether or not the driver is runtime only.
        ///     <para>If <c>false</c>, the driver is also required to be installed for development. This is the default.</para>
        /// </summary>
        public bool RuntimeOnly { get; private set; }

        /// <summary>
        ///     The operating systems supported by the driver.
        /// </summary>
        public PlatformSupportType SupportedPlatforms { get; private set; }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Any object that is not a HardwareDriverPackageInfo becomes null here and so compares
            // unequal through the typed overload.
            var pkg = obj as HardwareDriverPackageInfo;
            return Equals(pkg);
        }

        /// <inheritdoc />
        public bool Equals(HardwareDriverPackageInfo other)
        {
            if (ReferenceEquals(this, other)) return true;

            if (other is null) return false;

            // Equality covers every public setting plus PackageVersion, but leaves out
            // MinimumDisplayVersion, so two infos that differ only in that text are equal.
            return PackageName == other.PackageName
                   && DisplayName == other.DisplayName
                   && DisplayVersion == other.DisplayVersion
                   && Required == other.Required
                   && MinimumRequiredVersion == other.MinimumRequiredVersion
                   && PackageVersion == other.PackageVersion
                   && SupportedPlatforms == other.SupportedPlatforms
                   && RuntimeOnly == other.RuntimeOnly;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashing only the package name keeps the hash consistent with Equals, because equal
            // instances always share a name; infos with the same name but other differing settings
            // just collide.
            return PackageName.GetHashCode();
        }

        /// <summary>
        /// The only builder implementation. It collects optional settings and applies them through
        /// the private setters in Build, so a built info cannot be changed afterwards.
        /// </summary>
        private sealed class Builder : HardwareDriverPackageInfoBuilder
        {
            private readonly string _packageName;
            private readonly string _displayName;
            private string _displayVersion;
            private bool _required;
            private PackageVersion _minimumRequiredVersion;
            private string _minimumDisplayVersion;
            private PackageVersion _packageVersion;
            /// <summary>
            /// Platform support defaults to All, so a driver that never calls
            /// WithSupportedPlatforms is treated as supported everywhere.
            /// </summary>
            private PlatformSupportType _supportedPlatforms = PlatformSupportType.All;
            private bool _runtimeOnly;

            /// <summary>
            ///     Creates a new instance of the <see cref="Builder" /> class.
            /// </summary>
            /// <param name="packageName">
            ///     The name of the package being referenced.
            /// </param>
            /// <param name="displayName">
            ///     The friendly name to use when displaying the package information in the UI.
            /// </param>
            public Builder(string packageName, string displayName)
            {
                // The builder checks the name arguments as early as the constructor it will later
                // call, so a bad name fails when CreateBuilder is called rather than at Build.
                if (string.IsNullOrEmpty(packageName))
                {
                    throw new ArgumentNullException(nameof(packageName));
                }
                if (string.IsNullOrEmpty(displayName))
                {
                    throw new ArgumentNullException(nameof(displayName));
                }

                _packageName = packageName;
                _displayName = displayName;
            }

            /// <inheritdoc />
            public override HardwareDriverPackageInfoBuilder WithDisplayVersion(string displayVersion)
            {
                if (!string.IsNullOrEmpty(displayVersion))
                {
                    if (displayVersion.Count(c => c == '.') > 2)
                    {
                        displayVersion = PackageManagementUtilities.GetShortPackageVersionString(new PackageVersion(displayVersion));
                    }
                }
                _displayVersion = displayVersion;
                return this;
            }

            /// <inheritdoc />
            public override HardwareDriverPackageInfoBuilder AsRequired(bool required)
            {
                _required = required;
                return this;
            }

            /// <inheritdoc />
            public override HardwareDriverPackageInfoBuilder WithMinimumRequiredVersion(string minimumRequiredVersion)
            {
                // Null or empty clears any earlier minimum rather than failing to parse, so the
                // last call wins.
                _minimumRequiredVersion = !string.IsNullOrEmpty(minimumRequiredVersion) ? new PackageVersion(minimumRequiredVersion) : null;
                return this;
            }

            /// <inheritdoc/>
            public override HardwareDriverPackageInfoBuilder WithMinimumRequiredVersion(PackageVersion minimumRequiredVersion, string displayVersion)
            {
                // This overload stores the display text next to the version. The string overload
                // leaves _minimumDisplayVersion as it was, so mixing the two overloads can keep an
                // older display text.
                _minimumRequiredVersion = minimumRequiredVersion;
                _minimumDisplayVersion = displayVersion;
                return this;
            }

            /// <inheritdoc />
            public override HardwareDriverPackageInfoBuilder WithPackageVersion(PackageVersion packageVersion)
            {
                _packageVersion = packageVersion;
                return this;
            }

            /// <inheritdoc />
            public override HardwareDriverPackageInfoBuilder WithSupportedPlatforms(PlatformSupportType supportedPlatforms)
            {
                _supportedPlatforms = supportedPlatforms;
                return this;
            }

            /// <inheritdoc />
            public override HardwareDriverPackageInfoBuilder AsRuntimeOnly(bool runtimeOnly)
            {
                _runtimeOnly = runtimeOnly;
                return this;
            }

            /// <inheritdoc />
            public override HardwareDriverPackageInfo Build()
            {
                // Having a minimum version always implies the driver is required, so
                // AsRequired(false) is overridden whenever a minimum is set.
                if (_minimumRequiredVersion != null)
                {
                    _required = true;
                }

                // The properties are set after the constructor has checked the names, so the
                // private setters are the only way these values get in.
                return new HardwareDriverPackageInfo(_packageName, _displayName)
                {
                    DisplayVersion = _displayVersion,
                    Required = _required,
                    MinimumRequiredVersion = _minimumRequiredVersion,
                    MinimumDisplayVersion = _minimumDisplayVersion,
                    PackageVersion = _packageVersion, 
                    SupportedPlatforms = _supportedPlatforms,
                    RuntimeOnly = _runtimeOnly
                };
            }
        }
    }
}
