namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Defines a service which can forward inbound messages to a handler for those kind of messages. This is only
    /// for when demultiplexing takes place in the same parent object.
    /// </summary>
    internal interface IProtocolMessageRouter
    {
        /// <summary>
        /// Routes the message using the LvServer.
        /// </summary>
        /// <param name="message">the message header to process</param>
        bool RouteMessage(IReadableMessageHeader message);
    }
}
