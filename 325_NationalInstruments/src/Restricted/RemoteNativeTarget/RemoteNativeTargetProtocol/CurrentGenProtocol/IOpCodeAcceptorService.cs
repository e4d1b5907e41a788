using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using OpCode = NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.OpCode;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Defines the parsing and interpretation of Frame Header formatted messages after they're demultiplexed.
    /// </summary>
    internal interface IOpCodeBasedMethodDescription : IMethodDescription
    {
        /// <summary>
        /// Gets the OpCode for the method.
        /// </summary>
        OpCode OpCode { get; }
    }

    /// <summary>
    /// Defines a class which routes transactions to the respective registered
    /// services, based on the OpCode of the method. This is a reflection
    /// of the partial objects defined by <see cref="OpCode">op codes</see>
    /// and their symbols or partial-OpCodes (because the binding between
    /// these services at design time generally need not deal exclusively
    /// in code paths. You can also write an IScopedServiceRequestor that dispatches
    /// to IScopedMethodRequestor when testing; because one focuses on
    /// one message. Every OpCode has a corresponding service method, which
    /// demuxes using the DoMethodDemux routine which is the OpCode
    /// </summary>
    public interface IProtocolChannelManagementService : IRemoteNativeTargetCommunicationService
    {
        /// <summary>
        /// Gets the approximately related ITargetDispatcher object which provides the
        /// methods to acquire the nested public APIs that surface channel services
        /// hidden by this method (which scopes messages by OpCode and sequence number and agrees upon ack
        /// access protected methods to invoke, which invoke request dispatches, which are higher-level methods
        /// that are supposed to be more friendly.)
        /// </summary>
        /// <value>An <see cref="ITargetDispatcher"/> object.</value>
        ITargetDispatcher Dispatcher { get; }

        /// <summary>
        /// Gets the protocol dispatcher.
        /// </summary>
        /// <value>An <see cref="IProtocolDispatcher"/> object.</value>
        IProtocolDispatcher ProtocolDispatcher { get; }

        /// <summary>
        /// Gets the unresolve handler.
        /// </summary>
        /// <value>An <see cref="IUnresolveHandler"/> object.</value>
        IUnresolveHandler UnresolveHandler { get; }

        /// <summary>
        /// Gets the remote object resolver.
        /// </summary>
        /// <value>An <see cref="IRemoteObjectResolveHandler"/> object.</value>
        IRemoteObjectResolveHandler RemoteObjResolver { get; }

        /// <summary>
        /// Gets the op code resolver.
        /// </summary>
        /// <value>An <see cref="IScopedChannelResolveHandler"/> object.</value>
        IScopedChannelResolveHandler OpCodeResolver { get; }
    }
}
