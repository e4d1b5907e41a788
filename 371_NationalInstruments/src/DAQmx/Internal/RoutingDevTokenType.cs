namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// The token types you can use with a routing device.
    /// </summary>
    internal enum RoutingDevTokenType
    {
        /// <summary>
        /// An attribute with an unknown token type.
        /// </summary>
        Unknown = 16044,

        /// <summary>
        /// A routing device with a device name.
        /// </summary>
        DevName = 16045,

        /// <summary>
        /// A synchronous device attribute.
        /// </summary>
        SyncDevAttr = 16066,

        /// <summary>
        /// An asynchronous device attribute.
        /// </summary>
        AsyncDevAttr = 16067
    }
}
