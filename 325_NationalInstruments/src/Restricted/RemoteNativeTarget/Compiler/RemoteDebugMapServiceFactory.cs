using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Debug maps and debug state info is gathered from the remote node's debug info that was part of the
    /// package that was downloaded to the node and then sent back to the xctrl.  This is an envoy service
    /// that stores the debug information on the app.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IDebugMapService))]
    [ProvidedInterface(typeof(IDebugStateInfoService))]
    [BindsToKeyword("RemoteExecutionTarget")]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    public sealed class RemoteDebugMapServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each created service reads and writes the same static dictionaries, so data added
            // through one service is visible to all of them.
            return new RemoteDebugInfoService();
        }
    }
}
