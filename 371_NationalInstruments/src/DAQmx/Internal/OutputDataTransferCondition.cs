namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the condition under which data is transferred from the buffer
    /// in the computer to the onboard memory of the device.
    /// </summary>
    internal enum OutputDataTransferCondition
    {
        /// <summary>
        /// The declaration order does not match the numeric order: HalfFullOrLessUntilFull is
        /// 10240, which falls between HalfFullOrLess and LessThanFull. Any comparison or sorting
        /// should use names, not codes.
        /// </summary>
        OnBoardMemoryEmpty = 10235,
        OnBoardMemoryHalfFullOrLess = 10239,
        OnBoardMemoryLessThanFull = 10242,
        OnBoardMemoryHalfFullOrLessUntilFull = 10240
    }
}
