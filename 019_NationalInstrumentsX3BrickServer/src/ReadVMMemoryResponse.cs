namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This is the response sent from the ServicesHost to the client in response
    /// to a ReadVMMemoryRequest.
    /// </summary>
    public class ReadVMMemoryResponse : BrickServerResponse
    {
        /// <summary>
        /// Data contained in the memory that was read.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "TODO")]
        public byte[] BytesRead { get; set; }
    }
}
