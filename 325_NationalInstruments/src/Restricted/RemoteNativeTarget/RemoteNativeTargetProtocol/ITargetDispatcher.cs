using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Creates channels to remote object services for execution identities.
    /// </summary>
    public interface ITargetDispatcher : IChannelTable
    {
        /// <summary>
        /// Creates a channel for the given identity and service.
        /// </summary>
        /// <param name="identity">Execution identifier.</param>
        /// <param name="serviceId">The remote object service.</param>
        /// <param name="builder">The builder creating the messages received on the channel.</param>
        IResolvableSendChannel CreateChannel(CompilableDefinitionName identity, RemoteObjectServiceId serviceId, IMethodBuilder builder);

        /// <summary>
        /// Creates a channel for the given identity and service, with a handler for its state changes.
        /// </summary>
        /// <param name="identity">Execution identifier.</param>
        /// <param name="serviceId">The remote object service.</param>
        /// <param name="builder">The builder creating the messages received on the channel.</param>
        /// <param name="stateChangeHandler">The handler called when the channel state changes.</param>
        IResolvableSendChannel CreateChannel(CompilableDefinitionName identity, RemoteObjectServiceId serviceId, IMethodBuilder builder, ChannelStateChangedHandler stateChangeHandler);
    }
}
