namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Assesses whether a given package should be auto-referenced by G.
    /// </summary>
    public interface IAutoReferencedPackageFilter
    {
        /// <summary>
        /// Checks if the given G package should be automatically referenced.
        /// </summary>
        /// <param name="packageUri">The package's URI.</param>
        /// <returns>True if the package should be auto-referenced.</returns>
        bool AutoReferencePackage(string packageUri);
    }
}
