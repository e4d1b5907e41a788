namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Provides information about the output type.
    /// </summary>
    public enum DeploymentOutputType
    {
        /// <summary>
        /// Indicates that the output is self contained build.
        /// </summary>
        SelfContained,

        /// <summary>
        /// Indicates that the output is a partial build.
        /// </summary>
        Partial,

        /// <summary>
        /// Indicates that the output is a partial build with absolute paths.
        /// </summary>
        AbsolutePartial,
    }
}
