using System;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Defines a scope-registered external references registry.
    /// Resolves local ServerRefs (App or serverId) to their external representation.
    /// This is the only place that ULId, CompilableDefinitionName, and FullName are mapped to the protocol identifiers.
    /// </summary>
    public interface IScopedChannelResolveHandler : IUnresolveHandler
    {
        /// <summary>
        /// Resolves local ServerRefs (App/serverId) to their external representation.
        /// </summary>
        /// <param name="identity">Execution identifier (typically CompilableDefinitionName).</param>
        /// <param name="serverId">Unique value identifying the remote ServerRef.</param>
        void ResolveToServerId(CompilableDefinitionName identity, Int32 serverId);
        /// <summary>
        /// Resolves local ServerRefs (App/serverId) to their external representation.
        /// </summary>
        /// <param name="identity">Execution identifier (typically CompilableDefinitionName).</param>
        /// <param name="serverId">Unique value identifying the remote ServerRef.</param>
        /// <param name="serverData">Optional data to attach to matching serverId messages.</param>
        void ResolveToServerId(CompilableDefinitionName identity, Int32 serverId, Object serverData);
    }
}
