namespace NationalInstruments.Visa
{
    /// <summary>
    /// Specifies the state of a USB Pipe.
    /// </summary>
    public enum UsbPipeState : short
    {
        /// <summary>
        /// The USB pipe is in an unknown state.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// The USB pipe is in a ready state.
        /// </summary>
        Ready = 0,

        /// <summary>
        /// The endpoint is stalled or in a halted state. 
        /// </summary>
        Stalled = 1
    }
}
