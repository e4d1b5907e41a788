namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the condition under which the DAQmx 
    /// Timing property node waits for input data before transferring 
    /// data from the onboard memory of the device to the buffer in 
    /// the computer.
    /// </summary>
    internal enum InputDataTransferCondition
    {
        /// <summary>
        /// The property node waits until the onboard memory of the device is more than half full to 
        /// transfer the data.
        /// </summary>
        OnBoardMemoryMoreThanHalfFull = 10237,

        /// <summary>
        /// The property node waits until the onboard memory of the device is more than half full or until the device finishes acquiring data then transfers 
        /// any remaining data to the computer.
        /// </summary>
        OnBoardMemoryMoreThanHalfFullUntilEmpty = 10238,

        /// <summary>
        /// The property node waits until the onboard memory of the device is full to transfer the data.
        /// </summary>
        OnBoardMemoryFull = 10236,

        /// <summary>
        /// The property node waits until the onboard memory of the device has any data to transfer it to the computer.
        /// </summary>
        OnBoardMemoryNotEmpty = 10241,

        /// <summary>
        /// The property node waits until the onboard memory of the device reaches the value that you 
        /// specify with the DAQmx Transfer Offloading Onboard Threshold property node.
        /// </summary>
        OnboardMemoryCustomThreshold = 12577,

        /// <summary>
        /// The property node waits until the device finishes acquiring the records, then transfers 
        /// the data to the computer.
        /// </summary>
        WhenAcquisitionComplete = 12546
    }
}
