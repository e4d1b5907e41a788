namespace NationalInstruments.Composition
{
    /// <summary>
    /// Written new: finds the manifest of a directory from a composition host (the package dependency descriptors and the
    /// package references find the manifest of an add-on's or an assembly's directory so).
    /// </summary>
    public static class CompositionHostManifestExtensions
    {
        /// <summary>
        /// Gets the manifest of the component location directory <paramref name="directory"/>, from the manifests of the
        /// component locations the composition has loaded (kept for the whole process), or null for a directory no
        /// loaded location holds.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="directory">The directory.</param>
        /// <returns>The manifest, or null.</returns>
        public static NIManifest GetManifestForDirectory(this ICompositionHost host, string directory)
        {
            return NIManifestCache.Instance.GetManifestForDirectory(directory);
        }
    }
}
