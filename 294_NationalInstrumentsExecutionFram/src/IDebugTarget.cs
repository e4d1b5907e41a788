namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// A target's debugger, as an envoy service of the target: it gives the debuggable view of what runs there.
    /// </summary>
    public interface IDebugTarget
    {
        /// <summary>Gets the debugger of a function running on the target.</summary>
        /// <param name="executableFunction">The running function.</param>
        /// <returns>Its debugger, or null when the target doesn't run it.</returns>
        IDebuggableFunction GetDebuggerForFunction(ITopLevelExecutable executableFunction);

        /// <summary>Gets the debugger of the top-level function of a deployed package.</summary>
        /// <param name="deployedPackage">The deployed package.</param>
        /// <returns>Its debugger, or null.</returns>
        IDebuggableFunction GetTopLevelDebugFunction(IDeployedPackage deployedPackage);
    }
}
