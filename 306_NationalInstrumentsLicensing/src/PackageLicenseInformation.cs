namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Represents the data about a package license that is necessary when communicating with NI License Manager.
    /// </summary>
    public class PackageLicenseInformation : ILicenseTypeInformation
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageLicenseInformation"/> class.
        /// </summary>
        /// <param name="packageName">The NI License Manager package name.</param>
        /// <param name="packageVersion">The package version.</param>
        public PackageLicenseInformation(string packageName, string packageVersion)
        {
            Name = packageName;
            Version = packageVersion;
            // Matches the fallback used when an add-on file gives no readable RequestType.
            RequestType = LicenseRequestType.Package;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageLicenseInformation"/> class.
        /// </summary>
        /// <param name="packageName">The NI License Manager package name.</param>
        /// <param name="packageVersion">The package version.</param>
        /// <param name="requestType">Package management type.</param>
        public PackageLicenseInformation(string packageName, string packageVersion, LicenseRequestType requestType)
        {
            Name = packageName;
            Version = packageVersion;
            // The enum value is later cast to the license manager request type; only Component
            // requests are checked out directly.
            RequestType = requestType;
        }

        /// <summary>
        /// Gets the NI License Manager package name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the package version.
        /// </summary>
        public string Version { get; }

        /// <summary>
        /// Gets the component license type.
        /// </summary>
        public LicenseRequestType RequestType { get; }
    }
}
