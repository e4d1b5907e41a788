/*
 * Exported envoy service factory that provides the pull sync service for envoys matching the
 * RemoteExecutionTarget or BuiltApplicationDebugTarget keywords, bound when targeted. It creates
 * the service with its parameterless constructor, and the service gets its collaborators
 * afterwards when OnAttached queries the envoy.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Initialization for the pull sync service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof (IRemoteNativeTargetPullSyncService))]
    [BindsToKeyword("RemoteExecutionTarget")]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    [BindOnTargeted]
    public sealed class RemoteTargetPullSyncServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Create the service.
        /// </summary>
        /// <returns>The service created.</returns>
        protected override EnvoyService CreateService()
        {
            // No dependencies are passed here; OnAttached supplies them from the associated envoy.
            return new RemoteTargetPullSyncService();
        }
    }
}
