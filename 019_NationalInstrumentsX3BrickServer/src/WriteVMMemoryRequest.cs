namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// WriteVMMemory request class.
    /// </summary>
    public class WriteVMMemoryRequest : BrickServerRequest
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "TODO")]
        public byte[] Data { get; set; }
        /// <summary>
        /// Gets or sets the segment.
        /// </summary>
        public int Segment { get; set; }
        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        public int Offset { get; set; }
    }
}
