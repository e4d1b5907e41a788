namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Represents the data about a component license that is necessary when communicating with NI License Manager.
    /// </summary>
    public class ComponentLicenseInformation : ILicenseTypeInformation
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentLicenseInformation"/> class.
        /// </summary>
        /// <param name="componentName">Name of the NI License Manager component name.</param>
        /// <param name="identifier">The component identifier.</param>
        /// <param name="version">The component version.</param>
        public ComponentLicenseInformation(string componentName, string identifier, string version)
            : this(componentName, identifier, version, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentLicenseInformation"/> class.
        /// </summary>
        /// <param name="componentName">Name of the NI License Manager component name.</param>
        /// <param name="identifier">The component identifier.</param>
        /// <param name="version">The component version.</param>
        /// <param name="isCoreLicense">The component license is core.</param>
        public ComponentLicenseInformation(string componentName, string identifier, string version, bool isCoreLicense)
        {
            // RequestType is never assigned, so it always holds Component, the zero value of the
            // enum.
            Name = componentName;
            Identifier = identifier;
            // Kept as a string; it is parsed into a license manager version only when a checkout
            // request is built, so an invalid string fails there.
            Version = version;
            // Core add-on components join the wizard request list; non-core ones are checked out
            // after the wizard.
            IsCoreLicense = isCoreLicense;
        }

        /// <summary>
        /// Gets the component NI License Manager component name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the component identifier.
        /// </summary>
        public string Identifier { get; }

        /// <summary>
        /// Gets the component version.
        /// </summary>
        public string Version { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is core license.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is core license; otherwise, <c>false</c>.
        /// </value>
        public bool IsCoreLicense { get; }

        /// <summary>
        /// Gets the component license type.
        /// </summary>
        public LicenseRequestType RequestType { get; }
    }
}
