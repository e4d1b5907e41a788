namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// A condition a dependency puts on the version of its package: the version it requires.
    /// </summary>
    public sealed class VersionCondition
    {
        /// <summary>
        /// Creates the condition that requires a version.
        /// </summary>
        /// <param name="version">The version required.</param>
        public VersionCondition(PackageVersion version)
        {
            Version = version;
        }

        /// <summary>Gets the version required.</summary>
        public PackageVersion Version { get; }
    }
}
