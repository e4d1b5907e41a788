using System;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// Provides the ability to execute VIs.
    /// </summary>
    public interface IExecutionTarget : IDisposable
    {
        /// <summary>
        /// Gets the execution VI for the deployed package.
        /// </summary>
        /// <param name="deployedPackage"></param>
        /// <returns></returns>
        IExecutionVI GetVI(IDeployedPackage deployedPackage);

        ///<summary>
        /// Gets the execution VI within the project indicated by the deployed package.
        ///</summary>
        ///<param name="deployedPackage">The packaged project containing the VI.</param>
        ///<param name="viName">The name of the VI to load.</param>
        ///<returns>The found execution VI, or null if no VI is found.</returns>
        IExecutionVI GetVI(IDeployedPackage deployedPackage, string viName);

        /// <summary>
        /// Updates the remote instance of the VI with the specified local instance.  Extra data is passed to the remote
        /// instance for the purposes of enabling the VI Server interface.
        /// </summary>
        /// <param name="executionVI">The VI to update.</param>
        void SetVI(IExecutionVI executionVI);

        /// <summary>
        /// This even informs when VI's are activated or deactivated on a target (Front Panel Window Opened/Closed)
        /// </summary>
        event EventHandler<VIActivationEventArg> VIActivationEvent;
    }
}
