namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Response class to the WriteVMMemoryRequest.
    /// </summary>
    public class WriteVMMemoryResponse : BrickServerResponse
    {
        /// <summary>
        /// The number of bytes successfully written.
        /// </summary>
        public int CountBytesWritten { get; set; }
    }
}
