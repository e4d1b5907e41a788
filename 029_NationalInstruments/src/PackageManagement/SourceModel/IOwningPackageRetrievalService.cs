namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Defines a contract to get the current owning package of a specific feature.
    /// </summary>
    public interface IOwningPackageRetrievalService
    {
        /// <summary>
        /// Gets the owning package.
        /// </summary>
        Package GetOwningPackage();
    }
}
