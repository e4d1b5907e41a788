namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Identifies the known states of a dependency.
    /// </summary>
    public enum PackageDependencyState
    {
        /// <summary>
        /// Used when the installed state cannot be determined.
        /// </summary>
        Unknown,

        /// <summary>
        /// The item is not installed.
        /// </summary>
        NotInstalled,

        /// <summary>
        /// The item is installed, but the version does not meet the requirement.
        /// </summary>
        NotSatisfied,

        /// <summary>
        /// The item is installed and meets the version requirement.
        /// </summary>
        Satisfied
    }
}
