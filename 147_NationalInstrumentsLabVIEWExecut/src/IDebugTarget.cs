namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// Represents a debug target in the system.
    /// </summary>
    public interface IDebugTarget
    {
        /// <summary>
        /// Gets the debug VI for the deployed package on the target.
        /// </summary>
        /// <param name="deployedPackage"></param>
        /// <returns>The found debug VI, or null if no VI is found.</returns>
        IDebugVI GetDebugVI(IDeployedPackage deployedPackage);

        /// <summary>
        /// Gets the debug VI for the specified executionVI.
        /// </summary>
        /// <param name="vi">The VI used to find the debug VI</param>
        /// <returns>The found Debug VI, or null if none is found.</returns>
        IDebugVI GetDebugVI(IExecutionVI vi);
    }
}
