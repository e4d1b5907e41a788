namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// The state of a package reference in the project.
    /// </summary>
    internal enum PackageReferenceProjectState
    {
        /// <summary>
        /// The package reference is enabled.
        /// </summary>
        Enabled = 0,

        /// <summary>
        /// The package reference is disabled.
        /// </summary>
        Disabled = 1
    }

    /// <summary>
    /// Options for which package references are displayed.
    /// </summary>
    internal enum PackageReferencesDisplayOption
    {
        /// <summary>
        /// All package references are displayed.
        /// </summary>
        All = 0,

        /// <summary>
        /// Only enabled package references are displayed.
        /// </summary>
        Enabled = 1,

        /// <summary>
        /// Only disabled package references are displayed.
        /// </summary>
        Disabled = 2
    }
}
