namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Defines the acquisition record type for the streaming PXI-5105 and PXIe-5105 scope server.
    /// </summary>
    internal enum AcquisitionRecordType
    {
        /// <summary>
        /// Generates a specified number of records.
        /// </summary>
        FiniteRecords = 10177,

        /// <summary>
        /// Continuously generates records.
        /// </summary>
        ContinuousRecords = 10122
    }
}
