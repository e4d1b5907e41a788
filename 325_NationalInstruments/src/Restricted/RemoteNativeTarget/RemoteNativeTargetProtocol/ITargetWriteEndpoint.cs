namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// An endpoint that sends messages to the target.
    /// </summary>
    internal interface ITargetWriteEndpoint
    {
        /// <summary>
        /// Sends the message produced by the given writer.
        /// </summary>
        /// <param name="writer">The writer of the message.</param>
        void Send(IMessageWriter writer);
    }
}
