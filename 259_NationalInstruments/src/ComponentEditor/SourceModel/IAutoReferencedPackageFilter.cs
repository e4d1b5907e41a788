namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Filter that decides whether a package is referenced automatically.
    /// </summary>
    public interface IAutoReferencedPackageFilter
    {
        /// <summary>
        /// Determines whether the package should be referenced automatically.
        /// </summary>
        /// <param name="packageUri">The package URI.</param>
        /// <returns>True if the package should be referenced.</returns>
        bool AutoReferencePackage(string packageUri);
    }
}
