namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// UsageDataLogging interface adapter pattern for
    /// License Compliance (Compliance). Uploads license
    /// compliance data from the registry to the license compliance site.
    /// </summary>
    public interface ILicenseCompliance
    {
        /// <summary>
        /// Indicates if license compliance is installed on this machine.
        /// </summary>
        /// <value><c>true</c> if this instance is installed; otherwise, <c>false</c>.</value>
        bool IsInstalled { get; }

        /// <summary>
        /// Initializes the license compliance object.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Launches the upload process.
        /// </summary>
        void LaunchUploadProcess();

        /// <summary>
        /// Loads the license info.
        /// </summary>
        /// <param name="clientName">Name of the client.</param>
        /// <param name="version">The version.</param>
        /// <param name="uniqueIdentifier">The unique identifier.</param>
        /// <returns>License info string - Currently the serial number.</returns>
        string LoadLicenseInfo(string clientName, string version, string uniqueIdentifier);

        /// <summary>
        /// Saves the license info.
        /// </summary>
        /// <param name="clientName">Name of the client.</param>
        /// <param name="version">The version.</param>
        /// <param name="uniqueIdentifier">The unique identifier.</param>
        /// <param name="serialNumber">The serial number.</param>
        void SaveLicenseInfo(string clientName, string version, string uniqueIdentifier, string serialNumber);

        /// <summary>
        /// Saves the license info.
        /// </summary>
        /// <param name="clientName">Name of the client.</param>
        /// <param name="version">The version.</param>
        /// <param name="uniqueIdentifier">The unique identifier.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="reserveField">The reserve field.</param>
        void SaveLicenseInfo(string clientName, string version, string uniqueIdentifier, string serialNumber, string reserveField);

        /// <summary>
        /// Updates the user account info.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        void UpdateUserAccountInfo(string userName);
    }
}
