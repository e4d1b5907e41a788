namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Shared by package and component licenses, so request-building code can read name, version
    /// and type from either.
    /// </summary>
    internal interface ILicenseTypeInformation
    {
        /// <summary>
        /// Gets the NI License Manager package name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the version.
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Gets the license type.
        /// </summary>
        LicenseRequestType RequestType { get; }
    }
}
