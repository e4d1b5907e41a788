using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Resolves execution identities to remote object endpoints on the target.
    /// </summary>
    public interface IRemoteObjectResolveHandler : IUnresolveHandler
    {
        /// <summary>
        /// Resolves the identity to the endpoint of the given remote object service.
        /// </summary>
        /// <param name="identity">Execution identifier.</param>
        /// <param name="serviceId">The remote object service.</param>
        /// <param name="serverRef">The remote server reference.</param>
        void ResolveToEndpointId(CompilableDefinitionName identity, RemoteObjectServiceId serviceId, ServerRef serverRef);

        /// <summary>
        /// Resolves the identity to the endpoint of the given remote object service.
        /// </summary>
        /// <param name="identity">Execution identifier.</param>
        /// <param name="serviceId">The remote object service.</param>
        /// <param name="serverRef">The remote server reference.</param>
        /// <param name="serverData">Optional data to attach to matching messages.</param>
        void ResolveToEndpointId(CompilableDefinitionName identity, RemoteObjectServiceId serviceId, ServerRef serverRef, object serverData);
    }
}
