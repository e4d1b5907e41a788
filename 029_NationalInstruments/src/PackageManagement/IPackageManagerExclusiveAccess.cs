using System;
using System.Threading.Tasks;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Provides exclusive access to the package manager.
    /// </summary>
    public interface IPackageManagerExclusiveAccess
    {
        /// <summary>
        /// Acquire exclusive access to the package manager.
        /// </summary>
        Task<IDisposable> EnterPackageManagerCriticalSectionAsync();
    }
}
