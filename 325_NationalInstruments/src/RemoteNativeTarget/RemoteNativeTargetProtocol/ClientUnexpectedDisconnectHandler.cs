namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Called when the client loses its connection to the target unexpectedly.
    /// </summary>
    public delegate void ClientUnexpectedDisconnectHandler();
}
