/*
 * Supplies the document-lock envoy service for VI documents. The factory is exported under
 * ILockDocument and also advertises the execution-command-availability and
 * remote-execution-state-cache interfaces; each CreateService call builds a new
 * RemoteDocumentLockService.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design; // IExecutionCommandsAvailability
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol; // IRemoteExecutionStateCacheService
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Design
{
    [ExportEnvoyServiceFactory(typeof(ILockDocument))]
    [ProvidedInterface(typeof(IExecutionCommandsAvailability))]
    [ProvidedInterface(typeof(IRemoteExecutionStateCacheService))]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindOnTargeted]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class RemoteDocumentLockServiceFactory : LinkedEnvoysSingletonServiceFactory
    {
        /// <summary>
        /// The override only picks the concrete service type; how many instances are shared is left
        /// to the base class.
        /// </summary>
        protected sealed override EnvoyService CreateService()
        {
            return new RemoteDocumentLockService();
        }
    }
}
