namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Enumeration that describes the severity level of warnings or errors
    /// detected during the dependency analysis of a <see cref="Element"/>.
    /// </summary>
    public enum PackageDependencyMessageSeverity
    {
        /// <summary>
        /// Indicates that the message does not represent any error or warning.
        /// </summary>
        Information = 0,

        /// <summary>
        /// Indicates a warning during the analysis.
        /// </summary>
        Warning = 1,

        /// <summary>
        /// Indicates an error during the analysis.
        /// </summary>
        Error = 2,
    }
}
