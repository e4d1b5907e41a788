namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// BuiltPackageIdentity is the unique identity of a IBuiltPackage and IDeployedPackage across different build targets.
    /// </summary>
    /// <remarks>
    /// IMPORTANT: If a derived type needs to declare an Equal or GetHashCode function, it should do so by only checking the Name.  Derived types
    /// can have other properties which describe the package but will not uniquely identify it to other targets.
    /// </remarks>
    public interface IBuiltPackageIdentity
    {
        /// <summary>
        /// Gets the name associated with this built package
        /// </summary>
        string Name { get; }
    }
}
