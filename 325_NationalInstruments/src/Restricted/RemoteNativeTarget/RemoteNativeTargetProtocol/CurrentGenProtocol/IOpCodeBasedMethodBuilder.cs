using System;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Defines a framed <see cref="IMethodBuilder"/> that turns framed inbound service messages into <see cref="Action"/>s.
    /// </summary>
    internal interface IOpCodeBasedMethodBuilder : IMethodBuilder
    {
        /// <summary>Called by any service which implements common-mode headers (including <see
        /// cref="ProtocolMessageRouter"/>) to activate an activity which can process the provided
        /// message.</summary>
        Action Unflatten(IReadableMessageHeader headerReader);
    }
}
