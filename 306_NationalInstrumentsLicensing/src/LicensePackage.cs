namespace NationalInstruments.Licensing
{
    /// <summary>
    /// A license manager package that a license belongs to: its package name and the name shown to users.
    /// </summary>
    public class LicensePackage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LicensePackage"/> class.
        /// </summary>
        /// <param name="packageName">The license manager package name.</param>
        /// <param name="displayName">The name shown to users.</param>
        public LicensePackage(string packageName, string displayName)
        {
            PackageName = packageName;
            DisplayName = displayName;
        }

        /// <summary>
        /// Gets the license manager package name.
        /// </summary>
        public string PackageName { get; }

        /// <summary>
        /// Gets the name shown to users.
        /// </summary>
        public string DisplayName { get; }
    }
}
