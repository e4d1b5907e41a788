namespace NationalInstruments.Visa
{
    /// <summary>
    /// Specifies the termination method of a USB pipe session.
    /// </summary>
    public enum UsbTerminationMethod : short
    {
        /// <summary>
        /// The USB Pipe is not terminated on any event.
        /// </summary>
        None = 0,

        /// <summary>
        /// The session terminates all the respective requests when the respective
        /// bulk in or interrupt transfer finishes with a short packet or zero 
        /// length packet.
        /// </summary>
        Short = 4,

        /// <summary>
        /// The session terminates all the respective requests when the respective
        /// bulk in or interrupt transfer finishes with a short packet or zero 
        /// length packet or with the data count field.
        /// </summary>
        ShortOrCount = 5
    }
}
