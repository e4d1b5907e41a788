using System.Collections.Generic;
using NationalInstruments.ExecutionFramework;
using OpCode = NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.OpCode;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Manages channel registrants, and supports opening, closing and obtaining references of those channel
    /// registrants while literally managing the channels and supporting any work related to
    /// attaching and detaching as necessary.
    /// </summary>
    public interface IProtocolDispatcher : IChannelTable
    {
        /// <summary>
        /// Creates a global logical channel corresponding to the list of <see cref="OpCode"/>s
        /// provided.
        /// </summary>
        /// <param name="opCodes">The OpCodes to service</param>
        /// <param name="builder">The builder creating the messages to send on the channel</param>
        /// <returns>
        /// A logical channel serving the OpCodes, and allowing them to be sent.
        /// </returns>
        ILogicalSendChannel CreateGlobalLogicalChannelForOpCodes(IEnumerable<OpCode> opCodes, IMethodBuilder builder);

        /// <summary>
        /// Creates a scoped-logical channel corresponding to the specific method.
        /// </summary>
        /// <param name="identity"></param>
        /// <param name="opCodes">The OpCodes to match for servicing.</param>
        /// <param name="builder">
        /// The builder used to create the on-demand IScopedMethodRequestor per their assigned behaviors.
        /// </param>
        /// <remarks>
        /// This scoped-logical channel is not backed by a channel manager. Unlike channels, you can register for
        /// existing logical channels immediately. The logical channel will wait to route opcodes until resolution can
        /// be obtained for the given build identity.
        /// </remarks>
        /// <returns>
        /// A logical channel scoped to the build identity provided.
        /// </returns>
        ILogicalSendChannel CreateScopedLogicalChannelForOpCodes(CompilableDefinitionName identity, IEnumerable<OpCode> opCodes, IMethodBuilder builder);
    }
}
