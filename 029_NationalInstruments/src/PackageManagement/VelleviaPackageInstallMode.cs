namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Enumerates the supported package manager user interface modes.
    /// </summary>
    public enum VelleviaPackageInstallMode
    {
        /// <summary>
        /// Interactive
        /// </summary>
        Interactive,

        /// <summary>
        /// Unattended
        /// </summary>
        Unattended
    }
}
