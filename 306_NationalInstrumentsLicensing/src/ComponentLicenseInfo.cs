namespace NationalInstruments.Licensing
{
    /// <summary>
    /// This class stores information about a component feature license. This information can be used to call NI LicenseManager API. It will include either the feature lock code or feature file (.Lic) information depending on the type of license configured.
    /// </summary>
    public class ComponentLicenseInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentLicenseInfo"/> class.
        /// </summary>
        /// <param name="identifier">The feature identifier.</param>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="activationTarget">The activation target, e.g. Serial number or activation code.</param>
        /// <param name="majorVersion">The major version number for the component.</param>
        /// <param name="minorVersion">The minor version number for the component.</param>
        /// <param name="tinyVersion">The tiny version for the component.</param>
        /// <param name="activationType">The activation type(feature, component and family).</param>
        /// <param name="licenseInfoFolder">An optional folder path for the feature license.</param>
        /// <param name="licenseInfoFileName">The license info file name for the feature license.</param>
        public ComponentLicenseInfo(string identifier, string featureName, string activationTarget, int majorVersion, int minorVersion, int tinyVersion, LicenseActivationType activationType, string licenseInfoFolder, string licenseInfoFileName)
        {
            // Values are stored as given with no validation; every property stays writable
            // afterwards.
            Identifier = identifier;
            FeatureName = featureName;
            ActivationTarget = activationTarget;
            // Major, minor and tiny are kept as separate integers, so a caller needing a dotted
            // version string must join them itself, for example 4, 4 and 0 as "4.4.0".
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
            TinyVersion = tinyVersion;
            // Feature, Component and Family select which of the lock code or license file
            // information applies.
            ActivationType = activationType;
            // The folder may be empty or null since the parameter is optional; the file name is
            // still expected.
            LicenseInfoFolder = licenseInfoFolder;
            LicenseInfoFileName = licenseInfoFileName;
        }

        /// <summary>
        /// Gets or sets the feature identifier
        /// </summary>
        public string Identifier { get; set; }
        /// <summary>
        /// Gets or sets FeatureName
        /// </summary>
        public string FeatureName { get; set; }

        /// <summary>
        /// Gets or sets ActivationTarget.
        /// It can be serial number or activation code.
        /// </summary>
        public string ActivationTarget { get; set; }

        /// <summary>
        /// Gets or sets the major version.
        /// </summary>
        public int MajorVersion { get; set; }

        /// <summary>
        /// Gets or sets the minor version.
        /// </summary>
        public int MinorVersion { get; set; }

        /// <summary>
        /// Gets or sets the tiny version.
        /// </summary>
        public int TinyVersion { get; set; }

        /// <summary>
        /// Gets or sets ActivationType
        /// </summary>
        public LicenseActivationType ActivationType { get; set; }

        /// <summary>
        /// Gets or sets the license folder.
        /// </summary>
        public string LicenseInfoFolder { get; set; }

        /// <summary>
        /// Gets or sets the name of the license information file.
        /// </summary>
        /// <value>
        /// The name of the license information file.
        /// </value>
        public string LicenseInfoFileName { get; set; }
    }
}
