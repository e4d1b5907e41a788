namespace NationalInstruments.DataComms.Compiler
{
    /// <summary>
    /// Used by the Get Message Role of Endpoint operation to indicate what communication functionality is enabled
    /// </summary>
    public enum MessageEndpointRole
    {
        /// <summary>
        /// Receive is 0 and is therefore the default. SendAndReceive is 2.
        /// </summary>
        Receive,
        Send,
        SendAndReceive
    };
}
