namespace NationalInstruments.Internal.Design
{
    /// <summary>
    /// Provides information about the runtime environment.
    /// </summary>
    internal sealed class RuntimeInfo
    {
        /// <summary>
        /// Version 2.0 of the .NET Framework. This field is constant.
        /// </summary>
        public static readonly System.Version NETFX_20 = new System.Version(2, 0);

        /// <summary>
        /// Prevents a default instance of the RuntimeInfo class from being created.
        /// </summary>
        /// <remarks>
        /// This method doesn't do anything.
        /// </remarks>
        private RuntimeInfo()
        {
        }

        /// <summary>
        /// Indicates whether the version of the common language runtime is greater than the specified version.
        /// </summary>
        /// <param name="version">Version to compare.</param>
        /// <returns><see langword="true"/> if the version of the common language runtime is greater than the specified version; otherwise, <see langword="false"/>.</returns>
        public static bool VersionGreaterThan(System.Version version)
        {
            // The comparison is strict, so a runtime reporting exactly the given version yields
            // false; Environment.Version carries build and revision, so 2.0.50727 is greater than
            // 2.0.
            return (System.Environment.Version > version);
        }
    }
}
