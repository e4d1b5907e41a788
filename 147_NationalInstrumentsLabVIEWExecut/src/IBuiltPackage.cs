using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// IBuiltPackage represents a built target package.  This package will have a unique identity across
    /// all targets.
    /// </summary>
    public interface IBuiltPackage
    {
        /// <summary>
        /// BuiltPackageIdentity is the unique identity of a IBuiltPackage across different build targets
        /// </summary>
        IBuiltPackageIdentity BuiltPackageIdentity { get; }

        /// <summary>
        /// Gets the binary representation of this IBuiltPackage
        /// </summary>
        /// <returns></returns>
        byte[] GetBinary();

        /// <summary>
        /// Gets a list of the packages that this instance is dependent upon.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        IEnumerable<IBuiltPackageIdentity> GetDependencies();
    }

    /// <summary>
    /// Returns a package given a built package identity
    /// </summary>
    public delegate IBuiltPackage GetBuiltPackage(IBuiltPackageIdentity builtPackageIdentity);
}
