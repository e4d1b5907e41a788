namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Identifies the client installation state for a package.
    /// </summary>
    public enum StoreItemInstallState
    {
        /// <summary>
        /// The item is not installed.
        /// </summary>
        NotInstalled,

        /// <summary>
        /// A lesser version is installed.
        /// </summary>
        OlderInstalled,

        /// <summary>
        /// The record version is installed.
        /// </summary>
        Installed,

        /// <summary>
        /// A greater version is installed.
        /// </summary>
        NewerInstalled
    }
}
