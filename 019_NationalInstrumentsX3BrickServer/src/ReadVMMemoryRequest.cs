namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This request class is used to request the brick server to read a block 
    /// of memory from the VM interpreter of the brick, specifying a segment, offset
    /// and number of bytes.
    /// </summary>
    public class ReadVMMemoryRequest : BrickServerRequest
    {
        /// <summary>
        /// Gets or set the memory segment to read.
        /// </summary>
        public int Segment { get; set; }
        /// <summary>
        /// Gets or set the position offset within the memory segment 
        /// where the read begins.
        /// </summary>
        public int Offset { get; set; }
        /// <summary>
        /// Gets or set the number of bytes to read from memory.
        /// </summary>
        public int NumberBytesToRead { get; set; }
        /// <summary>
        /// Handle or cluster address.
        /// </summary>
        public bool IsHandle { get; set; }
    }
}
