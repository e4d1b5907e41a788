namespace NationalInstruments.Conversion.Classic.Runner
{

    /// <summary>
    /// Extensions for <see cref="NextGenFileDependency"/>.
    /// </summary>
    public static class NextGenFileDependencyExtensions
    {
        /// <summary>
        /// Gets a value indicating whether this file dependency has a next-generation package path.
        /// </summary>
        /// <param name="dependency">The next-generation file dependency to inspect.</param>
        /// <returns><c>true</c> iff this dependency has a NG Package Path.</returns>
        public static bool HasNextGenPackagePath(this NextGenFileDependency dependency)
        {
            // A null path counts as having no path, but an empty string still counts as having
            // one.
            return dependency.NextGenPackagePath != null;
        }
    }
}
