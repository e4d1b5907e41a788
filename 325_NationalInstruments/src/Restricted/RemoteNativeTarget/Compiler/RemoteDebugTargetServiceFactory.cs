using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// RemoteDebugTargetServiceFactory is called to create RemoteDebugTargetService.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IDebugTarget))]
    [BindsToKeyword("RemoteExecutionTarget")]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    public class RemoteDebugTargetServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Create a instance of <see cref="RemoteDebugTargetService"/>.
        /// </summary>
        /// <returns>An instance of <see cref="RemoteDebugTargetService"/>.</returns>
        protected override EnvoyService CreateService()
        {
            // Each call creates a new RemoteDebugTargetService through Host, not with new.
            return Host.CreateInstance<RemoteDebugTargetService>();
        }
    }
}
