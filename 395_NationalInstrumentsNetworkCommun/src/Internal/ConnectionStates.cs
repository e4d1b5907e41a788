namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal enum ConnectionStates
    {
        New, //New
        DialingOut, //this is the LogosXT protocol state to dial out and try to connect, used to be called SynSent
        AwaitAuthMessage,
        AwaitAuthResponse,
        Connected,
        /// <summary>
        /// The terminal state, in which the connection is being torn down.
        /// </summary>
        Destructo
    }
}
