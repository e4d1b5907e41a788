namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies how to wait for data.
    /// </summary>
    internal enum WaitMode
    {
        /// <summary>
        /// Sleep comes from a later code than the other three.
        /// </summary>
        WaitForInterrupt = 12523,
        Poll = 12524,
        Yield = 12525,
        Sleep = 12547
    }
}
