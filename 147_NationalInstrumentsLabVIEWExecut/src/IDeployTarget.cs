using System;
using System.IO;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// Deploys IBuiltPackages to a target machine.
    /// </summary>
    public interface IDeployTarget : IDisposable
    {
        /// <summary>
        /// Will download the executable and any files this executable depends on to the target.
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        IDeployedPackage Deploy(IBuiltPackage package);

        /// <summary>
        /// Will store the executable and any of its dependent packages (that can be retrieved with GetDependencies()) to a stream.
        /// </summary>
        /// <param name="package"></param>
        /// <param name="stream"></param>
        void Store(IBuiltPackage package, Stream stream);

        /// <summary>
        /// Will read the executable and any of its dependents from a stream if they are not already on the target.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        IDeployedPackage DeployFrom(Stream stream);
    }
}
