namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Server channel ids with a meaning of their own in a message header.
    /// </summary>
    internal enum ServerChannelId
    {
        /// <summary>
        /// The message carries no server channel: the value a reset header holds.
        /// </summary>
        NotAServerChannel = 0,
    }
}
